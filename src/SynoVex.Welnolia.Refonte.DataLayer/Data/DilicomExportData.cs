/*
 * Holds the catalogue fields of one record for a distributor export: release and end-of-sale
 * dates, titles, publisher and collection, codes, ordering flags and theme. The constructor sets
 * nothing, so every field starts at its default until a caller fills it.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class DilicomExportData
    {
        /// <summary>
        /// A flag the caller sets to say the fields were filled; the class itself never sets it.
        /// </summary>
        public bool m_HasData;
        public DateTime? m_DateParution;
        public string m_TypeProduit;
        public DateTime? m_DateFinCommercialisation;
        public string m_LibelleStandard;
        public string m_LibelleEtendu;
        public string m_Editeur;
        public string m_Collection;
        public string m_MnemoniqueCollection;
        public int? m_NumeroCollection;
        public string m_Auteur;
        public string m_PresentationMagasin;
        public string m_PresentationEditeur;
        public string m_IsbnEditeur;
        public string m_Isbn10;
        public int? m_CodeTheme;
        public string m_CodeProduitLie;
        public string m_EanProduitLie;
        public bool m_CommandableRevendeur;
        public bool m_LotSecable;
        public string m_CodeSymbolisation;
        public string m_CodeDiffusion;
        public int? m_NombreDeReferences;
        /// <summary>
        /// Unlike the other dates this one is not nullable, so until it is assigned it holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime m_DateApplication;
        public string m_CodeRetour;
        public bool m_CommandableDILICOM;
        public string m_CodePublic;
        public bool m_ImpressionDemande;
        public bool m_POD;
        public string m_LibelleCaisse;
        public string m_MouvementArticle;
        public int m_IdTheme;
        public bool m_Scolaire;
        public bool isNumeric;
        /// <summary>
        /// The record id is accepted but not stored, so the object does not record which record it
        /// describes.
        /// </summary>
        internal DilicomExportData(int idEnregistrement)
        {
            
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }
    }
}
