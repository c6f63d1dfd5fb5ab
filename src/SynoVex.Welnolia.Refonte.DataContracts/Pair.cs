/*
 * Serializable mutable pair of two values, shown as Item1-Item2 in the debugger, with a factory
 * that infers both type arguments.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    [DebuggerDisplay("{Item1}-{Item2}")]
    public class Pair<T1, T2>
    {
        [DataMember]
        public T1 Item1 { get; set; }

        [DataMember]
        public T2 Item2 { get; set; }
    }

    public static class Pair
    {
        public static Pair<T1, T2> New<T1, T2>(T1 item1, T2 item2)
        {
            return new Pair<T1, T2> {Item1 = item1, Item2 = item2};
        }
    }
}
