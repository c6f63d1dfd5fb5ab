/*
 * Carries an exposition: its title details, its organising collectivités and the titres formes
 * shown. Each titre forme has its own dates, catalogue flag and records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme
{
	[DataContract]
	public class ExpositionData : CommonData, IGestionEtatData
	{
		[DataContract]
		public class LocalTitreFormeData
		{
			[DataMember]
			public string DateDebut { get; set; }
			[DataMember]
			public string DateFin { get; set; }
			[DataMember]
			public bool CatalogueExposition { get; set; }
			[DataMember]
			public IdLibelle<int> TitreForme { get; set; }
			[DataMember]
			public IList<IdLibelle<int>> EnregistrementList { get; set; }
		}

		[DataMember]
		public TitreDetails Titre { get; set; }

		[DataMember]
		public IList<IdLibelle<int>> CollectiviteOrganisatriceList { get; set; }

		[DataMember]
		public IList<LocalTitreFormeData> TitreFormeList { get; set; }

		/// <summary>
		/// The base reference comes from EntiteReference.NewForExposition. The lists are not
		/// created here and stay null until assigned.
		/// </summary>
		public ExpositionData(int idExposition)
			: base(EntiteReference.NewForExposition(idExposition))
		{
		}
	}
}
