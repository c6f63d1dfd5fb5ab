using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Résultat d'une recherche dans le moteur.
    /// </summary>
    /// <typeparam name="T">Type de résultat de la recherche.</typeparam>
    [DataContract]
    public class Result<T>
    {
        /// <summary>
        /// Nombre total de résultats.
        /// </summary>
        [DataMember]
        public int TotalCount { get; private set; }

        /// <summary>
        /// Index du premier élément contenu dans <see cref="Results"/> parmi la totalité des résultats.
        /// </summary>
        [DataMember]
        public int StartIndex { get; private set; }

        /// <summary>
        /// Tableau des résultats retournés par la recherche.
        /// </summary>
        [DataMember]
        public T[] Results { get; set; }

        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public Result()
        {
            // Only the parameterless constructor sets Results. The two-argument constructor leaves
            // it null until the caller assigns it.
            Results = new T[0];
        }

        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        /// <param name="totalCount">Nombre total de résultats.</param>
        /// <param name="startIndex">Index du premier élément dans la source des résultats.</param>
        public Result(int totalCount, int startIndex)
        {
            TotalCount = totalCount;
            StartIndex = startIndex;
        }

        /// <summary>
        /// Récupération d'une sous-partie des résultats.
        /// </summary>
        public Result<T> GetSubRange(int startIndex, int count)
        {
            // A request that starts before the held window cannot be served from this page, so
            // null means a new fetch is needed.
            if (startIndex < StartIndex)
            {
                return null;
            }
            // Count is clamped to what remains of the total. For example, TotalCount 50,
            // startIndex 45 and count 10 give count 5.
            if (count > TotalCount - startIndex)
            {
                count = TotalCount - startIndex;
            }
            if (count > 0)
            {
                // This check happens only when count is positive. With StartIndex 20 and 10 held
                // items, asking 25 plus 10 exceeds 30, so the call returns null.
                if (startIndex + count > StartIndex + Results.Length)
                {
                    return null;
                }
            }
            else
            {
                // When startIndex is at or past TotalCount, count goes to zero and the call
                // returns an empty page rather than null.
                count = 0;
            }
            var res = new Result<T>(TotalCount, startIndex);
            res.Results = new T[count];
            // The source offset is relative to the held window. For StartIndex 20 and startIndex
            // 25, copying starts at index 5.
            if (count > 0)
                Array.Copy(Results, startIndex - StartIndex, res.Results, 0, count);
            return res;
        }
    }
}
