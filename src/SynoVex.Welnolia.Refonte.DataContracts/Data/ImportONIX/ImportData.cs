using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// Import file summary without a reference base; the rejection counters use CountedId rather
	/// than plain int, so they can be null when never assigned.
	/// </summary>
	[DataContract]
	public class ImportData
	{
		/// <summary>
		/// Id du fichier import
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
		/// Nombre d'EAN
		/// </summary>
		[DataMember]
		public int NbEAN { get; set; }

		/// <summary>
		/// Nombre d'EAN marqué nouveau
		/// </summary>
		[DataMember]
		public CountedId<int> NbEANNouveau { get; set; }

		/// <summary>
		/// Nombre d'EAN marqué existant
		/// </summary>
		[DataMember]
		public CountedId<int> NbEANExistant { get; set; }

		/// <summary>
		/// Nombre d'EAN rejetés marqués nouveaux
		/// </summary>
		[DataMember]
		public CountedId<int> NbEANNouveauRejet { get; set; }

		/// <summary>
		/// Nombre d'EAN rejetés marqués existants
		/// </summary>
		[DataMember]
		public CountedId<int> NbEANExistantRejet { get; set; }

		/// <summary>
		/// Nombre d'EAN en attente de traitement
		/// </summary>
		[DataMember]
		public int NbEANEnAttente { get; set; }

		/// <summary>
		/// Nombre de non visibles
		/// </summary>
		[DataMember]
		public int NbNonVisible { get; set; }

		/// <summary>
		/// Nombre de feuilletages téléchargés
		/// </summary>
		[DataMember]
		public int NbFeuilletageTéléchargé { get; set; }

		/// <summary>
		/// Nombre de feuilletages mis à jour
		/// </summary>
		[DataMember]
		public int NbFeuilletageMAJ { get; set; }

		/// <summary>
		/// Nombre de feuilletages supprimés
		/// </summary>
		[DataMember]
		public int NbFeuilletageSupprimé { get; set; }

		/// <summary>
		/// Date de livraison du fichier
		/// </summary>
		[DataMember]
		public DateTime? QuandLivraison { get; set; }

		/// <summary>
		/// Date d'import du fichier
		/// </summary>
		[DataMember]
		public DateTime? QuandImport { get; set; }

		/// <summary>
		/// Date de fin d'import du fichier
		/// </summary>
		[DataMember]
		public DateTime? QuandFinImport { get; set; }

		/// <summary>
		/// Only IdFichier is set; every counter stays zero and every CountedId and date stays null
		/// until filled.
		/// </summary>
		public ImportData(int idFichier) { IdFichier = idFichier; }
	}
}
