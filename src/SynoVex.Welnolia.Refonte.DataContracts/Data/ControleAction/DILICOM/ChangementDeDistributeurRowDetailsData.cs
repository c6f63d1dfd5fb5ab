/*
 * Adds the record summary plus the former and the new distributor departments to the shared
 * control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class ChangementDeDistributeurRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        /// <summary>
        /// Both departments are sent together, and either stays null if it is never assigned.
        /// </summary>
        [DataMember]
        public DepartementCommercialData AncienDistributeur { get; set; }

        [DataMember]
        public DepartementCommercialData NouveauDistributeur { get; set; }
    }
}
