/*
 * Holds the result of a hierarchy lookup for transfer: per-entry lists that pair constellation ids
 * with record ids, plus a dictionary of OeuvreNode objects keyed by an int id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre
{
	[DataContract]
	public class HierarchieOppData
	{
		[DataMember]
		public List<PerOppListData> PerOppListDataList { get; set; }

		[DataMember]
		public Dictionary<int, OeuvreNode> OeuvreNodeDict { get; set; }

		[DataContract]
		public class PerOppListData
		{
			[DataMember]
			public List<int> IdOppConstellationList { get; set; }

			[DataMember]
			public List<int> IdEnregistrementList { get; set; }
		}
	}
}
