/*
 * Adds no members to the shared control-action row details.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class EAN13AbsentRowDetailsData : ControleActionRowDetailsData
    {
    }
}
