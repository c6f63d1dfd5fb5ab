/*
 * Serializable record of one product result: its id, creation date, three counts, the date range
 * it covers and a result type byte.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit
{
	[DataContract]
	public class ProduitResultat
	{
		[DataMember]
		public int IdResultat { get; set; }

		[DataMember]
		public DateTime DateCreation { get; set; }

		[DataMember]
		public int TotalCount { get; set; }

		[DataMember]
		public int TotalCountInRange { get; set; }

		[DataMember]
		public int SelectedCount { get; set; }

		/// <summary>
		/// Both range bounds are non-nullable DateTime, so a value is always serialized for them.
		/// </summary>
		[DataMember]
		public DateTime MinDateRange { get; set; }

		[DataMember]
		public DateTime MaxDateRange { get; set; }

		[DataMember]
		public Byte IdTypeResultat { get; set; }
	}
}
