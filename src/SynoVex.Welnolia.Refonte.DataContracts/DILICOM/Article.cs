/*
 * Holds one DILICOM article record as a data contract: descriptive labels, publisher and
 * collection references, physical measures, ordering flags and server timestamps, each exposed as
 * a DataMember property with no logic of its own. Nullable members can report an absent value.
 * Non-nullable ones such as DateParution, Theme and the two bool flags fall back to their default
 * value when never set.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DILICOM
{
	[DataContract]
	public class Article
	{

		[DataMember]
		public DateTime DateParution { get; set; }

		[DataMember]
		public string TypeProduit { get; set; }

		[DataMember]
		public DateTime? DateFinCommercialisation { get; set; }

		[DataMember]
		public string LibelleStandard { get; set; }

		[DataMember]
		public string LibelleCaisse { get; set; }

		[DataMember]
		public string PresentationMagasin { get; set; }

		/// <summary>
		/// Null here means no measure was supplied; this type fixes no unit for Epaisseur, Largeur,
		/// Hauteur or Poids.
		/// </summary>
		[DataMember]
		public int? Epaisseur { get; set; }

		[DataMember]
		public int? Largeur { get; set; }

		[DataMember]
		public int? Hauteur { get; set; }

		[DataMember]
		public int? Poids { get; set; }

		[DataMember]
		public string LibelleEtendu { get; set; }

		[DataMember]
		public string Editeur { get; set; }

		[DataMember]
		public string Collection { get; set; }

		[DataMember]
		public string Auteur { get; set; }

		[DataMember]
		public string PresentationEditeur { get; set; }

		[DataMember]
		public string IsbnArticle { get; set; }

		[DataMember]
		public string ReferenceFournisseur { get; set; }

		[DataMember]
		public string MnemoniqueCollection { get; set; }

		[DataMember]
		public int? NumeroCollection { get; set; }

		/// <summary>
		/// Theme is not nullable, so an article without a theme reads as 0.
		/// </summary>
		[DataMember]
		public int Theme { get; set; }

		[DataMember]
		public string IsbnEditeur { get; set; }

		[DataMember]
		public string ProduitLie { get; set; }

		[DataMember]
		public string EAN13ProduitLie { get; set; }

		[DataMember]
		public bool CommandableParUnite { get; set; }

		[DataMember]
		public bool VenteEnColisMixte { get; set; }

		[DataMember]
		public string Symbolisation { get; set; }

		[DataMember]
		public string Diffusion { get; set; }

		[DataMember]
		public int? NombreDeReferences { get; set; }

		[DataMember]
		public DateTime? DateCreationServeur { get; set; }

		[DataMember]
		public DateTime? DateDerniereModificationServeur { get; set; }

	}
}
