/*
 * Carries a list of record summaries, with no single Original, beside the shared control-action
 * row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class EanGencodAmbigusRowDetailsData : ControleActionRowDetailsData
    {
        public EanGencodAmbigusRowDetailsData()
        {
            // The empty list applies only to code-built instances.
            Enregistrements = new List<EnregistrementSummaryData>();
        }

        [DataMember]
        public List<EnregistrementSummaryData> Enregistrements { get; set; }
    }
}
