/*
 * Describes a constellation as flat node lists: acteurs juridiques, départements commerciaux,
 * départements éditoriaux and marques, plus relational links between acteurs. Child nodes point
 * back to their ActeurJuridiqueNode, and a marque also points to its DepartementEditorialNode.
 * Every node inherits a label, a NoCalipse string and an IsMatch flag from Node.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract(IsReference = true)]
	public class SocieteConstellation
	{
		/// <summary>
		/// The debugger shows NoCalipse without quotes, then the quoted label, for example 123:
		/// "Libelle".
		/// </summary>
		[DebuggerDisplay("{NoCalipse,nq}: {Libelle}")]
		[DataContract]
		public class Node
		{
			[DataMember]
			public string Libelle { get; set; }
			[DataMember]
			public string NoCalipse { get; set; }
			[DataMember]
			public bool IsMatch { get; set; }
		}

		/// <summary>
		/// Only the constellation sets IsReference. Nodes do not, so a node held both in a list and
		/// by another node is serialized each time and comes back as separate objects.
		/// </summary>
		[DataContract]
		public class ActeurJuridiqueNode : Node
		{
			[DataMember]
			public int IdActeurJuridique { get; set; }
			[DataMember]
			public byte IdCategorieJuridique { get; set; }
			[DataMember]
			public short? IdFormeJuridique { get; set; }
		}

		[DataContract]
		public class DepartementCommercialNode : Node
		{
			[DataMember]
			public ActeurJuridiqueNode ActeurJuridiqueNode { get; set; }
		}

		[DataContract]
		public class DepartementEditorialNode : Node
		{
			[DataMember]
			public int IdDepartementEditorial { get; set; }
			[DataMember]
			public ActeurJuridiqueNode ActeurJuridiqueNode { get; set; }
		}

		[DataContract]
		public class MarqueNode : Node
		{
			[DataMember]
			public int IdMarque { get; set; }
			[DataMember]
			public ActeurJuridiqueNode ActeurJuridiqueNode { get; set; }
			[DataMember]
			public DepartementEditorialNode DepartementEditorialNode { get; set; }
		}

		[DataMember]
		public IList<ActeurJuridiqueNode> ActeurJuridiqueNodeList { get; set; }
		[DataMember]
		public IList<Domain.ActeurJuridique.LienRelationnel> LienRelationnelList { get; set; }
		[DataMember]
		public IList<DepartementCommercialNode> DepartementCommercialNodeList { get; set; }
		[DataMember]
		public IList<DepartementEditorialNode> DepartementEditorialNodeList { get; set; }
		[DataMember]
		public IList<MarqueNode> MarqueNodeList { get; set; }
	}
}
