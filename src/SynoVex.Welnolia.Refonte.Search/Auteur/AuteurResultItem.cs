using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Auteur
{
    /// <summary>
    /// Serialized with DataContractSerializer, which does not run constructors, so Formes is null
    /// when the payload omits it.
    /// </summary>
    [DataContract]
    public class AuteurResultItem
    {
        /// <summary>
        /// Auteur Id entry point key
        /// </summary>
        [DataMember]
        public int IdAuteur { get; set; }

        [DataMember]
        public bool AuteurLiee { get; set; }

        /// <summary>
        /// All forms of the auteur normalized for display
        /// </summary>
        [DataMember]
        public ICollection<AuteurForme> Formes { get; set; }
    }
}
