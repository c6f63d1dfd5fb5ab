using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Blob
{
	/// <summary>
	/// Groups the blobs of one record by kind, so one row can show its image, argumentaire and
	/// table of contents together.
	/// </summary>
	[DataContract]
	public class GroupedBlobListData : EntiteReferenceLibelle
	{
		/// <summary>
		/// The label is always empty and the entity type is always Enregistrement; only the id
		/// varies.
		/// </summary>
		public GroupedBlobListData(int id)
			: base(Constants.Global.TypeEntite.IdEnregistrement, id, "")
		{
		}

		[DataMember]
		public string Ean { get; set; }

		[DataMember]
		public IList<IdLibelle<int>> Marques { get; set; }

		[DataMember]
		public IList<BlobListDataBase> Image { get; set; }

		[DataMember]
		public IList<BlobListDataBase> Argumentaire { get; set; }

		[DataMember]
		public IList<BlobListDataBase> TableDesMatieres { get; set; }
	}
}
