/*
 * Marque node of the fonds tree: its descriptor, the séries under it and its records.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    /// <summary>
    /// Reference tracking lets a série shared with other collections be serialized once. Records
    /// lack it and are written once for each place they appear.
    /// </summary>
    [DataContract(IsReference = true)]
	[DebuggerDisplay("{FondsListData.EntiteReferenceLibelle}: {FondsSerieDataCollection.Count} sous-collections, {FondsEnregistrementDataCollection.Count} enregistrements")]
    public class FondsMarqueData
    {
        [DataMember]
        public FondsListData FondsListData { get; set; }
        
        [DataMember]
        public ICollection<FondsSerieData> FondsSerieDataCollection { get; set; }
        [DataMember]
        public ICollection<FondsEnregistrementData> FondsEnregistrementDataCollection { get; set; }
    }
}
