using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// List entry for a rejected record, registered under the Rejet reference code with the record
	/// id as its key.
	/// </summary>
	[DataContract]
	public class RejetListData : EntiteReferenceLibelle
	{
		/// <summary>
		/// The same id is passed to the base reference and to IdEnregistrement, so both always
		/// start equal.
		/// </summary>
		public RejetListData(int idEnregistrement) 
			: base(EntiteReferenceCode.Rejet, idEnregistrement)
		{
			IdEnregistrement = idEnregistrement;
        }

		/// <summary>
		/// Id de l'enregistrement
		/// </summary>
		[DataMember]
		public int IdEnregistrement { get; set; }

		/// <summary>
		/// Id du mouvement
		/// </summary>
		[DataMember]
		public int IdMouvement { get; set; }

		/// <summary>
		/// Id du FichierImport
		/// </summary>
		[DataMember]
		public int IdFichier { get; set; }

		/// <summary>
		/// Nom du fichier
		/// </summary>
		[DataMember]
		public string NomFichier { get; set; }

		/// <summary>
		/// Id du fournisseur
		/// </summary>
		[DataMember]
		public Fournisseur IdFournisseur { get; set; }

		/// <summary>
		/// Nom du fournisseur
		/// </summary>
		[DataMember]
		public string NomFournisseur { get; set; }

		/// <summary>
		/// Date d'import
		/// </summary>
		[DataMember]
		public DateTime? QuandImport { get; set; }

		/// <summary>
		/// Titre
		/// </summary>
		[DataMember]
		public string Titre { get; set; }

		/// <summary>
		/// Auteurs
		/// </summary>
		[DataMember]
		public string Auteurs { get; set; }

		/// <summary>
		/// Marque
		/// </summary>
		[DataMember]
		public string Marque { get; set; }

		/// <summary>
		/// EAN Numérique
		/// </summary>
		[DataMember]
		public string EANNumerique { get; set; }

		/// <summary>
		/// EAN Papier
		/// </summary>
		[DataMember]
		public string EANPapier { get; set; }

		/// <summary>
		/// Etat du rejet
		/// </summary>
		[DataMember]
		public byte IdEtat { get; set; }

		/// <summary>
		/// Format d'origine du fichier
		/// </summary>
		[DataMember]
		public short? IdFormatFichier { get; set; }

		/// <summary>
		/// Indique si le fichier est hors périmètre
		/// </summary>
		[DataMember]
		public bool HorsPerimetre { get; set; }

		/// <summary>
		/// Indique si le fichier contient du print on demand
		/// </summary>
		[DataMember]
		public bool PNB { get; set; }

		/// <summary>
		/// These two members lack summaries but are serialized like the others; removing DataMember
		/// would drop them from the contract.
		/// </summary>
		[DataMember] public int IdLot { get; set; }
		[DataMember] public byte IdTypeRejet { get; set; }
	}
}
