/*
 * Holds a collectivity's identity data as a serializable contract, pairing most attributes with a
 * Welnolia and an ObvoLio value, alongside the planned ObvoLio notice id, ARK and ISNI. Instances
 * come from ServerCreate, which calls the private constructor. Version and update stamps come from
 * DomainBase. After ServerCreate every list property is still null, so callers must assign a list
 * before adding to it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite
{
	/// <summary>
	/// Identity details of a collectivity, with separate Welnolia and ObvoLio values for each
	/// attribute.
	/// </summary>
	[DataContract]
	public class CollectiviteSignaletique : DomainBase
	{
		/// <summary>
		/// Set only by the private constructor or by deserialization, so the id cannot change once
		/// the object exists.
		/// </summary>
		[DataMember]
		public int IdCollectivite { get; private set; }

		[DataMember]
		public byte? IdGenreCollectiviteWelnolia { get; set; }

		[DataMember]
		public byte? IdGenreCollectiviteObvoLio { get; set; }

		[DataMember]
		public List<int> IdNationaliteWelnolia { get; set; }

		[DataMember]
		public List<int> IdNationaliteObvoLio { get; set; }

		[DataMember]
		public string NoteNationaliteWelnolia { get; set; }

		[DataMember]
		public string DateDebutWelnolia { get; set; }

		[DataMember]
		public string DateDebutObvoLio { get; set; }

		[DataMember]
		public string DateFinWelnolia { get; set; }

		[DataMember]
		public string DateFinObvoLio { get; set; }

		[DataMember]
		public string CommentaireWelnolia { get; set; }

		[DataMember]
		public string SourceWelnolia { get; set; }

		[DataMember]
		public string SourceObvoLio { get; set; }

		[DataMember]
		public string AdresseWelnolia { get; set; }

		[DataMember]
		public string AdresseObvoLio { get; set; }

		[DataMember]
		public List<short> IdLangueEcritureWelnolia { get; set; }

		[DataMember]
		public List<short> IdLangueTraductionWelnolia { get; set; }

		[DataMember]
		public List<short> IdLangueEcritureObvoLio { get; set; }

		[DataMember]
		public List<short> IdLangueTraductionObvoLio { get; set; }

		[DataMember]
		public string IdNoticeObvoLioPrevu { get; set; }

		[DataMember]
		public string ARK { get; set; }

		[DataMember]
		public string ISNI { get; set; }

		/// <summary>
		/// For id 12 at version 3 this gives "CollectiviteSignaletique[idPersonne=12, version=3]".
		/// The version stays 0 until DomainBase.ServerSetGestion runs.
		/// </summary>
		public override string ToString()
		{
			return string.Format("CollectiviteSignaletique[idPersonne={0}, version={1}]", IdCollectivite, Version);
		}

		/// <summary>
		/// The constructor is private, so outside the class this factory and deserialization are
		/// the only ways to get an instance.
		/// </summary>
		public static CollectiviteSignaletique ServerCreate(int idCollectivite)
		{
			return new CollectiviteSignaletique(idCollectivite);
		}

		/// <summary>
		/// Welnolia note, comment, source and address start empty rather than null; ObvoLio fields stay
		/// null.
		/// </summary>
		private CollectiviteSignaletique(int idCollectivite)
		{
			IdCollectivite = idCollectivite;
			NoteNationaliteWelnolia = "";
			CommentaireWelnolia = "";
			SourceWelnolia = "";
			AdresseWelnolia = "";
		}
	}
}
