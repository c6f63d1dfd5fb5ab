/*
 * Root of an acteur juridique's fonds: its own FondsListData plus the marque, série and record
 * collections. IsReference keeps object identity, so an instance reachable twice is written once
 * and restored as one object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    [DataContract(IsReference = true)]
    public class FondsActeurJuridiqueData
    {
        [DataMember]
        public FondsListData FondsListData { get; set; }

        [DataMember]
        public ICollection<FondsMarqueData> FondsMarqueDataCollection { get; set; }
        [DataMember]
        public ICollection<FondsSerieData> FondsSerieDataCollection { get; set; }
        [DataMember]
        public ICollection<FondsEnregistrementData> FondsEnregistrementDataCollection { get; set; }
    }
}
