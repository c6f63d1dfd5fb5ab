/*
 * Serializable input for creating a private individual. It pairs the person's data with one
 * address, contact links and a personal-details flag. The constructors give strings and
 * collections non-null starting values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe
{
	/// <summary>
	/// IsReference keeps object identity across serialization.
	/// </summary>
	[DataContract(IsReference = true)]
	public class VelralorCreationParticulier
	{
		public VelralorCreationParticulier()
		{
			Particulier = new ParticulierData();
			Adresse = new Adresse();
			ContactLienContactList = new List<LienWithContact>();
			CoordonnéesPersonnelles = false;
		}

		/// <summary>
		/// The setter is private: the instance from the constructor is filled in place.
		/// </summary>
		[DataMember]
		public ParticulierData Particulier { get; private set; }

		[DataMember]
		public Adresse Adresse { get; private set; }

		[DataMember]
		public IList<LienWithContact> ContactLienContactList { get; private set; }

		[DataMember]
		public bool CoordonnéesPersonnelles { get; set; }
	}

	[DataContract]
	public class ParticulierData
	{
		/// <summary>
		/// Strings start empty rather than null, the civility id starts at 0 and the product set
		/// starts empty.
		/// </summary>
		public ParticulierData()
		{
			IdCivilite = 0;
			Nom = "";
			Prenom = "";
			LibelleMarque = "";
			LieuDePublication = "";
			IdProduitSet = new List<short>();
		}

		[DataMember]
		public byte IdCivilite { get; set; }

		[DataMember]
		public string Nom { get; set; }

		[DataMember]
		public string Prenom { get; set; }

		[DataMember]
		public string LibelleMarque { get; set; }

		[DataMember]
		public string LieuDePublication { get; set; }

		[DataMember]
		public ICollection<short> IdProduitSet { get; set; }
	}
}
