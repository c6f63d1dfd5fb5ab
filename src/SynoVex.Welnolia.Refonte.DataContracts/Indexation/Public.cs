/*
 * Extends the parent, code and label base with an indexable flag and linked int ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Public : IdParentCodeLibelle<int>
    {
        public Public(int? idParent, int id, string code, string libelle,
            bool indexable, IEnumerable<int> publicLie)
            : base(idParent, id, code, libelle)
        {
            // Copies the sequence into a new list; a null publicLie throws.
            PublicLie = new List<int>(publicLie);
            Indexable = indexable;
        }

        [DataMember]
        public List<int> PublicLie { get; private set; }
        [DataMember]
        public bool Indexable { get; private set; }

    }
}
