/*
 * One link from a series to another series, with link type, source, authority title, ISSN and
 * collection depths. The public constructor leaves Id null, ServerCreate sets a known id, and
 * CopyTo duplicates the fields.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieLien {
        #region Membres

        [DataMember]
        public int? Id { get; private set; }
        [DataMember]
        public int IdSerieLie { get; set; }
        [DataMember]
        public short IdTypeLiaison { get; set; }
        [DataMember]
        public byte IdSource { get; set; }
        [DataMember]
        public String TitreAutorite { get; set; }
        [DataMember]
        public String ISSN { get; set; }
        [DataMember]
        public Int32 NbNiveauCollection { get; set; }
        [DataMember]
        public Int32 NbNiveauSousCollection { get; set; }

        #endregion

        public static SerieLien ServerCreate(int idLien) {
            return new SerieLien(idLien);
        }

        public SerieLien() {
            this.Id = null;
        }

        private SerieLien(Int32 idLien) {
            this.Id = idLien;
        }

        /// <summary>
        /// Copies all eight properties, including Id, which only code inside this class can set.
        /// Strings are shared rather than duplicated, and dst ends up as a field-by-field copy of
        /// this link.
        /// </summary>
        public void CopyTo(SerieLien dst) {
            dst.Id = Id;
            dst.IdSerieLie = IdSerieLie;
            dst.IdTypeLiaison = IdTypeLiaison;
            dst.IdSource = IdSource;
            dst.TitreAutorite = TitreAutorite;
            dst.ISSN = ISSN;
            dst.NbNiveauCollection = NbNiveauCollection;
            dst.NbNiveauSousCollection = NbNiveauSousCollection;
        }
    }
}
