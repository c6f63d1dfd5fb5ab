/*
 * Wraps one EnregistrementFD inside the shared control-action row details so that both travel as a
 * single row.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class EnregistrementFDControleActionRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementFD EnregistrementFD { get; set; }
    }
}
