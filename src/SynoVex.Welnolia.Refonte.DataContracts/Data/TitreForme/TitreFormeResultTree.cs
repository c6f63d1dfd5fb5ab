/*
 * Holds a titre forme result indexed two ways: each titre forme with its expositions, and each
 * exposition with its titres formes. Every node carries an IsMatch flag and an Etat alongside its
 * display fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme
{
	/// <summary>
	/// IsReference applies to this root only. A node that appears under both lists is written once
	/// per occurrence and restored as separate objects.
	/// </summary>
	[DataContract(IsReference = true)]
	public class TitreFormeResultTree
	{
		[DataContract]
		public class TitreFormeNode
		{
			[DataMember]
			public int IdTitreForme { get; set; }
			[DataMember]
			public bool IsMatch { get; set; }
			[DataMember]
			public Constants.TitreForme.Categorie Categorie { get; set; }
			[DataMember]
			public IdCodeLibelle<int> CollectiviteAccueil { get; set; }
			[DataMember]
			public string Ville { get; set; }
			[DataMember]
			public string Date { get; set; }
			[DataMember]
			public IdCodeLibelle<int> Personne { get; set; }
			[DataMember]
			public Constants.Global.Etat Etat { get; set; }
		}

		[DataContract]
		public class ExpositionNode
		{
			[DataMember]
			public int IdExposition { get; set; }
			[DataMember]
			public bool IsMatch { get; set; }
			[DataMember]
			public string Titre { get; set; }
			[DataMember]
			public IList<IdCodeLibelle<int>> CollectiviteOrganisatriceList { get; set; }
			[DataMember]
			public Constants.Global.Etat Etat { get; set; }
		}

		/// <summary>
		/// Stored as lists of key/value pairs rather than dictionaries, so order is kept and
		/// duplicate keys are possible.
		/// </summary>
		[DataMember]
		public IList<KeyValuePair<TitreFormeNode, IList<ExpositionNode>>> PerTitreFormeList { get; set; }
		[DataMember]
		public IList<KeyValuePair<ExpositionNode, IList<TitreFormeNode>>> PerExpositionList { get; set; }
	}
}
