/*
 * Import report for one delivered file: its id and name, supplier, sheet counts by outcome,
 * delivery and import times, and the linked lot, external and record ids.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoSocieteData
	{
		[DataMember]
		public int IdFichier { get; set; }

		[DataMember]
		public string NomFichier { get; set; }

		[DataMember]
		public Fournisseur IdFournisseur { get; set; }

		[DataMember]
		public string NomFournisseur { get; set; }

		[DataMember]
		public int NbFiches { get; set; }

		[DataMember]
		public int NbFichesCreations { get; set; }

		[DataMember]
		public int NbFichesMaj { get; set; }

		[DataMember]
		public int NbFichesRejet { get; set; }

		[DataMember]
		public int NbFichesSuppressionsTrouvees { get; set; }

		[DataMember]
		public int NbFichesSuppressionsNonTrouvees { get; set; }

		[DataMember]
		public DateTime? QuandLivraison { get; set; }

		[DataMember]
		public DateTime? QuandImport { get; set; }

		[DataMember]
		public DateTime? QuandFinImport { get; set; }

		/// <summary>
		/// IdsLot is an IList and IdsEnregistrements a List, while IdsExterne is a single string.
		/// </summary>
		[DataMember]
		public IList<int> IdsLot { get; set; }

		[DataMember]
		public string IdsExterne { get; set; }

		[DataMember]
		public List<int> IdsEnregistrements { get; set; }

		/// <summary>
		/// Only IdFichier is set. The counts stay 0 and the lists and strings stay null until
		/// filled, and deserialization does not run this constructor.
		/// </summary>
		public FluxAutoSocieteData(int idFichier)
		{
			IdFichier = idFichier;
		}
	}
}
