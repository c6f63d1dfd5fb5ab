/*
 * Carries an acteur juridique for data contract serialization: identity, appellations, legal
 * category and form, national identifiers, flags, comments and linked liaison, contact and
 * commercialisation data. Three nested contracts describe its national identifiers, its relations
 * to other acteurs juridiques and its linked marques. The constructor ties the object to an
 * EntiteReference built from the acteur juridique type constant and the id, and starts six list
 * members empty. Other references stay null until the caller fills them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract]
	public class ActeurJuridiqueData : CommonData, IGestionEtatStatutData
	{
		#region DataContracts
		/// <summary>
		/// A national identifier as a pair of free-text type and value strings.
		/// </summary>
		[DataContract]
		public class IdentifiantNational
		{
			[DataMember]
			public string Type { get; set; }
			[DataMember]
			public string Identifiant { get; set; }
		}

		/// <summary>
		/// Link to another acteur juridique, with a capital-link flag, an optional rate and an
		/// optional start date; the same shape serves Parents, Enfants and Relations.
		/// </summary>
		[DataContract]
		public class Relation
		{
			[DataMember]
			public IdLibelle<int> ActeurJuridique { get; set; }
			[DataMember]
			public bool Capitalistique { get; set; }
			[DataMember]
			public byte? Taux { get; set; }
			[DataMember]
			public DateTime? DateDebut { get; set; }

			/// <summary>
			/// Not a DataMember, so it is computed on each side and never transmitted; Taux 40
			/// gives "40", and a null Taux gives "non spécifié".
			/// </summary>
			public string TauxString { get { return Taux.HasValue ? Taux.ToString() : "non spécifié"; } }
		}

		/// <summary>
		/// Marque tied to the entity, with the specialities it covers as short ids and three
		/// separate lists of ISBN segment strings.
		/// </summary>
		[DataContract]
		public class MarqueLie
		{
			[DataMember]
			public IdLibelle<int> Marque { get; set; }
			[DataMember]
			public IList<short> IdSpecialiteList { get; set; }
			[DataMember]
			public bool AnnonceurLH { get; set; }

			[DataMember]
			public IList<string> SegmentsISBN { get; set; }
			[DataMember]
			public IList<string> SegmentsISBNAI { get; set; }
			[DataMember]
			public IList<string> SegmentsISBNAttribues { get; set; }
		}
		#endregion

		#region Properties
		/// <summary>
		/// Private setter: assigned by the constructor and, through DataMember, by deserialization;
		/// the constructor passes the same id to the base EntiteReference.
		/// </summary>
		[DataMember]
		public int IdActeurJuridique { get; private set; }
		[DataMember]
		public Source Source { get; set; }
		[DataMember]
		public IList<AppellationData> Appellations { get; private set; }
		[DataMember]
		public string CategorieJuridique { get; set; }
		[DataMember]
		public byte IdCategorieJuridique { get; set; }
		[DataMember]
		public string FormeJuridique { get; set; }
		/// <summary>
		/// Dates are carried as strings, so no format or range check happens here.
		/// </summary>
		[DataMember]
		public string DateDebut { get; set; }
		[DataMember]
		public string DateFin { get; set; }
		[DataMember]
		public string Nationalite { get; set; }
		[DataMember]
		public IList<IdentifiantNational> IdentifiantsNationaux { get; private set; }
		[DataMember]
		public string CnufDistributeur { get; set; }
		[DataMember]
		public Constants.Societe.TypeAnnonceurLH TypeAnnonceurLH { get; set; }
		[DataMember]
		public bool Predictible { get; set; }
		[DataMember]
		public bool RecenseWelnolia { get; set; }
		[DataMember]
		public bool PerimetreWelnolia { get; set; }
		[DataMember]
		public string Commentaire { get; set; }
		[DataMember]
		public string CommentaireEditorial { get; set; }
		[DataMember]
		public string NoBtlf { get; set; }
        [DataMember]
        public string NoBtlf_New { get; set; }
		[DataMember]
		public short IdActivitePrincipale { get; set; }
		[DataMember]
		public short IdActiviteEdition { get; set; }
		[DataMember]
		public string TypesContratAuteur { get; set; }
		[DataMember]
		public string SegmentationProduit { get; set; }
		[DataMember]
		public MoyenDeLiaisonData MoyenDeLiaisonData { get; set; }
		[DataMember]
		public LienContactData LienContactData { get; set; }
		[DataMember]
		public CommercialisationParData CommercialisationParData { get; set; }
		[DataMember]
		public CommercialisationData CommercialisationData { get; set; }
		[DataMember]
		public IdLibelle<int> DepartementCommercial { get; set; }
		[DataMember]
		public IList<IdLibelle<int>> DepartementsEditorial { get; private set; }
		/// <summary>
		/// Parents has a public setter and can be replaced, while Enfants and Relations can only be
		/// filled in place.
		/// </summary>
		[DataMember]
		public IList<Relation> Parents { get; set; }
		[DataMember]
		public IList<Relation> Enfants { get; private set; }
		[DataMember]
        public IList<Relation> Relations { get; private set; }
		[DataMember]
		public IList<MarqueLie> Marques { get; set; }
		[DataMember]
		public int? Ingres_so_irefsocie { get; set; }
		#endregion

		/// <summary>
		/// Data contract deserialization does not run this constructor, so the lists then come only
		/// from the payload. Marques and the linked data objects are not created here and stay null
		/// until assigned.
		/// </summary>
		public ActeurJuridiqueData(int idActeurJuridique)
			: base(new EntiteReference(SynoVex.Welnolia.Refonte.Constants.Global.TypeEntite.IdActeurJuridique, idActeurJuridique))
		{
			IdActeurJuridique = idActeurJuridique;
			Appellations = new List<AppellationData>();
			IdentifiantsNationaux = new List<IdentifiantNational>();
			DepartementsEditorial = new List<IdLibelle<int>>();
			Enfants = new List<Relation>();
			Relations = new List<Relation>();
			Parents = new List<Relation>();
		}
	}
}
