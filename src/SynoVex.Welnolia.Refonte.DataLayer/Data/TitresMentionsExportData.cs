/*
 * Gathers the titles and statements of one record for export: the title blocks for the whole,
 * current and contained parts, the series, and lookups of numbering and work titles by id. It also
 * holds the cover, jacket and spine titles, the product and journal titles as XML, and the forms
 * linked to titles. The same type is nested for each contained record, so the whole hierarchy of
 * records is carried in one graph. The constructor creates the lists empty, but leaves the
 * dictionaries, XML elements and title details null for the caller to fill.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.TitrailleDetails;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class TitresMentionsExportData
    {
        public int m_idEnregistrement;
        public bool m_IsRevue;
        public bool m_IsProduit;
        public bool m_TitreDependant;

        public List<BlocTitreSummaryDataExtended> m_BlocTitreEnsembleList;
        public List<BlocTitreSummaryData> m_BlocTitreCourantList;
        public List<BlocTitreSummaryData> m_BlocTitreContenuList;
        public List<Serie> m_SerieList;
        /// <summary>
        /// None of these four dictionaries is created by the constructor; each is null until
        /// assigned, so lookups need a null test first.
        /// </summary>
        public Dictionary<int, Enregistrement_TitreMentionNumerotation> m_etmnDict;
        public Dictionary<int, OeuvreInfo> m_oeuvreTitreDict;
        public Dictionary<int, bool> m_oeuvreTitreDependantDict;
        public Dictionary<int, int> m_oeuvreMaitrePrincepsDict;

        /// <summary>
        /// These XML titles are filled only by a caller, so they stay null when the record is
        /// neither a product nor a journal.
        /// </summary>
        public XElement m_ProduitTitre;
        public XElement m_RevueTitre;

        public TitreDetails m_TitreCouverture;
        public TitreDetails m_TitreJaquette;
        public TitreDetails m_TitreDos;

        /// <summary>
        /// Contained records use this same type, so their titles are built recursively into this
        /// list, which starts empty.
        /// </summary>
        public List<TitresMentionsExportData> m_EnregistrementContenuList;

        public bool m_ContenuCoffret;

        public string m_TitrailleCalculee;

        public IList<TitreFormeInfo> m_LiaisonTitreFormeList;

        /// <summary>
        /// Six lists are created here and the record id is stored; the flags start false and all
        /// other references start null.
        /// </summary>
        internal TitresMentionsExportData(int idEnregistrement)
        {
            m_BlocTitreEnsembleList = new List<BlocTitreSummaryDataExtended>();
            m_BlocTitreCourantList = new List<BlocTitreSummaryData>();
            m_BlocTitreContenuList = new List<BlocTitreSummaryData>();
            m_EnregistrementContenuList = new List<TitresMentionsExportData>();
            m_LiaisonTitreFormeList = new List<TitreFormeInfo>();
            m_SerieList = new List<Serie>();
            m_idEnregistrement = idEnregistrement;
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Pairs a title block summary with a flag saying whether that title depends on another,
        /// the form used for the whole-record blocks.
        /// </summary>
        public class BlocTitreSummaryDataExtended
        {
            public BlocTitreSummaryData m_SummaryData;
            public bool m_TitreDependant;

            internal BlocTitreSummaryDataExtended(BlocTitreSummaryData summaryData, bool titreDependant)
            {
                m_SummaryData = summaryData;
                m_TitreDependant = titreDependant;
            }
        }

        /// <summary>
        /// Holds the title of a work as XML together with its global statement flag, and is used as
        /// the value type of the work title dictionary.
        /// </summary>
        public class OeuvreInfo
        {
            public XElement m_Titre;
            public bool m_MentionGlobaleOPP;

            internal OeuvreInfo(XElement titre, bool mentionGlobaleOPP)
            {
                m_Titre = titre;
                m_MentionGlobaleOPP = mentionGlobaleOPP;
            }
        }

        /// <summary>
        /// Describes one title form linked to the record: its category, the conventional title id
        /// and normalised text, place, host body, dates, an optional person form and an optional
        /// exhibition catalogue flag.
        /// </summary>
        public class TitreFormeInfo
        {
            public Constants.TitreForme.Categorie m_CategorieId;
            public int m_TitreConventionnelId;
            public string m_TitreConventionnelNorme;
            public string m_Ville;
            public string m_CollectiviteAccueil;
            public string m_DateDebut;
            public string m_DateFin;
            public string m_Annee;
            public string m_MoisJour;
            public Services.AuteurHelpers.PersonneFormeXml m_PersonneFormeXml;
            public bool? m_CatalogueExposition;

            /// <summary>
            /// The constructor sets nothing, so the caller assigns each field it needs, and the
            /// others keep their defaults.
            /// </summary>
            internal TitreFormeInfo()
            {
            }
        }
    }
}
