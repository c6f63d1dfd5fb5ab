/*
 * Extends the id-and-label record with a code, either of any type or fixed to string, and offers a
 * factory that infers the id type for the string-coded form. Code is set only by the constructor,
 * so callers cannot change it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class IdCodeLibelle<T, C> : IdLibelle<T>
    {
        public IdCodeLibelle(T id, C code, string libelle) : base(id, libelle)
        {
            Code = code;
        }

        [DataMember]
        public C Code { get; private set; }

        /// <summary>
        /// Equals is inherited from the base, so two instances with equal Id but different Code or
        /// label still compare equal.
        /// </summary>
        public override string ToString()
        {
            return string.Format("IdCodeLibelle({0}, \"{1}\", \"{2}\")", Id, Code, Libelle);
        }
    }

    [DataContract]
    public class IdCodeLibelle<T> : IdCodeLibelle<T, string>
    {
        public IdCodeLibelle(T id, string code, string libelle) : base(id, code, libelle) { }
    }

    public static class IdCodeLibelle
    {
        public static IdCodeLibelle<T> New<T>(T id, string code, string libelle)
        {
            return new IdCodeLibelle<T>(id, code, libelle);
        }
    }

}
