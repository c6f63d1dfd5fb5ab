/*
 * Links an enregistrement to one series, with its part numbers in that series kept as strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementSerieData
    {
        [DataMember]
        public LocalSerieData Serie { get; set; }

        [DataMember]
        public IList<string> NumerosParties { get; set; }
    }
}
