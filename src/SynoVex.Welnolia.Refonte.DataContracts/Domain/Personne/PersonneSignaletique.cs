/*
 * Holds a person's identity data as a serializable contract. Most attributes have a Welnolia and
 * an ObvoLio value. Country of birth and profession exist only as single values, and the
 * profession also has a Welnolia note. Instances come from ServerCreate through the private
 * constructor. Version and update stamps come from DomainBase. After ServerCreate the nullable
 * ids, dates and every list are still null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne
{
	/// <summary>
	/// Identity details of a person, with separate fields for Welnolia and ObvoLio values of each
	/// attribute.
	/// </summary>
	[DataContract]
	public class PersonneSignaletique : DomainBase
	{
		[DataMember]
		public int IdPersonne { get; private set; }

		[DataMember]
		public byte? IdSexeWelnolia { get; set; }

		[DataMember]
		public byte? IdSexeObvoLio { get; set; }

		[DataMember]
		public List<int> IdNationaliteWelnolia { get; set; }

		[DataMember]
		public List<int> IdNationaliteObvoLio { get; set; }

		/// <summary>
		/// Not nullable, so 0 stands where no country has been set.
		/// </summary>
		[DataMember]
		public int IdPaysNaissance { get; set; }

		[DataMember]
		public string NoteNationaliteWelnolia { get; set; }

		[DataMember]
		public string DateNaissanceWelnolia { get; set; }

		[DataMember]
		public string DateNaissanceObvoLio { get; set; }

		[DataMember]
		public string DateMortWelnolia { get; set; }

		[DataMember]
		public string DateMortObvoLio { get; set; }

		/// <summary>
		/// Not nullable: 0 is the value right after ServerCreate.
		/// </summary>
		[DataMember]
		public short IdProfessionWelnolia { get; set; }

		[DataMember]
		public string NoteProfessionWelnolia { get; set; }

		[DataMember]
		public byte? IdEpoqueWelnolia { get; set; }

		[DataMember]
		public byte? IdEpoqueObvoLio { get; set; }

		[DataMember]
		public byte? IdPeriodeHistoriqueWelnolia { get; set; }

		[DataMember]
		public byte? IdPeriodeHistoriqueObvoLio { get; set; }

		[DataMember]
		public string CommentaireWelnolia { get; set; }

		[DataMember]
		public string SourceWelnolia { get; set; }

		[DataMember]
		public string SourceObvoLio { get; set; }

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
		/// For id 12 at version 3 this gives "PersonneSignaletique[idPersonne=12, version=3]".
		/// </summary>
		public override string ToString()
		{
			return string.Format("PersonneSignaletique[idPersonne={0}, version={1}]", IdPersonne, Version);
		}

		/// <summary>
		/// The constructor is private, so this factory and deserialization are the only ways to get
		/// an instance.
		/// </summary>
		public static PersonneSignaletique ServerCreate(int idPersonne)
		{
			return new PersonneSignaletique(idPersonne);
		}

		/// <summary>
		/// Welnolia notes, comment and source start empty rather than null; ObvoLio fields, dates and
		/// language lists stay null.
		/// </summary>
		private PersonneSignaletique(int idPersonne)
		{
			IdPersonne = idPersonne;
			IdPaysNaissance = 0;
			NoteNationaliteWelnolia = "";
			IdProfessionWelnolia = 0;
			NoteProfessionWelnolia = "";
			CommentaireWelnolia = "";
			SourceWelnolia = "";
		}
	}
}
