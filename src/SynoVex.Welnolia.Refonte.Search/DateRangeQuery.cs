using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Filtre intervalle pour les dates.
    /// </summary>
    [DataContract]
    public sealed class DateRangeQuery
    {
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public DateRangeQuery()
        {
        }

        /// <summary>
        /// Création d'une copie d'une instance.
        /// </summary>
        public DateRangeQuery(DateRangeQuery other)
        {
            // Copying the two nullable values gives an independent range. Passing a null source
            // throws NullReferenceException here rather than ArgumentNullException.
            Min = other.Min;
            Max = other.Max;
        }

        /// <summary>
        /// La date minimale de l'intervalle.
        /// </summary>
        [DataMember]
        public DateTime? Min { get; set; }

        /// <summary>
        /// La date maximale de l'intervalle.
        /// </summary>
        [DataMember]
        public DateTime? Max { get; set; }

        /// <summary>
        /// Obtention du code de hachage.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the two hashes means a range and its mirror (Min and Max swapped) hash alike.
            // That is allowed, because Equals compares each bound in place.
            return Min.GetHashCode() ^ Max.GetHashCode();
        }

        /// <summary>
        /// Teste si l'objet passée en paramètre est égal à l'instance courante.
        /// </summary>
        /// <param name="obj">Object à tester</param>
        /// <returns>resultat du test</returns>
        public override bool Equals(object obj)
        {
            DateRangeQuery other = obj as DateRangeQuery;
            if (other != null)
            {
                // Lifted == on DateTime? counts two nulls as equal, so two open-ended ranges with
                // the same set bounds are equal.
                return this.Min == other.Min && this.Max == other.Max;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Méthode statique permettant de tester l'égalité de 2 objets.
        /// </summary>
        public static bool operator ==(DateRangeQuery a, DateRangeQuery b)
        {
            // Handle nulls
            if (ReferenceEquals(a, b))
            {
                // Reference equality comes first so that two nulls compare equal without calling
                // Equals on a null instance.
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            // Return true if the fields match
            return a.Equals(b);
        }

        /// <summary>
        /// Méthode statique permettant de tester la non-égalité entre deux objets.
        /// </summary>
        public static bool operator !=(DateRangeQuery a, DateRangeQuery b)
        {
            // Defined through == so the two operators can never disagree.
            return !(a == b);
        }
    }
}
