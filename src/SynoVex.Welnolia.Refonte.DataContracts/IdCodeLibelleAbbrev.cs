/*
 * Adds an abbreviation to the string-coded id-code-label record; all values are fixed at
 * construction, and a static factory infers the id type.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class IdCodeLibelleAbbrev<T> : IdCodeLibelle<T>
    {
        public IdCodeLibelleAbbrev(T id, string code, string libelle, string abbrev) : base(id, code, libelle)
        {
            Abbrev = abbrev;
        }

        [DataMember]
        public string Abbrev { get; private set; }

        /// <summary>
        /// Unlike the base ToString, the code is printed without quotes, e.g. id 3, code AB gives
        /// IdCodeLibelleAbbrev(3,AB, "Label", "Lbl").
        /// </summary>
        public override string ToString()
        {
            return string.Format("IdCodeLibelleAbbrev({0},{1}, \"{2}\", \"{3}\")", Id, Code, Libelle, Abbrev);
        }
    }

    public static class IdCodeLibelleAbbrev
    {
        public static IdCodeLibelleAbbrev<T> New<T>(T id, string code, string libelle, string abbrev)
        {
            return new IdCodeLibelleAbbrev<T>(id, code, libelle, abbrev);
        }
    }
}
