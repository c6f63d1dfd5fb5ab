/*
 * Carries the physical and digital description of a record for export: packaging, category,
 * digital access details such as URL, size, platform and reader, usage conditions, accessibility
 * entries, and distributor data. The constructor leaves every field at its default, so both lists
 * start null and must be created by the caller. Two nested types hold the list items:
 * ConditionRequise for one usage limit and Accessibilite for one labelled accessibility entry.
 * ConditionRequise is also used by pack items in the collation export.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class DescriptionPhysiqueExportData
    {
        public bool m_PackPromotionnel;
        public bool m_KitEducatif;
        public bool m_CoffretLivres;
        public bool m_ProduitMixte;
        public string m_CodeCategorie;
        public byte m_IdTypePackaging;
        public bool m_OuvrageNumerique;
        public string m_AdresseUrl;
        public decimal m_PoidsMo;
        public string m_Plateforme;
        public string m_ModeAcces;
        public byte m_IdCaracteristique;
        public string m_Pagination;
        public string m_Description;
        public int? m_LimiteJour;
        public short m_IdLiseuse;
        public byte? m_IdProtection;
        /// <summary>
        /// These two lists are not created by the constructor, so they are null until a caller
        /// assigns them.
        /// </summary>
        public List<ConditionRequise> m_ConditionsRequises;
        public List<Accessibilite> m_Accessibilites;
        public bool m_IsNumerique;
        public bool m_PNB;
        public bool m_POD;
        public string m_Diffuseur;
        public string m_CNUFDiffuseur;

        /// <summary>
        /// Setting the day limit to null only restates the default value of a nullable field; every
        /// other field keeps its default too.
        /// </summary>
        internal DescriptionPhysiqueExportData(int idEnregistrement)
        {
            m_LimiteJour = null;
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// One usage condition: the usage and limitation codes, an optional quantity and the unit
        /// of that limit, for instance a quantity of 3 with its own unit code.
        /// </summary>
        public class ConditionRequise
        {
            public byte m_IdUtilisation;
            public byte m_IdLimitation;
            public int? m_Quantité;
            public byte m_IdUnitéLimitation;
            public ConditionRequise(byte idUtilisation, byte idLimitation, int? quantité, byte idUnitéLimitation)
            {
                m_IdUtilisation = idUtilisation;
                m_IdLimitation = idLimitation;
                m_Quantité = quantité;
                m_IdUnitéLimitation = idUnitéLimitation;
            }
        }

        /// <summary>
        /// One accessibility entry, with its group and label ids, display texts and ONIX code,
        /// copied as given by the public constructor.
        /// </summary>
        public class Accessibilite
        {
            public int m_IdGroupe;
            public int m_IdLibelle;
            public string m_LibelleGroupe;
            public string m_CodeONIX;
            public string m_Libelle;
            public string m_ComplementLibelle;
            /// <summary>
            /// These two ranks give the position of the group and of the label within it, which a
            /// consumer can use to order the entries.
            /// </summary>
            public int m_RangGroupe;
            public int m_RangLibelle;

            public Accessibilite(int IdGroupe, int IdLibelle, string LibelleGroupe, string CodeONIX, string Libelle, string ComplementLibelle, int RangGroupe, int RangLibelle)
            {
                m_IdGroupe = IdGroupe;
                m_IdLibelle = IdLibelle;
                m_LibelleGroupe = LibelleGroupe;
                m_CodeONIX = CodeONIX;
                m_Libelle = Libelle;
                m_ComplementLibelle = ComplementLibelle;
                m_RangGroupe = RangGroupe;
                m_RangLibelle = RangLibelle;
            }
        }
    }
}
