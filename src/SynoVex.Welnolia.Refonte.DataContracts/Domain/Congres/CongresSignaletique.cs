/*
 * Holds a congress's identity data as a serializable contract, pairing most attributes with a
 * Welnolia and an ObvoLio value, alongside the planned ObvoLio notice id, ARK and ISNI.
 * ServerCreate is the only public way to build one. Version and update stamps come from
 * DomainBase. After ServerCreate every list property is still null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres
{
	/// <summary>
	/// Identity details of a congress, with separate Welnolia and ObvoLio values for each attribute.
	/// </summary>
	[DataContract]
	public class CongresSignaletique : DomainBase
	{
		/// <summary>
		/// Written only by the private constructor or by deserialization.
		/// </summary>
		[DataMember]
		public int IdCongres { get; private set; }

		[DataMember]
		public byte? IdGenreCongresWelnolia { get; set; }

		[DataMember]
		public byte? IdGenreCongresObvoLio { get; set; }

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
		/// For id 7 at version 2 this gives "CongresSignaletique[idPersonne=7, version=2]".
		/// </summary>
		public override string ToString()
		{
			return string.Format("CongresSignaletique[idPersonne={0}, version={1}]", IdCongres, Version);
		}

		public static CongresSignaletique ServerCreate(int idCongres)
		{
			return new CongresSignaletique(idCongres);
		}

		/// <summary>
		/// Only the nationality note and the comment start empty. Source and address fields stay
		/// null, unlike in CollectiviteSignaletique.
		/// </summary>
		private CongresSignaletique(int idCongres)
		{
			IdCongres = idCongres;
			NoteNationaliteWelnolia = "";
			CommentaireWelnolia = "";
		}
	}
}
