/*
 * Extends the shared control-action row members with Original and a nullable Disponibilite byte
 * that can carry null instead of 0.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class PrixAbsentSurDisponibleRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public byte? Disponibilite { get; set; }
    }
}
