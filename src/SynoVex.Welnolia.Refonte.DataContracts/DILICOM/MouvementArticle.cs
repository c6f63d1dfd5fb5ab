/*
 * Describes one imported movement line: its import file id and line number, EAN13 and distributor
 * keys, the Article it carries and the list of Tarif entries for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DILICOM
{
	[DataContract]
	public class MouvementArticle
	{
		/// <summary>
		/// Starts Tarifs empty so callers can add prices without a null check.
		/// DataContractSerializer skips constructors, so a deserialized instance gets Tarifs only
		/// from the payload.
		/// </summary>
		public MouvementArticle()
		{
			Tarifs = new List<Tarif>();
		}
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public int IdFichierImport { get; set; }

		[DataMember]
		public string Mouvement { get; set; }
		[DataMember]
		public string EAN13 { get; set; }
		[DataMember]
		public string GencodDistributeur { get; set; }
		[DataMember]
		public DateTime DateCreation { get; set; }

		[DataMember]
		public int Ligne { get; set; }

		[DataMember]
		public Article Article { get; set; }

		[DataMember]
		public List<Tarif> Tarifs { get; set; }

		[DataMember]
		public byte IdCompletion { get; set; }

		[DataMember]
		public int? IdEan { get; set; }

		[DataMember]
		public int? IdDistributeur { get; set; }
	}
}
