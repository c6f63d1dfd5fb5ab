/*
 * Groups records by a sortable title built from their titling details and returns one
 * TitreGrouping per distinct title, ordered by SortableTitle.CompareOnSortTitres; visitors reach
 * each group through Visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class TitreGrouping : Grouping
    {
        public readonly string Titre;

        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private TitreGrouping(string titre, SortParams sortParams, int groupIndex, IList<EnregistrementISBDData> enregistrements) : base(sortParams, groupIndex, enregistrements)
        {
            Titre = titre;
        }

        public new static IList<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> enregistrements)
        {
            // Records share a group only when their SortableTitle keys are equal under the
            // dictionary's default equality for that type; each group keeps input order.
            Dictionary<SortableTitle, IList<EnregistrementISBDData>> byTitre = new Dictionary<SortableTitle, IList<EnregistrementISBDData>>();
            foreach (EnregistrementISBDData enregistrement in enregistrements)
            {
                // On ne peut pas utiliser le couple titre.debut-titre.fin comme clé (car les titres pet forme non normés 
                // ont les même titre.debut mais des titres.finp différents).
                SortableTitle titre = new SortableTitle(enregistrement.TitrailleDetails);

                IList<EnregistrementISBDData> enregsInTitre;
                if (!byTitre.TryGetValue(titre, out enregsInTitre))
                {
                    enregsInTitre = new List<EnregistrementISBDData>();
                    byTitre.Add(titre, enregsInTitre);
                }
                enregsInTitre.Add(enregistrement);
            }

            // Sort titres
            List<SortableTitle> titres = byTitre.Keys.ToList();
            // Sorting the extracted keys fixes the group order, since the enumeration order of a
            // Dictionary is not a sort order.
            titres.Sort(SortableTitle.CompareOnSortTitres);

            // Generate groups
            List<GroupingBase> returnList = new List<GroupingBase>();
            foreach (SortableTitle titre in titres)
            {
                // The group label is the key's Titre, and every group gets the same sortParams and
                // groupIndex; an empty input gives an empty list.
                returnList.Add(new TitreGrouping(titre.Titre, sortParams, groupIndex, byTitre[titre]));
            }

            return returnList;
        }
    }
}
