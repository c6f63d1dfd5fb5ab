/*
 * Two serializable views of a product. Produit carries the full record with its results and a
 * statistics flag. ProduitListData is a lighter list entry that keeps the creation info and
 * settings and adds the last execution date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit
{
	[DataContract]
	public class Produit
	{
		[DataMember]
		public int IdProduit { get; set; }

		[DataMember]
		public QuandQui Creation { get; set; }
		
		[DataMember]
		public ProduitSettings Settings { get; set; }

		[DataMember]
		public IList<ProduitResultat> Resultats { get; set; }

		[DataMember]
		public bool HasStatistics { get; set; }
	}

	[DataContract]
	public class ProduitListData : EntiteReferenceLibelle
	{
		/// <summary>
		/// Passes the product entity type to the base, so the id and name are tagged as a product
		/// reference.
		/// </summary>
		public ProduitListData(int idProduit, string nom) : base(Constants.Global.TypeEntite.IdProduit, idProduit, nom)
		{	}

		[DataMember]
		public QuandQui Creation { get; set; }

		[DataMember]
		public ProduitSettings Settings { get; set; }

		[DataMember]
		public DateTime? LastExecution { get; set; }
	}
}
