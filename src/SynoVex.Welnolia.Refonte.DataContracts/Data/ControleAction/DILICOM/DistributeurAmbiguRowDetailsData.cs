/*
 * Lists the candidate distributor departments for one record, Original, alongside the shared
 * control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class DistributeurAmbiguRowDetailsData : ControleActionRowDetailsData
    {
        public DistributeurAmbiguRowDetailsData()
        {
            // Starts the list empty for instances built in code. DataContractSerializer does not
            // run constructors, so a member missing from the payload stays null after
            // deserialization.
            Distributeurs = new List<DepartementCommercialData>();
        }

        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public List<DepartementCommercialData> Distributeurs { get; set; }
    }
}
