/*
 * Serializable pairing of a decimal price with the id of its currency; both are plain settable
 * values.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
    [DataContract]
    public class PrixDevise {
        [DataMember]
        public decimal Prix {
            get;
            set;
        }

        [DataMember]
        public int IdDevise {
            get;
            set;
        }
    }
}
