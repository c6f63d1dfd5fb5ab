/*
 * CLIL reference entry: an IdParentCodeLibelle<int> with a nullable parent id, plus an Indexable
 * flag that only the constructor sets.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class CLIL : IdParentCodeLibelle<int>
    {        
        public CLIL(int? idParent, int id, string code, string libelle, bool indexable) 
            : base(idParent, id, code, libelle)
        {
            Indexable = indexable;
        }
        [DataMember]
        public bool Indexable { get; private set; }
    }
}
