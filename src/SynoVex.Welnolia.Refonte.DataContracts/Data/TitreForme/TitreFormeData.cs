/*
 * Carries a titre forme: category, host collectivité, city, date string, person, the expositions
 * it appears in and its own records. LocalExpositionData holds the same fields as
 * ExpositionData.LocalTitreFormeData, seen from the titre forme side.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme
{
	[DataContract]
	public class TitreFormeData : CommonData, IGestionEtatData
	{
		[DataContract]
		public class LocalExpositionData
		{
			[DataMember]
			public string DateDebut { get; set; }
			[DataMember]
			public string DateFin { get; set; }
			[DataMember]
			public bool CatalogueExposition { get; set; }
			[DataMember]
			public IdLibelle<int> Exposition { get; set; }
			[DataMember]
			public IList<IdLibelle<int>> EnregistrementList { get; set; }
		}

		[DataMember]
		public Constants.TitreForme.Categorie Categorie { get; set; }
		[DataMember]
		public IdLibelle<int> CollectiviteAccueil { get; set; }
		[DataMember]
		public string Ville { get; set; }
		[DataMember]
		public string Date { get; set; }
		[DataMember]
		public IdLibelle<int> Personne { get; set; }
		[DataMember]
		public IList<LocalExpositionData> ExpositionList { get; set; }
		[DataMember]
		public IList<IdLibelle<int>> EnregistrementList { get; set; }
		
		/// <summary>
		/// The base reference comes from EntiteReference.NewForTitreForme. The lists are not
		/// created here and stay null until assigned.
		/// </summary>
		public TitreFormeData(int idTitreForme) : base(EntiteReference.NewForTitreForme(idTitreForme))
		{
		}
	}
}
