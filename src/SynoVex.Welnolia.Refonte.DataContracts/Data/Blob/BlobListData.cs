/*
 * Holds one blob entry for a list: the base identity from BlobListDataBase, plus Ean, blob type
 * and brands, and a list of linked records that each carry their own brands, Ean values, record
 * reference and optional file format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Blob
{
	[DataContract]
	public class BlobListData : BlobListDataBase
	{
		public BlobListData(byte idTypeEntite, int id, string libelle)
			: base(idTypeEntite, id, libelle)
		{
		}

		[DataMember]
		public string Ean { get; set; }

		[DataMember]
		public Constants.Blob.TypeBlob TypeBlob { get; set; }

		[DataMember]
		public IList<IdLibelle<int>> Marques { get; set; }

		[DataMember]
		public IList<EnregistrementLiéData> EnregistrementLiéDataList { get; set; }

		/// <summary>
		/// One linked record as seen from the blob. IdFormatFichier is nullable, so a record
		/// without a format is sent as null rather than 0.
		/// </summary>
		[DataContract]
		public class EnregistrementLiéData
		{
			[DataMember]
			public IList<IdLibelle<int>> MarqueList { get; set; }

			[DataMember]
			public IList<string> EanList { get; set; }

			[DataMember]
			public string NoCalipse { get; set; }

			[DataMember]
			public IdLibelle<int> Enregistrement { get; set; }

			[DataMember]
			public short? IdFormatFichier { get; set; }
		}
	}
}
