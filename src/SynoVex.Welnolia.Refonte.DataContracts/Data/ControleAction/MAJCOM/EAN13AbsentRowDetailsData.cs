/*
 * Adds no members, being a bare subtype of the shared row details.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
	[DataContract]
	public class EAN13AbsentRowDetailsData : ControleActionRowDetailsData
    {
    }
}
