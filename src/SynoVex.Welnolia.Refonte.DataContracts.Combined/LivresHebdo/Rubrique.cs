/*
 * Serializable data contract for a rubrique: its subject, a type byte, the saved search queries
 * attached to it and three dossier counts. The nested Query type pairs an optional id with
 * EnregistrementQuery parameters.
 */
using System;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo
{
	[DataContract]
	public class Rubrique
	{
		/// <summary>
		/// Nullable, so a rubrique can be sent without an id.
		/// </summary>
		[DataMember]
		public Int32? IdRubrique { get; set; }

		[DataMember]
		public string Sujet { get; set; }

		[DataMember]
		public Byte IdTypeRubrique { get; set; }

		[DataMember]
		public Query[] Queries { get; set; }

		[DataMember]
		public int DossierEnCoursCount { get; set; }

		[DataMember]
		public int DossierFigéCount { get; set; }

		[DataMember]
		public int DossierCloturéCount { get; set; }

		/// <summary>
		/// Nested contract; each entry holds its own nullable id next to its search parameters.
		/// </summary>
		[DataContract]
		public class Query
		{
			[DataMember]
			public Int32? Id { get; set; }

			[DataMember]
			public EnregistrementQuery.QueryParameters QueryParameters { get; set; }
		}
	}
}
