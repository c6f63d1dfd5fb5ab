/*
 * Assembles export data for batches of records, keyed by record id. Each public Get method builds
 * a dictionary with one empty data object per requested id and passes it to the matching Fill
 * method, which populates those objects in place. Callers can therefore either ask for a new
 * dictionary or fill one they already hold. Element-content export reuses the article export for
 * every contained record. Separately, an instance method downloads one record's XML export from a
 * configured URL, and a private helper names the open basket or lot that a record belongs to.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using static SynoVex.Welnolia.Refonte.Constants.Extensions.EnregistrementExtensions;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using TitresMentionsExportData = SynoVex.Welnolia.Refonte.DataLayer.Data.TitresMentionsExportData;
using AuteurPrivilegeExportData = SynoVex.Welnolia.Refonte.DataLayer.Data.AuteurPrivilegeExportData;
using ArticleExportData = SynoVex.Welnolia.Refonte.DataLayer.Data.ArticleExportData;
using ElementsContenusExportData = SynoVex.Welnolia.Refonte.DataLayer.Data.ElementsContenusExportData;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using System.Data.SqlClient;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region Appels au module EXPORT

        public static Dictionary<int, TitresMentionsExportData> GetTitresMentionsExportData(MentionsCalculeesFactory mentionCalculeesFactory, DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement,
            Linq.RefonteDataContext rdc)
        {
            // ToDictionary throws ArgumentException if the array repeats an id, so the ids must
            // already be distinct. An empty array gives an empty dictionary, which is passed on to
            // the Fill method unchanged.
            var titresMentionsExportData = uniqueIdsEnregistrement.ToDictionary(id => id, id => new TitresMentionsExportData(id));
            FillTitresMentionsExportData(mentionCalculeesFactory, descriptionPhysiqueDataService, titresMentionsExportData, rdc);
            return titresMentionsExportData;
        }

        /// <summary>
        /// Gives each entry the author list for its record. One titling factory run covers the
        /// whole batch, rather than one run per record.
        /// </summary>
        internal static void FillAuteurPrivilegeExportData(MentionsCalculeesFactory mentionCalculeesFactory, DescriptionPhysiqueDataService descriptionPhysiqueDataService,
            Dictionary<int, AuteurPrivilegeExportData> idEnregistrementToAuteurPrivilegeExportData, RefonteDataContext rdc)
        {
            // With no entries there is nothing to fill, so the factory and its queries are
            // skipped.
            if (idEnregistrementToAuteurPrivilegeExportData.Count == 0)
            {
                return;
            }

            var idsEnregistrement = idEnregistrementToAuteurPrivilegeExportData.Keys.ToArray();
            var tootf = new EnregistrementTitrailleFactory(idsEnregistrement, false, mentionCalculeesFactory, rdc, false);
            // The author-access flag is set before Generate runs. Generate is called with every
            // option off, and AccesAuteurs is then read for each id of the batch.
            tootf.NeedAccesAuteurs = true;
            tootf.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);
            foreach (var id in idsEnregistrement)
            {
                // Replaces each entry's author list with the factory's list for that id.
                idEnregistrementToAuteurPrivilegeExportData[id].m_LocalAuteurList = tootf.AccesAuteurs[id];
            }
        }

        public static Dictionary<int, AuteurPrivilegeExportData> GetAuteurPrivilegeExportData(MentionsCalculeesFactory mentionCalculeesFactory, DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement,
            RefonteDataContext rdc)
        {
            // Same pattern as the titles export: one empty entry per distinct id, filled in place.
            var auteurPrivilegeExportData = uniqueIdsEnregistrement.ToDictionary(id => id, id => new AuteurPrivilegeExportData(id));
            FillAuteurPrivilegeExportData(mentionCalculeesFactory, descriptionPhysiqueDataService, auteurPrivilegeExportData, rdc);
            return auteurPrivilegeExportData;
        }

        public static Dictionary<int, ArticleExportData> GetArticleExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement, RefonteDataContext rdc)
        {
            var articleExportData = uniqueIdsEnregistrement.ToDictionary(id => id, id => new ArticleExportData(id));
            FillArticleExportData(descriptionPhysiqueDataService, articleExportData, rdc);
            return articleExportData;
        }

        /// <summary>
        /// Fills each parent record's entry with the article export data of the records it
        /// contains, in rank order.
        /// </summary>
        internal static void FillElementsContenusExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, Dictionary<int, ElementsContenusExportData> idEnregistrementToEnregistrementExportData,
            RefonteDataContext rdc)
        {
            // An empty batch returns before the query would run with an empty id list.
            if (idEnregistrementToEnregistrementExportData.Count == 0)
            {
                return;
            }

            var idsEnregistrements = idEnregistrementToEnregistrementExportData.Keys.ToArray();
            // Fetches all content links of the batch in one query. It keeps only links whose
            // element type is a record and whose contained id is set, and joins each to the
            // contained record. When that record has a linked record, the linked id is exported in
            // its place. ToList runs the SQL, then ToLookup groups the rows by parent in memory,
            // keeping the Rang order within each group.
            var etmns = (from eec in rdc.Enregistrement_ElementContenu
                         join ee in rdc.Enregistrement_Enregistrement on eec.IdEnregistrementContenu.Value equals ee.Id
                         where idsEnregistrements.Contains(eec.IdEnregistrement) && eec.IdEnregistrementContenu.HasValue &&
                               eec.IdTypeElement == TypeElement.Enregistrement.GetId()
                         orderby eec.Rang
                         select new
                         {
                             IdEnregistrement = eec.IdEnregistrement,
                             IdEnregistrementContenu = ee.IdEnregistrementLie.HasValue ? ee.IdEnregistrementLie.Value : eec.IdEnregistrementContenu.Value
                         }).ToList().ToLookup(etmn => etmn.IdEnregistrement, etmn => etmn.IdEnregistrementContenu);
            // A parent with no matching link gets an empty sequence from the lookup, so nothing is
            // added for it. Example: parent 5 with rank 1 pointing to record 10 (linked to 12) and
            // rank 2 pointing to record 11 receives the articles for 12 and then 11.
            foreach (var idEnregistrement in idsEnregistrements)
            {
                var elementsContenus = idEnregistrementToEnregistrementExportData[idEnregistrement];
                var idElementsContenus = etmns[idEnregistrement].ToArray();
                // Article data is fetched once per parent record. If the same contained id appears
                // twice under one parent, it is fetched once and both list items share that
                // entry.
                var articleExportData = GetArticleExportData(descriptionPhysiqueDataService, idElementsContenus.Distinct().ToArray(), rdc);
                foreach (var idElementContenu in idElementsContenus)
                {
                    // Items are appended to the list the entry already holds, without clearing it
                    // first.
                    elementsContenus.m_ElementContenuList.Add(articleExportData[idElementContenu]);
                }
            }
        }

        public static Dictionary<int, ElementsContenusExportData> GetElementsContenusExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement, RefonteDataContext rdc)
        {
            var elementsContenusExportData = uniqueIdsEnregistrement.ToDictionary(id => id, id => new ElementsContenusExportData(id));
            FillElementsContenusExportData(descriptionPhysiqueDataService, elementsContenusExportData, rdc);
            return elementsContenusExportData;
        }

        public static Dictionary<int, DilicomExportData> GetDilicomExportData(int[] uniqueIdsEnregistrement, RefonteDataContext rdc)
        {
            var dilicomExportData = uniqueIdsEnregistrement.ToDictionary(id => id, id => new DilicomExportData(id));
            FillDilicomExportData(dilicomExportData, rdc);
            return dilicomExportData;
        }

        #endregion Appels au module EXPORT

        #region Affichage, Export XML

        // Utilisé pour les exports au format XML
        public XMLExportData GetEnregistrementXMLExport(int idEnregistrement, RefonteDataContext rdc)
        {
            var xmlexport = new XMLExportData
            {
                IdEnregistrement = idEnregistrement
            };
            // The configured value is a format string whose {0} receives the record id. If the key
            // is absent, string.Format receives null and throws.
            string url = string.Format(ConfigurationManager.AppSettings["XmlExportUrl"], idEnregistrement);
            using (var webClient = new WebClient())
            {
                webClient.Encoding = System.Text.Encoding.UTF8;
                // A failed request throws from DownloadString, so no partly filled data object is
                // returned.
                xmlexport.XML = webClient.DownloadString(url);
            }

            return xmlexport;
        }
        #endregion Affichage, Export XML

        #region Méthodes privées

        /// <summary>
        /// Returns "Panier" when the record's basket exists and is not closed. The basket is
        /// checked first, so it wins even when a lot is also open. Otherwise it returns the French
        /// label of the open lot's category, or an empty string when neither container is open or
        /// present.
        /// </summary>
        private string LotOuvert(Enregistrement_Enregistrement isu)
        {
            if (isu.Lot_Panier != null && !isu.Lot_Panier.Ferme)
            {
                return "Panier";
            }

            if (isu.Lot_Lot != null && !isu.Lot_Lot.Ferme)
            {
                return isu.Lot_Lot.Lot_Categorie.LibelleFr;
            }

            return string.Empty;
        }

        #endregion Méthodes privées
    }
}
