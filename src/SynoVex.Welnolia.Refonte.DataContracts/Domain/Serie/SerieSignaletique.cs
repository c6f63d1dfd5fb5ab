/*
 * Holds a series' descriptive fields, mostly in pairs of a Welnolia value and an ObvoLio value for
 * category, periodicity, languages, ISSN, start and end dates and numbering type. It also has
 * Welnolia-only presentation, consigne and graphic flag, plus MentionResponsabilite and
 * IdNoticeObvoLioPrevu. ServerCreate fixes IdSerie, the public constructor uses 0, and dates are
 * kept as strings, not DateTime.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Linq;

    [DataContract]
    public class SerieSignaletique : DomainBase {
        #region Membres

        [DataMember]
        public int IdSerie { get; private set; }
        [DataMember]
        public byte? IdCategorieSerieWelnolia { get; set; }
        [DataMember]
        public byte? IdCategorieSerieObvoLio { get; set; }
        [DataMember]
        public short? IdPeriodiciteWelnolia { get; set; }
        [DataMember]
        public short? IdPeriodiciteObvoLio { get; set; }
        [DataMember]
        public XElement IdLangueWelnolia { get; set; } // liste de Iso639_2B
        [DataMember]
        public XElement IdLangueObvoLio { get; set; } // liste de Iso639_2B
        [DataMember]
        public String ISSNWelnolia { get; set; }
        [DataMember]
        public String ISSNObvoLio { get; set; }
        [DataMember]
        public String PresentationWelnolia { get; set; }
        [DataMember]
        public String ConsigneWelnolia { get; set; }
        [DataMember]
        public String DateDebutWelnolia { get; set; }
        [DataMember]
        public String DateDebutObvoLio { get; set; }
        [DataMember]
        public String DateFinWelnolia { get; set; }
        [DataMember]
        public String DateFinObvoLio { get; set; }
        [DataMember]
        public byte? IdTypeNumerotationWelnolia { get; set; }
        [DataMember]
        public byte? IdTypeNumerotationObvoLio { get; set; }
        [DataMember]
        public bool GraphiqueWelnolia { get; set; }
        [DataMember]
        public String MentionResponsabilite { get; set; }
        [DataMember]
        public String IdNoticeObvoLioPrevu { get; set; }
        #endregion Membres

        #region Methodes

        /// <summary>
        /// Shows IdSerie and the Version inherited from DomainBase; for example, IdSerie 42 gives
        /// text starting "SerieSignaletique[idSerie=42, version=".
        /// </summary>
        public override string ToString() {
            return String.Format("SerieSignaletique[idSerie={0}, version={1}]", IdSerie, Version);
        }

        /// <summary>
        /// Méthode "factory" pour instancier depuis le serveur.
        /// </summary>
        public static SerieSignaletique ServerCreate(int idSerie) {
            return new SerieSignaletique(idSerie);
        }

        public SerieSignaletique() : this(0) {
        }

        /// <summary>
        /// Only these three Welnolia text fields start as empty strings. Their ObvoLio
        /// counterparts, the dates and the other strings stay null, so code that reads them must
        /// handle both empty and null.
        /// </summary>
        private SerieSignaletique(Int32 idSerie) {
            this.IdSerie = idSerie;
            this.ISSNWelnolia = String.Empty;
            this.PresentationWelnolia = String.Empty;
            this.ConsigneWelnolia = String.Empty;
        }

        #endregion Methodes
    }
}
