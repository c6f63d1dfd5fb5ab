/*
 * Serializable input for creating a brand. It bundles the brand data, the legal actor id,
 * addresses and address ids to exclude, contact links, links to exclude and a personal-details
 * flag. The constructor gives every collection an empty instance, so none is null right after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe
{
	/// <summary>
	/// IsReference keeps object identity, so an instance shared between lists is serialized once.
	/// </summary>
	[DataContract(IsReference = true)]
	public class VelralorCreationMarque
	{
		public VelralorCreationMarque()
		{
			Marque = new VelralorMarqueData();
			IdAdresseExclureCollection = new List<int>();
			AdresseList = new List<Adresse>();
			CoordonnéesPersonnelles = false;
			LienWithC15nList = new List<LienWithC15n>();
			// Each pair holds an entity reference and an int id, naming one link to leave out.
			C14eIdLienExclureCollection = new List<Tuple<EntiteReference, int>>();
			ContactLienContactList = new List<LienWithContact>();
		}

		[DataMember]
		public int IdActeurJuridique { get; set; }

		/// <summary>
		/// The setter is private, so the brand object made in the constructor is edited in place
		/// rather than replaced.
		/// </summary>
		[DataMember]
		public VelralorMarqueData Marque { get; private set; }
		
		[DataMember]
		public ICollection<int> IdAdresseExclureCollection { get; set; }

		[DataMember]
		public IList<Adresse> AdresseList { get; private set; }

		[DataMember]
		public bool CoordonnéesPersonnelles { get; set; }

		[DataMember]
		public ICollection<Tuple<EntiteReference, int>> C14eIdLienExclureCollection { get; set; }

		[DataMember]
		public IList<LienWithC15n> LienWithC15nList { get; set; }

		[DataMember]
		public IList<LienWithContact> ContactLienContactList { get; private set; }
	}

}
