/*
 * Pairs a sort key with a direction, prints it as the key's name plus " desc" when descending,
 * parses it from request strings, and compares instances by key and direction; SortParam.New
 * builds one with T inferred.
 */
using SynoVex.Utility;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    [DataContract]
    public class SortParam<T> where T : struct
    {
        /// <summary>
        /// Le type de trie à appliquer.
        /// </summary>
        [DataMember]
        public T Sort { get; set; }

        /// <summary>
        /// Flag permettant de savoir si le trie est croissant ou décroissant.
        /// </summary>
        [DataMember]
        public bool Descending { get; set; }

        public override string ToString()
        {
            string result = Sort.ToString();
            if (Descending)
            {
                result += " desc";
            }
            return result;
        }

        public static SortParam<T> ParseRequest(string orderBy, bool descending)
        {
            // Unknown or empty names give null; Enum.IsDefined is case-sensitive, so "titre" fails
            // when the member is Titre.
            if (string.IsNullOrEmpty(orderBy) || !Enum.IsDefined(typeof(T), orderBy)) return null;

            return new SortParam<T>() { Sort = EnumUtils.Parse<T>(orderBy), Descending = descending };
        }

        public override bool Equals(object obj)
        {
            // An object of another type, or a null argument, is not equal.
            var objParam = obj as SortParam<T>;
            // Equal keys with opposite directions are unequal.
            if (objParam == null || Descending != objParam.Descending)
            {
                return false;
            }
            return Sort.Equals(objParam.Sort);
        }

        public override int GetHashCode()
        {
            int hashCode = Sort.GetHashCode();
            if (Descending)
            {
                // Negating for descending keeps hashes consistent with Equals; a key hashing to 0
                // hashes the same both ways.
                return -hashCode;
            }
            return hashCode;
        }
    }

    public static class SortParam
    {
        /// <summary>
        /// Direction defaults to ascending.
        /// </summary>
        public static SortParam<T> New<T>(T sort, bool descending = false) where T : struct
        {
            return new SortParam<T>()
            {
                Sort = sort,
                Descending = descending
            };
        }
    }
}
