/*
 * Carries only the total number of matches for an import search, set through the constructor or by
 * deserialization.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    [DataContract]
    public class ImportVentilateur
    {
        public ImportVentilateur()
        {
        }

        public ImportVentilateur(int totalCount)
        {
            TotalCount = totalCount;
        }

        [DataMember]
        public int TotalCount { get; private set; }
    }
}
