/*
 * Data contract for a Marque record, extending CommonData with an entity reference of type
 * IdMarque and implementing IGestionEtatStatutData. It bundles the owner actor and the editorial
 * department as IdLibelle pairs, flags, product and speciality id lists, ISBN segment lists, and
 * contact, liaison and commercialisation data. The constructor creates only Appellations.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract]
	public class MarqueData : CommonData, IGestionEtatStatutData
	{
		[DataMember]
		public int IdMarque { get; private set; }
		[DataMember]
		public IList<AppellationData> Appellations { get; private set; }
		[DataMember]
		public IdLibelle<int> ActeurJuridiqueProprietaire { get; set; }
		[DataMember]
		public byte IdCategorieJuridiqueActeurJuridiqueProprietaire { get; set; }
		[DataMember]
		public IdLibelle<int> DepartementEditorial { get; set; }
		[DataMember]
		public string Commentaire { get; set; }
		[DataMember]
		public string CommentaireEditorial { get; set; }
		[DataMember]
		public string NoBtlf { get; set; }
        /// <summary>
        /// Kept beside NoBtlf as a separate string; nothing here copies one into the other.
        /// </summary>
        [DataMember]
        public string NoBtlf_New { get; set; }
        [DataMember]
		public bool AnnonceurLH { get; set; }
		[DataMember]
		public bool Predictible { get; set; }
		[DataMember]
		public bool RecenseWelnolia { get; set; }
		[DataMember]
		public bool PerimetreWelnolia { get; set; }
		[DataMember]
		public IList<short> IdProduitList { get; set; }
		[DataMember]
		public IList<short> IdSpecialiteList { get; set; }
		[DataMember]
		public string LieuDePublication { get; set; }
		[DataMember]
		public string CnufEditeur { get; set; }
		/// <summary>
		/// The three ISBN segment lists are not initialized and stay null until assigned.
		/// </summary>
		[DataMember]
		public IList<string> SegmentsISBN { get; set; }
		[DataMember]
		public IList<string> SegmentsISBNAI { get; set; }
		[DataMember]
		public IList<string> SegmentsISBNAttribues { get; set; }
		[DataMember]
		public MoyenDeLiaisonData MoyenDeLiaisonData { get; set; }
		/// <summary>
		/// The identifier contains an accented letter and DataMember sets no Name, so the accented
		/// name is also the serialized member name.
		/// </summary>
		[DataMember]
		public bool CoordonnéesPersonnelles { get; set; }
		[DataMember]
		public LienContactData LienContactData { get; set; }
		[DataMember]
		public CommercialisationParData CommercialisationParData { get; set; }
		[DataMember]
		public int? Ingres_so_irefsocie { get; set; }
		[DataMember]
        public int? IdUtilisateurSuiviPar { get; set; }
		/// <summary>
		/// A separate string carried with IdUtilisateurSuiviPar; nothing in this class keeps the
		/// two consistent.
		/// </summary>
		[DataMember]
		public string IdUtilisateurSuiviParLibelle { get; set; }


		public MarqueData(int idMarque)
			: base(new EntiteReference(Constants.Global.TypeEntite.IdMarque, idMarque))
		{
			IdMarque = idMarque;
			Appellations = new List<AppellationData>();
		}
	}
}
