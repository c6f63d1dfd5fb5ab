/*
 * Coded, labelled item that may also carry a nullable parent id of the same value type; equality
 * still compares Id only, ignoring IdParent.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class IdParentCodeLibelle<T> : IdCodeLibelle<T> where T : struct
    {

        public IdParentCodeLibelle(T? idParent, T id, string code, string libelle) : base(id, code, libelle)
        {
            IdParent = idParent;
        }

        [DataMember]
        public T? IdParent { get; private set; }

        public override string ToString()
        {
            return string.Format("IdParentCodeLibelle({0},{1}, \"{2}\", \"{3}\")", IdParent, Id, Code, Libelle);
        }
    }

}
