/*
 * Holds every link of one series together with the series' collection depths. IdSerie and the
 * Liens list are fixed at construction, so links are added to the existing list rather than
 * replacing it.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieLiens : DomainBase {
        #region Membres

        [DataMember]
        public int IdSerie { get; private set; }
        [DataMember]
        public List<SerieLien> Liens { get; private set; }
        [DataMember]
        public int NbNiveauCollection { get; set; }
        [DataMember]
        public int NbNiveauSousCollection { get; set; }

        #endregion Membres

        public static SerieLiens ServerCreate(int idSerie) {
            return new SerieLiens(idSerie);
        }

        /// <summary>
        /// Chains to the private constructor with 0, so an instance built this way has IdSerie 0
        /// and an empty Liens list.
        /// </summary>
        public SerieLiens() : this(0) {
        }

        private SerieLiens(Int32 idSerie) {
            this.IdSerie = idSerie;
            Liens = new List<SerieLien>();
        }
    }
}
