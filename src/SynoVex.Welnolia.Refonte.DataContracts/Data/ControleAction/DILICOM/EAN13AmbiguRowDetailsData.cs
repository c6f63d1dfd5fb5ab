/*
 * Carries a list of candidate record summaries beside the shared control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class EAN13AmbiguRowDetailsData : ControleActionRowDetailsData
    {
        public EAN13AmbiguRowDetailsData()
        {
            // Empty, not null, when built in code, but deserialization skips this constructor.
            Enregistrements = new List<EnregistrementSummaryData>();
        }

        [DataMember]
        public List<EnregistrementSummaryData> Enregistrements { get; set; }
    }
}
