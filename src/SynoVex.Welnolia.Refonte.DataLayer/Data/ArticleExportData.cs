/*
 * Holds one article's export values as public mutable fields: flags, ids, codes, dates and sizes,
 * plus lists of EAN, ISBN, ISBN-13, price and other-market entries built from the nested holder
 * classes. Instances can be created only inside this assembly, through the constructor, so other
 * code reads the fields and cannot construct one directly. A TAutreMarche wraps a TPrix, so prices
 * for other markets share the same price shape as the article's own prices. No field is checked or
 * normalised here; whatever the filling code writes is what gets exported.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    /// <summary>
    /// Flat export carrier for one article; fields are public so the export code fills them
    /// directly.
    /// </summary>
    public class ArticleExportData
    {
        /// <summary>
        /// Scalar fields keep their type defaults (false, 0 or null) until the export code assigns
        /// them, and the nullable ones may remain null.
        /// </summary>
        public Boolean m_IndicateurParu;
        public Byte m_IdDisponibilite;
        public Byte m_IdReliure;
        /// <summary>
        /// Both dates are nullable, so an article without a publication or embargo-lifting date
        /// keeps null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? m_DateParution;
        public DateTime? m_DateLeveeEmbargoDiffusion;
        public String m_Force;
        public String m_Designation;
        public Boolean m_Scolaire;
        public Boolean m_ImpressionDemande;
        public Boolean m_POD;
        public String m_CodeCategorie;
        /// <summary>
        /// Thickness and weight are non-nullable ints, so an unset value reads as 0 and cannot be
        /// told apart from a real 0.
        /// </summary>
        public int m_EpaisseurMm;
        public int? m_NumeroLH_AP;
        public int? m_NumeroLH_LDS;
        public int m_Poids;
        public String m_Gencod;
        public int? m_IdDistributeur;
        public Byte m_DCVisible;
        public String m_CodeDistributeur;
        /// <summary>
        /// The EAN, ISBN and ISBN-13 lists are split into the current, other and previous codes;
        /// all start empty in the constructor.
        /// </summary>
        public List<TEan> m_EanJusteList;
        public List<TEan> m_EanOtherList;
        public List<TEan> m_EanPrecedentList;
        public List<TIsbn> m_IsbnJusteList;
        public List<TIsbn> m_IsbnOtherList;
        public List<TIsbn> m_IsbnPrecedentList;
        public List<TIsbn> m_Isbn13JusteList;
        public List<TIsbn> m_Isbn13OtherList;
        public List<TIsbn> m_Isbn13PrecedentList;
        /// <summary>
        /// These are the article's own prices; the price for each other market sits inside its
        /// TAutreMarche entry instead.
        /// </summary>
        public List<TPrix> m_PrixList;
        public List<TAutreMarche> m_AutreMarcheList;
        
        #region TIsbn/TEan
        /// <summary>
        /// Holds one EAN with its type tag; the constructor stores both strings as given, with no
        /// checks, null included.
        /// </summary>
        public class TEan
        {
            public string Type;
            public string EAN;

            public TEan(String type, String ean)
            {
                Type = type;
                EAN = ean;
            }
        }

        /// <summary>
        /// Holds one ISBN with its type tag and an in-print flag; the same class fills both the
        /// ISBN lists and the ISBN-13 lists.
        /// </summary>
        public class TIsbn
        {
            public String Type;
            public Boolean InPrint;
            public String ISBN;

            public TIsbn(String type, Boolean inPrint, String isbn)
            {
                Type = type;
                InPrint = inPrint;
                ISBN = isbn;
            }
        }
        #endregion

        #region TPrix/TautreMarche
        /// <summary>
        /// One price line: a type id, optional start and end dates, a currency, three optional
        /// excluding-tax amounts, three optional VAT rates, a required tax-inclusive amount and two
        /// optional VAT indicators.
        /// </summary>
        public class TPrix
        {
            /// <summary>
            /// Stored as a Byte, so price type ids are limited to 0 through 255.
            /// </summary>
            public Byte IdTypePrix;
            public DateTime? DateDebut;
            public DateTime? DateFin;
            public String Devise;
            public decimal? PrixHT1;
            public decimal? PrixHT2;
            public decimal? PrixHT3;
            /// <summary>
            /// The price including tax is required; the excluding-tax prices and the three VAT
            /// rates are optional.
            /// </summary>
            public decimal PrixTTC;
            public decimal? TVA1;
            public decimal? TVA2;
            public decimal? TVA3;
            /// <summary>
            /// Each indicator stays null when not supplied.
            /// </summary>
            public Byte? IdIndicateurTVA7;
            public Byte? IdIndicateurTVA5_5;

            /// <summary>
            /// A null argument leaves the field at its default of null, so the conditional copies
            /// give the same result as plain assignment.
            /// </summary>
            public TPrix(Byte idTypePrix, DateTime? dateDebut, DateTime? dateFin, String devise,
                         decimal? prixHT1, decimal? prixHT2, decimal? prixHT3, decimal prixTTC,
                         decimal? tva1, decimal? tva2, decimal? tva3, Byte? idIndicateurTVA7,
                         Byte? idIndicateurTVA5_5)
            {
                IdTypePrix = idTypePrix;
                if (dateDebut != null)
                    DateDebut = dateDebut.Value;
                if (dateFin != null)
                    DateFin = dateFin.Value;
                Devise = devise;
                if (prixHT1 != null)
                    PrixHT1 = prixHT1.Value;
                if (prixHT2 != null)
                    PrixHT2 = prixHT2.Value;
                if (prixHT3 != null)
                    PrixHT3 = prixHT3.Value;
                PrixTTC = prixTTC;
                if (tva1 != null)
                    TVA1 = tva1.Value;
                if (tva2 != null)
                    TVA2 = tva2.Value;
                if (tva3 != null)
                    TVA3 = tva3.Value;
                if (idIndicateurTVA7 != null)
                    IdIndicateurTVA7 = idIndicateurTVA7.Value;
                if (idIndicateurTVA5_5 != null)
                    IdIndicateurTVA5_5 = idIndicateurTVA5_5.Value;
            }
        }

        /// <summary>
        /// Pairs a price with the publication date, availability id and country id for one entry of
        /// the other-market list; Prix is stored as passed, so a null price stays null.
        /// </summary>
        public class TAutreMarche
        {
            public TPrix Prix;
            public DateTime? DateParution;
            public Byte IdDisponibilite;
            public Int32 IdPays;

            public TAutreMarche(TPrix prix, DateTime? dateParution, Byte idDisponibilite, Int32 idPays)
            {
                Prix = prix;
                // A null date leaves DateParution at its default null, so this check gives the
                // same result as a plain assignment.
                if (dateParution != null)
                    DateParution = dateParution.Value;
                IdDisponibilite = idDisponibilite;
                IdPays = idPays;
            }
        }
        #endregion

        //Etat de post du contrôleur dans le cas d'un export de données quelconque vers les distributeurs
        internal ArticleExportData(Int32 idEnregistrement)
        {
            // These two flags are set to false, which is also their default; every other scalar
            // field is left at its default.
            m_IndicateurParu = false;
            m_POD = false;
            // Each list is its own instance, so adding to one never changes another, even where
            // two lists hold the same element type.
            m_EanJusteList = new List<TEan>();
            m_EanOtherList = new List<TEan>();
            m_EanPrecedentList = new List<TEan>();
            m_IsbnJusteList = new List<TIsbn>();
            m_IsbnOtherList = new List<TIsbn>();
            m_IsbnPrecedentList = new List<TIsbn>();
            m_Isbn13JusteList = new List<TIsbn>();
            m_Isbn13OtherList = new List<TIsbn>();
            m_Isbn13PrecedentList = new List<TIsbn>();
            m_PrixList = new List<TPrix>();
            m_AutreMarcheList = new List<TAutreMarche>();
        }

        /// <summary>
        /// Always true; nothing in the article is checked.
        /// </summary>
        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }
    }
}
