/*
 * Serializable link record holding a Dewey id, a geographic notation id, a work-or-critique choice
 * and a literature country code, all plain settable values.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
    [DataContract]
    public class LienDewey {
        /// <summary>
        /// Zero is the default, so a new instance reads NonSpecifie until OeuvreOuCritique is set.
        /// </summary>
        public enum OC {
            NonSpecifie = 0,
            Oeuvre = 1,
            Critique = 2
        }

        [DataMember]
        public int IdDewey {
            get; 
            set;
        }

        [DataMember]
        public int IdNotationGeographique {
            get; 
            set;
        }
        
        [DataMember]
        public OC OeuvreOuCritique {
            get; 
            set;
        }
        
        [DataMember]
        public string CodePaysLitterature {
            get;
            set;
        }
    }
}
