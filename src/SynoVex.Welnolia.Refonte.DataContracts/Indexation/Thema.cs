/*
 * Thema reference entry that adds an Indexable flag, set only by the constructor, to
 * IdParentCodeLibelle<int> with its nullable parent id.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Thema : IdParentCodeLibelle<int>
    {        
        public Thema(int? idParent, int id, string code, string libelle, bool indexable) 
            : base(idParent, id, code, libelle)
        {
            Indexable = indexable;
        }
        [DataMember]
        public bool Indexable { get; private set; }
    }
}
