/*
 * Pairs the record summary with the one distributor department involved, on top of the shared
 * control-action row members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class DistributeurNonActifRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        /// <summary>
        /// One department here, not a list as in the ambiguous-distributor rows.
        /// </summary>
        [DataMember]
        public DepartementCommercialData Distributeur { get; set; }
    }
}
