/*
 * Adds the record summary and a nullable DateParution to the shared control-action row members,
 * and the date stays null unless set.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class RejetDateParutionSurAPDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }

        [DataMember]
        public DateTime? DateParution { get; set; }
    }
}
