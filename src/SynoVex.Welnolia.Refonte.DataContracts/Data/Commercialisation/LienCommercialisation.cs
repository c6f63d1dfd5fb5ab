/*
 * Describes one commercialisation link: its id, its type and sales network, and its localities,
 * products and specialities as display strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation
{
	[DataContract]
	public class LienCommercialisation
	{
		[DataMember]
		public int IdLien { get; set; }
		/// <summary>
		/// IdType and the two locality id lists have no DataMember, so serialization drops them and
		/// they arrive at their defaults on the other side.
		/// </summary>
		public byte IdType { get; set; }
		[DataMember]
		public string Type { get; set; }
		[DataMember]
		public string ReseauDeVente { get; set; }
		public IList<int> IdLocaliteInclude { get; set; }
		public IList<int> IdLocaliteExclude { get; set; }
		[DataMember]
		public string Localites { get; set; }
		[DataMember]
		public string Produits { get; set; }
		[DataMember]
		public string Specialites { get; set; }
		[DataMember]
		public string Ingres_cg_ccible { get; set; }
	}
}
