/*
 * Adds no members and stands as a plain instance of the shared row details.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
	[DataContract]
	public class GenericControleActionRowDetailsData : ControleActionRowDetailsData
	{
    }
}
