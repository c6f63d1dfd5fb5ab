/*
 * Adds no members, so only its distinct type sets it apart from other rows.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class ChangementExclusiviteRowDetailsData : ControleActionRowDetailsData
    {
    }
}
