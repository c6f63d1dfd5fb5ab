/*
 * Adds no members, so it sends only the shared control-action row fields.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
    [DataContract]
    public class PrixAbsentSurDisponibleRowDetailsData : ControleActionRowDetailsData
    {
    }
}
