/*
 * Série node that can nest further séries through FondsSerieDataCollection, which forms a tree of
 * any depth. Each node carries its descriptor and its records.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    /// <summary>
    /// IsReference lets nested séries hold shared instances or cycles; each instance is written
    /// once and referenced after that.
    /// </summary>
    [DataContract(IsReference = true)]
	[DebuggerDisplay("{FondsListData.EntiteReferenceLibelle}: AJ{ActeurJuridiqueProprietaire.Id}, {FondsSerieDataCollection.Count} sous-collections, {FondsEnregistrementDataCollection.Count} enregistrements")]
    public class FondsSerieData
    {
        [DataMember]
        public FondsListData FondsListData { get; set; }
        
        [DataMember]
        public ICollection<FondsSerieData> FondsSerieDataCollection { get; set; }
        [DataMember]
        public ICollection<FondsEnregistrementData> FondsEnregistrementDataCollection { get; set; }
    }
}
