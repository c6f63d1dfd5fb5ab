/*
 * Holds singular and plural labels for the same coded item: the base Libelle keeps the singular
 * form and LibellePluriel the plural, both fixed at construction.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class IdCodeLibelleSingulierPluriel<T> : IdCodeLibelle<T>
    {
        [DataMember]
        public string LibellePluriel { get; private set; }

        public IdCodeLibelleSingulierPluriel(T id, string code, string libelleSingulier, string libellePluriel)
            : base(id, code, libelleSingulier)
        {
            LibellePluriel = libellePluriel;
        }

        /// <summary>
        /// Picks the form from the flag: true returns the singular base Libelle, false the plural;
        /// neither form falls back to the other when it is null.
        /// </summary>
        public string GetLibelle(bool needsSingular)
        {
            return needsSingular ? Libelle : LibellePluriel;
        }
    }

    public static class IdCodeLibelleSingulierPluriel
    {
        public static IdCodeLibelleSingulierPluriel<T> New<T>(T id, string code, string libelleSingulier, string libellePluriel)
        {
            return new IdCodeLibelleSingulierPluriel<T>(id, code, libelleSingulier, libellePluriel);
        }
    }
}
