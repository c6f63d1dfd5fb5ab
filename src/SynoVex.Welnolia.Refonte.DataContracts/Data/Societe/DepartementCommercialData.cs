/*
 * Carries a département commercial: the acteur juridique it belongs to, its start date, flags,
 * comments, activity and linked liaison, contact and commercialisation data. Its fields mirror
 * part of ActeurJuridiqueData, without the list members.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract]
	public class DepartementCommercialData : CommonData
	{
		[DataMember]
		public int IdDepartementCommercial { get; private set; }
		/// <summary>
		/// The owning acteur juridique as an IdLibelle, not a full ActeurJuridiqueData.
		/// </summary>
		[DataMember]
		public IdLibelle<int> ActeurJuridique { get; set; }
		[DataMember]
		public string DateDebut { get; set; }
		[DataMember]
		public string CnufDistributeur { get; set; }
		[DataMember]
		public bool Predictible { get; set; }
		[DataMember]
		public string Commentaire { get; set; }
		[DataMember]
		public string CommentaireEditorial { get; set; }
		[DataMember]
		public string NoBtlf { get; set; }
        [DataMember]
        public string NoBtlf_New { get; set; }
        [DataMember]
        public ActivitéDépartementCommercial ActivitéDépartementCommercial { get; set; }
		[DataMember]
		public MoyenDeLiaisonData MoyenDeLiaisonData { get; set; }
		[DataMember]
		public LienContactData LienContactData { get; set; }

		[DataMember]
		public CommercialisationData CommercialisationData { get; set; }

        [DataMember]
        public int? Ingres_so_irefsocie { get; set; }

		/// <summary>
		/// The base receives an EntiteReference built from the département commercial type constant
		/// and the same id. No other member is set, so references stay null and flags stay false
		/// until the caller sets them. Deserialization skips this constructor.
		/// </summary>
		public DepartementCommercialData(int idDepartementCommercial)
			: base(new EntiteReference(SynoVex.Welnolia.Refonte.Constants.Global.TypeEntite.IdDepartementCommercial, idDepartementCommercial))
		{
			IdDepartementCommercial = idDepartementCommercial;
		}
	}
}
