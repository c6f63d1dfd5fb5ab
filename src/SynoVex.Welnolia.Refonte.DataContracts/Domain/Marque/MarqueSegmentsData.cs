/*
 * Lists the ISBN segments attached to the marque named by IdMarque.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class MarqueSegmentsData : DomainBase {
        [DataMember]
        public int IdMarque { get; set; }
        [DataMember]
        public IList<SegmentISBNData> SegmentsISBN { get; set; }

        public MarqueSegmentsData()
            : base() {
            // Starts SegmentsISBN as an empty list, so callers can add segments without a null
            // check.
            SegmentsISBN = new List<SegmentISBNData>();
        }
    }
}
