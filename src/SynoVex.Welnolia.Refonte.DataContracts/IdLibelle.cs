/*
 * Immutable serializable id-and-label record whose identity is its Id alone, with a shared Default
 * instance holding default(T) and an empty label. GetKnownTypes is named in the KnownType
 * attribute so the data contract serializer also accepts IdCodeLibelle<T> where IdLibelle<T> is
 * declared.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    [KnownType("GetKnownTypes")]
    public class IdLibelle<T>
    {
        /// <summary>
        /// Temporary solution as IdLibelle seems to be unknown in Converteur.CommandeBatch.Serialization.AsyncSerializationWorker
        /// </summary>
        private static Type[] GetKnownTypes()
        {
            return new[] { typeof(IdCodeLibelle<T>) };
        }

        public static readonly IdLibelle<T> Default = new IdLibelle<T>(default(T), "");

        public IdLibelle(T id, string libelle)
        {
            Id = id;
            Libelle = libelle;
        }

        [DataMember]
        public T Id { get; private set; }

        [DataMember]
        public string Libelle { get; private set; }

        public override bool Equals(object obj)
        {
            var o = obj as IdLibelle<T>;
            // Ignores the label: IdLibelle(1, "a") equals IdLibelle(1, "b"), and a subclass
            // instance with the same Id also matches because the cast accepts subclasses.
            // Id.Equals is called directly, so a null Id here and in GetHashCode throws.
            return o != null && Id.Equals(o.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("IdLibelle({0}, \"{1}\")", Id, Libelle);
        }
    }

    public static class IdLibelle
    {
        public static IdLibelle<T> New<T>(T id, string libelle)
        {
            return new IdLibelle<T>(id, libelle);
        }
    }
}
