/*
 * Carries four serializable lists of short-keyed IdLibelle entries: FonctionList, RoleList and the
 * two TypeLienContact lists. It has no logic, and every list starts null until assigned.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Contact
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<short>> FonctionList { get; set; }
        [DataMember]
        public IList<IdLibelle<short>> RoleList { get; set; }
        [DataMember]
        public IList<IdLibelle<short>> TypeLienContactList { get; set; }
        [DataMember]
        public IList<IdLibelle<short>> TypeLienContactReciproqueList { get; set; }
    }
}
