/*
 * Adds no members, only a distinct serialized type over the shared row details.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
    [DataContract]
	public class DistributionAbsenteRowDetailsData : ControleActionRowDetailsData
    {
    }
}
