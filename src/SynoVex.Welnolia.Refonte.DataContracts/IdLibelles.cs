/*
 * Immutable id with several labels; two instances are equal when their Ids are equal, whatever the
 * labels.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class IdLibelles<T>
    {
         public IdLibelles(T id, string[] libelles)
        {
            Id = id;
            Libelles = libelles;
        }

        [DataMember]
        public T Id { get; private set; }

        [DataMember]
        public string[] Libelles { get; private set; }

        public override bool Equals(object obj)
        {
            var o = obj as IdLibelles<T>;
            return o != null && Id.Equals(o.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            // Joins the labels so each is quoted: id 4 with {"a","b"} prints IdLibelles(4, "a",
            // "b"). A null array makes string.Join throw.
            return string.Format("IdLibelles({0}, \"{1}\")", Id, string.Join("\", \"", Libelles));
        }
    }
}
