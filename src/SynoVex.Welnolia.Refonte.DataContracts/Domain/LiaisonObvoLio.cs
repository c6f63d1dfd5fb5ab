/*
 * Link between one entity and an ObvoLio record. It holds the ObvoLio number, notice id, whether
 * the Welnolia form is the authority form, a link level and the levels allowed. PrepareForUpdate
 * clears the raw _Unimarc text before an update.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
	[DataContract]
	public class LiaisonObvoLio : DomainBase
	{
		[DataMember]
		public EntiteReference EntiteReference { get; set; }

		[DataMember]
		public bool IsFormeAutoriteWelnolia { get; set; }

		[DataMember]
		public string NoObvoLio { get; set; }

		[DataMember]
		public string IdNotice { get; set; }

		[DataMember]
		public bool HasWelnoliaData { get; set; }

		[DataMember]
		public string _Unimarc { get; set; }

		/// <summary>
		/// After this call _Unimarc is serialized as null. All other members are left as they are.
		/// </summary>
		public override void PrepareForUpdate()
		{
			_Unimarc = null;
		}

		[DataMember]
		public byte IdNiveauLiaisonObvoLio { get; set; }

		/// <summary>
		/// Not set by the constructor, so it stays null until assigned or deserialized.
		/// </summary>
		[DataMember]
		public IList<byte> IdNiveauLiaisonObvoLioAllowed { get; set; }

		public LiaisonObvoLio(EntiteReference entiteReference)
		{
			EntiteReference = entiteReference;
		}
	}
}
