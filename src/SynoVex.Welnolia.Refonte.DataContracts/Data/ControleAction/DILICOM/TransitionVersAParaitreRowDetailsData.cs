/*
 * Adds the concerned record summary and a nullable Disponibilite byte to the shared control-action
 * row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class TransitionVersAParaitreRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public byte? Disponibilite { get; set; }
    }
}
