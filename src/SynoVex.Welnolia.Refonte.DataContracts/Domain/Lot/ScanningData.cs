/*
 * Scanning state of one lot, built through ServerCreate so IdLot is set once and otherwise only by
 * deserialization. It pairs scan status and stamp with the scanned ISU, content flags and progress
 * counters for both the lot and its basket.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
    [DataContract]
    public class ScanningData : DomainBase
    {
        [DataMember]
        public int IdLot { get; private set; }

        [DataMember]
        public string EanNatif { get; set; }

        [DataMember]
        public bool ScanDone { get; set; }

        [DataMember]
        public QuandQui Scan { get; set; }

        /// <summary>
        /// Nullable, unlike the counters; null means no ISU id is carried.
        /// </summary>
        [DataMember]
        public int? IdIsu { get; set; }

        [DataMember]
        public string IsuBarCode { get; set; }

        [DataMember]
        public bool HasCommunication { get; set; }

        [DataMember]
        public bool HasCouverture { get; set; }

        [DataMember]
        public bool HasTDM { get; set; }

        [DataMember]
        public int NbNoticesRestantesPanier { get; set; }

        /// <summary>
        /// The only nullable counter: the basket-level remaining count is always an int, while the
        /// lot-level one may be absent.
        /// </summary>
        [DataMember]
        public int? NbNoticesRestantesLot { get; set; }

        [DataMember]
        public int NbNoticesScanneesPanier { get; set; }

        [DataMember]
        public int NbNoticesScanneesLot { get; set; }

        public static ScanningData ServerCreate(int idLot)
        {
            return new ScanningData(idLot);
        }

        private ScanningData(int idLot)
        {
            IdLot = idLot;
        }
    }
}
