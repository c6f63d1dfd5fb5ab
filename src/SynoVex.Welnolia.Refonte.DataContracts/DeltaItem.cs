/*
 * Serializable record of one changed item: the data it carries and the change action tagged on it.
 */
using System.Data.Linq;
using System.Runtime.Serialization;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    public class DeltaItem<T>
    {
        [DataMember]
        public ChangeAction Change { get; set; }

        [DataMember]
        public T Data { get; set; }
    }
}
