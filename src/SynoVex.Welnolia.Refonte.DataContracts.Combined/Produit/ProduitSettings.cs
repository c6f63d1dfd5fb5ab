/*
 * Serializable settings for a product: name, active flag, the EnregistrementQuery to run, result
 * type, item cap, sort field, next minimum date and a raw byte schedule.
 */
using System;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit
{
	[DataContract]
	public class ProduitSettings
	{
		[DataMember]
		public string Nom { get; set; }

		[DataMember]
		public Boolean Actif { get; set; }

		[DataMember]
		public EnregistrementQuery Query { get; set; }

		[DataMember]
		public Byte IdTypeResultat { get; set; }

		[DataMember]
		public Int32 MaxItems { get; set; }

		[DataMember]
		public SortParam<EnregistrementOrderBy> SortField { get; set; }

		[DataMember]
		public DateTime NextMinDateRange { get; set; }

		/// <summary>
		/// Sent as raw bytes; this contract sets no length or layout for them.
		/// </summary>
		[DataMember]
		public Byte[] Schedule { get; set; }
	}
}
