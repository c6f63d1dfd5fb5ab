/*
 * Adds an indexable flag and a note to the id, code and label base. Both are fixed by the
 * constructor and have private setters.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class NotationGeographique : IdCodeLibelle<int>
    {
        public NotationGeographique(int id, string code, string libelle,
            bool indexable, string note)
            : base(id, code, libelle)
        {
            Indexable = indexable;
            Note = note;
        }

        [DataMember]
        public bool Indexable { get; private set; }
        [DataMember]
        public string Note { get; private set; }
    }
}
