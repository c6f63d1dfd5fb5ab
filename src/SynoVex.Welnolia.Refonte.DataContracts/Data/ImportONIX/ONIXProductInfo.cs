using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// Classe contenant les informations d'un enregistrement produit lu dans un fichier ONIX
	/// </summary>
	[DataContract]
	public class ONIXProductInfo
	{
		/// <summary>
		/// EAN numérique (ou numéro de réference si pas d'EAN)
		/// </summary>
		[DataMember]
		public string EANNumerique { get; set; }

		/// <summary>
		/// EAN papier (numero de référence si pas d'EAN physique)
		/// </summary>
		[DataMember]
		public string EANPapier { get; set; }

		/// <summary>
		/// EAN Grand public
		/// </summary>
		[DataMember]
		public string EANGrandPublic { get; set; }

		/// <summary>
		/// Reference
		/// </summary>
		[DataMember]
		public string Reference { get; set; }

		/// <summary>
		/// Code de la marque
		/// </summary>
		[DataMember]
		public string Marque { get; set; }

		/// <summary>
		/// Id de la catégorie
		/// </summary>
		[DataMember]
		public short? IdCategorie { get; set; }

		/// <summary>
		/// Id du format de fichier
		/// </summary>
		[DataMember]
		public short? IdFormatFichier { get; set; }
		
		/// <summary>
		/// Indique que l'enregistrement est marqué comme non visible
		/// </summary>
		[DataMember]
		public bool NonVisible { get; set; }

		/// <summary>
		/// Indique que l'enregistrement contient du print on demand
		/// </summary>
		[DataMember]
		public bool PNB { get; set; }

		/// <summary>
		/// Type de notification d'un enregistrement (NonTraitable pour les rejets)
		/// </summary>
		[DataMember]
		public byte NotificationType { get; set; }

		/// <summary>
		/// Indique si le compare passé a les mêmes propriétés
		/// </summary>
		public bool IsEqual(ONIXProductInfo compare)
		{
			// Compares every serialized field; string comparisons are ordinal and case-sensitive,
			// and nullable shorts match only when both are null or both hold the same value.
			// Throws NullReferenceException if compare is null. A field added to the class must be
			// added here too, or products differing only in that field will count as equal.
			return EANNumerique == compare.EANNumerique
				&& EANPapier == compare.EANPapier
				&& EANGrandPublic == compare.EANGrandPublic
				&& Reference == compare.Reference
				&& Marque == compare.Marque
				&& IdCategorie == compare.IdCategorie
				&& IdFormatFichier == compare.IdFormatFichier
				&& NonVisible == compare.NonVisible
				&& PNB == compare.PNB
				&& NotificationType == compare.NotificationType;
		}
	}

	/// <summary>
	/// Contributor of a product, either a person or a collective body.
	/// </summary>
	[DataContract]
	public class Auteur
	{
		/// <summary>
		/// Code du rôle de l'auteur (ex: A01)
		/// </summary>
		[DataMember]
		public string CodeContribution { get; set; }

		/// <summary>
		/// Nom de l'auteur (si personne, si collectivité, voir plus bas)
		/// </summary>
		[DataMember]
		public string NomPersonne { get; set; }

		/// <summary>
		/// Nom de la collectivité
		/// </summary>
		[DataMember]
		public string NomCollectivite { get; set; }
	}

	/// <summary>
	/// Title, subtitle and contributors of a product, with helpers producing the display strings.
	/// </summary>
	[DataContract]
	public class TitreAuteurs
	{
		/// <summary>
		/// Titre du produit
		/// </summary>
		[DataMember]
		public string Titre { get; set; }

		/// <summary>
		/// Sous titre du produit
		/// </summary>
		[DataMember]
		public string SousTitre { get; set; }

		/// <summary>
		/// Liste d'auteurs du produit
		/// </summary>
		[DataMember]
		public List<Auteur> Auteurs { get; set; }
		
		/// <summary>
		/// Renvoie le titre complet (titre + sous titre)
		/// </summary>
		public string GetTitre()
		{
			// An empty or null subtitle yields the bare title; otherwise, for example, "Dune" and
			// "Tome 1" give "Dune : Tome 1". A null title with a subtitle gives " : Tome 1".
			return string.IsNullOrEmpty(SousTitre) ? Titre : Titre + " : " + SousTitre;
		}

		/// <summary>
		/// Renvoie les noms des auteurs séparés par des "; "
		/// </summary>
		public string GetAuteurs()
		{
			// Only person names are joined, so a collective contributor appears as an empty entry;
			// for example, two persons "A" and "B" give "A; B". Throws if Auteurs is null; an
			// empty list gives an empty string.
			return string.Join("; ", Auteurs.Select(a => a.NomPersonne));
		}
	}
}
