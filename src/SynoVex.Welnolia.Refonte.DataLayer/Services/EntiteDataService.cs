using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public class EntiteDataService
    {
        #region Constructor

        readonly EnregistrementDataService m_EnregistrementDataService;

        internal EntiteDataService(EnregistrementDataService enregistrementDataService)
        {
            m_EnregistrementDataService = enregistrementDataService;
        }

        #endregion

        #region Libelles pour les entités reference

        /// <summary>
        /// Rempli les libelles pour les entités référence présentes dans la liste en fonction de l'idTypeEntite levant une exception si un type d'entité référence n'est pas pris en charge
        /// </summary>
        /// <param name="entiteReferences"></param>
        /// <param name="rdc"></param>
        /// <returns>dictionnaire key : EntiteReferenceLibelle value : forme classement</returns>
        public Dictionary<EntiteReferenceLibelle, string> SetLibelles(IEnumerable<EntiteReferenceLibelle> entiteReferences, RefonteDataContext rdc)
        {
            // Entries are grouped by entity type so each type is resolved with a single batched
            // query over its distinct ids.
            var libelleFormeClassement = new Dictionary<EntiteReferenceLibelle, string>();
            foreach (var entiteReferenceLibelleGroupByTypeEntite in entiteReferences.ToLookup(erl => erl.EntiteReference.IdTypeEntite))
            {
                List<int> idList = entiteReferenceLibelleGroupByTypeEntite
                                   .Select(er => er.EntiteReference.Id)
                                   .Distinct()
                                   .ToList();
                IDictionary<int, string[]> dictionnaireResult;
                switch (entiteReferenceLibelleGroupByTypeEntite.Key)
                {
                    case TypeEntite.IdActeurJuridique:
                        dictionnaireResult = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(idList, rdc);
                        break;
                    case TypeEntite.IdDepartementCommercial:
                        dictionnaireResult = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(idList, rdc);
                        break;
                    case TypeEntite.IdDepartementEditorial:
                        dictionnaireResult = ActeurJuridiqueDataService.GetDELibelleReferenceActive(idList, rdc);
                        break;
                    case TypeEntite.IdMarque:
                        dictionnaireResult = MarqueDataService.GetLibelleReferenceActive(idList, rdc);
                        break;
                    case TypeEntite.IdSerie:
                        // Series only return one title, so it fills both the label and the sort
                        // key; sorting series therefore uses the displayed title.
                        var dictionnarySerie = SerieDataService.GetIssnTitresAutorites(idList, rdc);
                        dictionnaireResult = dictionnarySerie.Keys
                            .ToDictionary(id => id, id => new[] { dictionnarySerie[id][1], dictionnarySerie[id][1] });
                        break;
                    case TypeEntite.IdEnregistrement:
                        dictionnaireResult = m_EnregistrementDataService.GetTitrailleNativeAndSortString(idList, rdc);
                        break;
                    // Any entity type not handled here stops the whole call, even if the other
                    // groups could have been labelled.
                    default:
                        throw new NotSupportedException();
                }
                foreach (EntiteReferenceLibelle er in entiteReferenceLibelleGroupByTypeEntite)
                {
                    // Throws KeyNotFoundException if the service returned no row for this id.
                    string[] libelles = dictionnaireResult[er.EntiteReference.Id];
                    
                    // libelle
                    er.Libelle = libelles[0];

                    // tuple form classement
                    libelleFormeClassement[er] = libelles[1];
                }
            }
            return libelleFormeClassement;
        }

        /// <summary>
        /// Permet de trier les entités référence par rang de type d'entité puis par forme de classement
        /// </summary>
        public class EntiteReferenceComparer : IComparer<EntiteReferenceLibelle>
        {
            /// <summary>
            /// Construction du dictionnnaire de formes de classements
            /// - clé : Entitée référence libellée
            /// - valeur : Forme de classement associée à l'entité référence
            /// </summary>
            private Dictionary<EntiteReferenceLibelle, string> FormesClassement;
            /// <summary>
            /// Rang pour chaque type d'entité
            /// - clé : Identifiant du type d'entité
            /// - valeur : Rang du type de l'entité
            /// </summary>
            private Dictionary<byte, byte> IdTypeEntiteToRang;
            /// <summary>
            /// Comparaison de deux entitée parmi la liste des entités
            /// 1. Tri selon le rang du type de l'entité
            /// 2. Tri par ordre alphabétique grâce à la forme de classement de l'entité, la forme de classement est calculé en amont
            /// </summary>
            /// <param name="x"> première entité référence</param>
            /// <param name="y"> deuxième entité référence</param>
            /// <returns></returns>
            public int Compare(EntiteReferenceLibelle x, EntiteReferenceLibelle y)
            {
                // Entities of different types are never compared by name; the type rank alone
                // decides. Both types must be present in the rank dictionary, or the lookup
                // throws.
                if (x.EntiteReference.IdTypeEntite != y.EntiteReference.IdTypeEntite)
                {
                    return IdTypeEntiteToRang[x.EntiteReference.IdTypeEntite].CompareTo(IdTypeEntiteToRang[y.EntiteReference.IdTypeEntite]);
                }
                // Same-type entities are ordered by their sort key with French culture, ignoring
                // case. Both entities must have been passed through SetLibelles, or the lookup
                // throws.
                return Shared.FrenchCulture.CompareInfo.Compare(FormesClassement[x], FormesClassement[y], CompareOptions.IgnoreCase);
            }

            /// <summary>
            /// Construction du comparateur d'entités avec setting des variables passées en paramètre
            /// </summary>
            /// <param name="formesClassement"></param>
            /// <param name="idTypeEntiteToRang"></param>
            public EntiteReferenceComparer(Dictionary<EntiteReferenceLibelle, string> formesClassement, Dictionary<byte, byte> idTypeEntiteToRang)
            {
                FormesClassement = formesClassement;
                IdTypeEntiteToRang = idTypeEntiteToRang;
            }

            /// <summary>
            /// Ranks follow the array order starting at 1, e.g. {5, 2} gives 5→1 and 2→2. A
            /// repeated type keeps its last position, and the byte counter wraps after 255 types.
            /// </summary>
            public EntiteReferenceComparer(Dictionary<EntiteReferenceLibelle, string> formesClassement, byte[] idTypeEntiteList)
            {
                FormesClassement = formesClassement;
                IdTypeEntiteToRang = new Dictionary<byte, byte>();
                byte rang = 1;
                foreach (byte idTypeEntite in idTypeEntiteList)
                {
                    IdTypeEntiteToRang[idTypeEntite] = rang++;
                }
            }
        }
        #endregion
    }
}
