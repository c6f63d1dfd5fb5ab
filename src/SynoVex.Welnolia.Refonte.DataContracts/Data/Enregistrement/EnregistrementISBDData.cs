/*
 * Holds one bibliographic record as a single serializable contract: publisher marks, ISBN-10,
 * ISBN-13 and EAN identifiers, series, authors, title and physical description, ISBD zone text,
 * indexing codes, summary, notes and creation and update stamps. EAN data nests down to price
 * lines: each EanData holds markets, each market holds distributions, and each distribution holds
 * prices and an availability id. The class implements IGestionCreationMiseAJourData.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementISBDData;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementISBDData : IGestionCreationMiseAJourData
    {
        /// <summary>
        /// One publisher mark under its FormeNormee, FormeLongue and FormeClassement spellings,
        /// plus its place of publication; all four are plain strings and may be null.
        /// </summary>
        [DataContract]
        public class Marque
        {
            [DataMember]
            public string FormeNormee { get; set; }

            [DataMember]
            public string FormeLongue { get; set; }

            [DataMember]
            public string FormeClassement { get; set; }

            [DataMember]
            public string LieuDePublication { get; set; }
        }

        /// <summary>
        /// Shared shape for ISBN-10, ISBN-13 and EAN entries: the code text in Value and a
        /// free-text Type. Nothing here checks the code's length or check digit.
        /// </summary>
        [DataContract]
        public class IsbnEanData
        {
            [DataMember]
            public string Value { get; set; }

            [DataMember]
            public string Type { get; set; }
        }

        /// <summary>
        /// Extends IsbnEanData, so each EAN also carries Value and Type. With
        /// DataContractSerializer, the base members come before Marches in the serialized output.
        /// </summary>
        [DataContract]
        public class EanData : IsbnEanData
        {
            /// <summary>
            /// One market for the EAN: edition year, publication date, currency id and the
            /// distributions in it.
            /// </summary>
            [DataContract]
            public class MarcheData
            {
                [DataContract]
                public class DistributionData
                {
                    /// <summary>
                    /// A null DateFin leaves the price with no end date. PrixTtc is non-nullable
                    /// and reads 0 when absent, while PrixHt is nullable, so a price can be
                    /// recorded with only the tax-included amount.
                    /// </summary>
                    [DataContract]
                    public class PrixData
                    {
                        [DataMember]
                        public DateTime? DateFin { get; set; }

                        /// <summary>
                        /// Stored as a byte, so the price type id is limited to 0–255; the same
                        /// holds for IdDisponibilite below.
                        /// </summary>
                        [DataMember]
                        public byte IdTypePrix { get; set; }

                        [DataMember]
                        public decimal PrixTtc { get; set; }

                        [DataMember]
                        public decimal? PrixHt { get; set; }
                    }

                    [DataMember]
                    public IList<PrixData> Prix { get; set; }

                    [DataMember]
                    public byte IdDisponibilite { get; set; }
                }

                [DataMember]
                public int? AnneeEdition { get; set; }

                [DataMember]
                public DateTime? DateParution { get; set; }

                /// <summary>
                /// Currency id for every price under this market; a plain int that reads 0 when not
                /// set.
                /// </summary>
                [DataMember]
                public int IdDevise { get; set; }

                [DataMember]
                public IList<DistributionData> Distributions { get; set; }
            }

            [DataMember]
            public IList<MarcheData> Marches { get; set; }
        }

        [DataMember]
        public IList<Marque> Marques { get; set; }

        [DataMember]
        public IList<IsbnEanData> Isbn10s { get; set; }

        [DataMember]
        public IList<IsbnEanData> Isbn13s { get; set; }

        [DataMember]
        public IList<EanData> Eans { get; set; }

        [DataMember]
        public IList<EnregistrementSerieData> Series { get; set; }

        [DataMember]
        public IList<string> NumerosParties { get; set; }

        [DataMember]
        public IList<string> MentionsEditions { get; set; }

        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public string NoCalipse { get; set; }

        /// <summary>
        /// Each entry pairs a flag with an id and label. LiaisonTitreFormeSortList is a separate
        /// list of strings, and nothing in this class keeps the two lists aligned.
        /// </summary>
        [DataMember]
        public IList<Tuple<bool, IdLibelle<int>>> LiaisonTitreFormeList { get; set; }

        [DataMember]
        public IList<string> LiaisonTitreFormeSortList { get; set; }

        /// <summary>
        /// Reuses the author shape nested in EnregistrementData instead of defining one here.
        /// </summary>
        [DataMember]
        public IList<EnregistrementData.LocalAuteurData> Auteurs { get; set; }

        [DataMember]
        public TitrailleDetails TitrailleDetails { get; set; }

        [DataMember]
        public DescriptionPhysiqueData DescriptionPhysiqueData { get; set; }

        [DataMember]
        public IList<string> ElementsContenus { get; set; }

        /// <summary>
        /// Each ISBD zone is carried as a single preformatted string, one property per zone name.
        /// </summary>
        [DataMember]
        public string ISBDZone6 { get; set; }

        [DataMember]
        public string ISBDZone7_10 { get; set; }

        /// <summary>
        /// Both numbers are nullable, so each may be absent on its own.
        /// </summary>
        [DataMember]
        public int? NumeroLH_AP { get; set; }

        [DataMember]
        public int? NumeroLH_LDS { get; set; }

        [DataMember]
        public QuandQui Creation { get; set; }

        [DataMember]
        public QuandQui MiseAJour { get; set; }

        /// <summary>
        /// Completeness level as a byte id; it reads 0 when unset.
        /// </summary>
        [DataMember]
        public byte IdNiveauCompletude { get; set; }

        [DataMember]
        public Etat Etat { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public bool CNL { get; set; }

        [DataMember]
        public bool HasControleAction { get; set; }

        [DataMember]
        public bool Accessible { get; set; }

        [DataMember]
        public bool EmbargoResume { get; set; }

        /// <summary>
        /// Null means no embargo lift date is set; EmbargoResume is a separate flag.
        /// </summary>
        [DataMember]
        public DateTime? DateLeveeEmbargoDiffusion { get; set; }

        /// <summary>
        /// These indexing members carry the same kinds of lists as IndexationData, under slightly
        /// different names (IdsDeweyLH and IdsCLIL here, IdDeweyLH and IdCLIL there). Code that
        /// copies between the two by member name must map these by hand.
        /// </summary>
        [DataMember]
        public IList<int> Genre { get; set; }

        [DataMember]
        public int? Theme { get; set; }

        [DataMember]
        public IList<LienDewey> Dewey { get; set; }

        [DataMember]
        public IList<int> Public { get; set; }

        [DataMember]
        public IList<short> IdsDeweyLH { get; set; }

        [DataMember]
        public IList<VedetteData> Vedettes { get; set; }

        [DataMember]
        public IList<int> Lexiques { get; set; }

        [DataMember]
        public int? IdCLIL_FEL { get; set; }

        [DataMember]
        public IList<int> IdsCLIL { get; set; }

        [DataMember]
        public LienThema Thema { get; set; }

        [DataMember]
        public string Resume { get; set; }

        [DataMember]
        public IList<ResumeNotesData.NoteData> Notes { get; set; }

        [DataMember]
        public bool ContenuCoffret { get; set; }

        [DataMember]
        public bool PNB { get; set; }

        /// <summary>
        /// Here the supplier is a plain string, unlike the Fournisseur-typed members of other
        /// contracts in this folder.
        /// </summary>
        [DataMember]
        public string Fournisseur { get; set; }

        [DataMember]
        public string LieuPublicationFournisseur { get; set; }
    }
}
