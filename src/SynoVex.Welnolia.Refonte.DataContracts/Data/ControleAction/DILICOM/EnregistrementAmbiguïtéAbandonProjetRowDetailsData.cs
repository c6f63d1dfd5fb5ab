/*
 * Adds the record summary and a nullable byte Disponibilite, which is null when unset, to the
 * shared control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class EnregistrementAmbiguïtéAbandonProjetRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public byte? Disponibilite { get; set; }
    }
}
