/*
 * Describes works for transfer. ContributionAuteurData links a contribution to an author,
 * OeuvreSummaryData is a flat summary, and OeuvreConstellation is a graph node whose master,
 * children and ranked links point to other nodes. In code, nodes are created through ServerCreate,
 * which fixes id, number and genres; the rest is filled through setters and by adding to the lists
 * that the private constructor creates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre
{
	[DataContract]
	public class ContributionAuteurData
	{
		[DataMember]
		public short IdContribution { get; set; }
		[DataMember]
		public IList<short> IdLanguesTraductionList { get; set; }
		[DataMember]
		public byte IdCategorie { get; set; } //On connait la catégorie afin de savoir si il faut rediriger vers la page de l'auteur
		[DataMember]
		public IdLibelle<int> Auteur { get; set; }
		[DataMember]
		public string FormeNominaleAuteur { get; set; }

		/// <summary>
		/// Yields an author reference only when IdCategorie is non-zero, and null otherwise; for
		/// example, IdCategorie 2 with Auteur.Id 57 gives an author reference to 57. It reads
		/// Auteur.Id, so Auteur must be set whenever the category is non-zero.
		/// </summary>
		public EntiteReference EntiteReference
		{
			get
			{
				return (IdCategorie != 0 ) ? new EntiteReference(Constants.Global.TypeEntite.IdAuteur, this.Auteur.Id) : null;
			}
		}
	}

	[DataContract]
	public class OeuvreSummaryData
	{
		[DataMember]
		public int IdOeuvre { get; private set; }
		[DataMember]
		public string Titre { get; set; }
		[DataMember]
		public int? IdOeuvreMaitre { get; set; }
		[DataMember]
		public IList<OeuvreData.ContributionAuteur> ContributionAuteurList { get; private set; }
		[DataMember]
		public byte IdCategorie { get; set; }
		[DataMember]
		public byte IdType { get; set; }

		/// <summary>
		/// IdOeuvre has a private setter, so this constructor is the only place code assigns it;
		/// the contribution list starts empty for callers to fill.
		/// </summary>
		public OeuvreSummaryData(int idOeuvre)
		{
			this.IdOeuvre = idOeuvre;
			this.ContributionAuteurList = new List<OeuvreData.ContributionAuteur>();
		}
	}

	/// <summary>
	/// IsReference keeps object identity during serialization, so a node reached through
	/// OeuvreMaitre, OeuvresEnfant and the ranked lists is written once, and cycles between nodes
	/// do not recurse endlessly.
	/// </summary>
	[DataContract(IsReference = true)]
	public class OeuvreConstellation
	{
		[DataMember]
		public int IdOeuvre { get; private set; }
		[DataMember]
		public string NoCalipse { get; private set; }
		[DataMember]
		public string TitrailleCalculee { get; set; }
		[DataMember]
		public string ISBDZone7_4 { get; set; }
		[DataMember]
		public byte IdEtat { get; set; }
		[DataMember]
		public byte IdType { get; set; }
		[DataMember]
		public byte IdCategorie { get; set; }
		[DataMember]
		public IList<short> IdGenre { get; private set; }
		[DataMember]
		public short IdMedia { get; set; }
		[DataMember]
		public string LanguesOriginales { get; set; }
		[DataMember]
		public string LanguesInitiales { get; set; }
		[DataMember]
		public IList<OeuvreData.ContributionAuteur> ContributionAuteurList { get; private set; }
		[DataMember]
		public string Date1erePublication { get; set; }
		[DataMember]
		public string DateFinPublication { get; set; }
		[DataMember]
		public OeuvreConstellation OeuvreMaitre { get; set; }
		[DataMember]
		public IList<OeuvreConstellation> OeuvresEnfant { get; set; }
		[DataMember]
		public IList<OeuvreConstellationWithRang> OeuvresComprenant { get; private set; }
		[DataMember]
		public IList<OeuvreConstellationWithRang> OeuvresComprises { get; private set; }
		[DataMember]
		public IList<OeuvreConstellationWithRang> OeuvresRegroupant { get; private set; }
		[DataMember]
		public IList<OeuvreConstellationWithRang> OeuvresRegroupees { get; private set; }

		/// <summary>
		/// Replaces the constructor's empty genre list with the caller's list as given, so the node
		/// and the caller share that list.
		/// </summary>
		public static OeuvreConstellation ServerCreate(int idOeuvre, string noCalipse, IList<short> idGenre)
		{
			return new OeuvreConstellation { IdOeuvre = idOeuvre, NoCalipse = noCalipse, IdGenre = idGenre };
		}

		/// <summary>
		/// Gives every collection an empty list so callers can add to them without null checks. The
		/// data contract serializer does not run this constructor when deserializing, so those
		/// lists then come from the payload.
		/// </summary>
		private OeuvreConstellation()
		{
			this.IdGenre = new List<short>();
			this.ContributionAuteurList = new List<OeuvreData.ContributionAuteur>();
			this.OeuvresEnfant = new List<OeuvreConstellation>();
			this.OeuvresComprenant = new List<OeuvreConstellationWithRang>();
			this.OeuvresComprises = new List<OeuvreConstellationWithRang>();
			this.OeuvresRegroupant = new List<OeuvreConstellationWithRang>();
			this.OeuvresRegroupees = new List<OeuvreConstellationWithRang>();
		}

		[DataContract]
		public class OeuvreConstellationWithRang
		{
			[DataMember]
			public OeuvreConstellation OeuvreConstellation { get; set; }
			[DataMember]
			public short Rang { get; set; }
		}
	}
}
