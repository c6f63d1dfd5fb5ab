/*
 * Serializable pairing of an identifier with an integer count, plus a factory whose count defaults
 * to zero so a tally can be created before anything is counted.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    [DebuggerDisplay("{Id}: {Count}")]
    public class CountedId<TId>
    {
        [DataMember]
        public TId Id { get; set; }

        [DataMember]
        public int Count { get; set; }
    }

    public static class CountedId
    {
        public static CountedId<TId> New<TId>(TId id, int count = 0)
        {
            return new CountedId<TId> {Id = id, Count = count};
        }
    }
}
