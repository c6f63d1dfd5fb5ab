/*
 * Holds the record under check, Original, and a list of other record summaries, in addition to the
 * shared control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class EAN13AncienneEditionAmbiguRowDetailsData : ControleActionRowDetailsData
    {
        public EAN13AncienneEditionAmbiguRowDetailsData()
        {
            // Created empty here. A deserialized instance keeps whatever the payload held, or null
            // if the member was absent.
            Enregistrements = new List<EnregistrementSummaryData>();
        }

        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public List<EnregistrementSummaryData> Enregistrements { get; set; }
    }
}
