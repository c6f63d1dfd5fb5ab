using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    /// <summary>
    /// Rows may hold a single page: From is the index of the first row and TotalCount is the full
    /// match count.
    /// </summary>
    [DataContract]
    public class ResultList<T>
    {
        /// <summary>
        /// Résultat de la requête. Le nombre d'articles réellement chargés dans Rows peut etre inférieur au nombre de résultats.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        /// <summary>
        /// Indexe du premier article chargé dans Rows
        /// </summary>
        [DataMember]
        public int From { get; set; }

        /// <summary>
        /// Les articles résultats de la recherche 
        /// </summary>
        [DataMember]
        public IList<T> Rows { get; private set; }

        public ResultList()
        {
            Rows = new List<T>();
        }

        /// <summary>
        /// Keeps the caller's list as Rows rather than copying it, and a null list is accepted.
        /// </summary>
        public ResultList(IList<T> rows)
        {
            Rows = rows;
        }
    }
}
