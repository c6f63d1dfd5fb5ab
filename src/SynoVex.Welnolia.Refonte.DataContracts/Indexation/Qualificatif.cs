/*
 * Qualificatif reference entry: an IdParentCodeLibelle<int> with a nullable parent id and an
 * Indexable flag that only the constructor sets.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Qualificatif : IdParentCodeLibelle<int>
    {        
        public Qualificatif(int? idParent, int id, string code, string libelle, bool indexable) 
            : base(idParent, id, code, libelle)
        {
            Indexable = indexable;
        }
        [DataMember]
        public bool Indexable { get; private set; }
    }
}
