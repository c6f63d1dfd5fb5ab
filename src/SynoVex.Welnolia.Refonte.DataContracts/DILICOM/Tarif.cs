/*
 * One price entry of an article movement: application date, availability, price type, a TTC price,
 * up to three HT/TVA pairs, and ordering, return and print flags.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DILICOM
{
	[DataContract]
	public class Tarif
	{

		[DataMember]
		public bool EnAttente { get; set; }

		[DataMember]
		public DateTime DateApplication { get; set; }

		[DataMember]
		public string Disponibilite { get; set; }

		[DataMember]
		public string TypePrix { get; set; }

		[DataMember]
		public decimal PrixTTC { get; set; }

		/// <summary>
		/// Scolaire is nullable, so it can be true, false or unknown.
		/// </summary>
		[DataMember]
		public bool? Scolaire { get; set; }

		/// <summary>
		/// The first HT/TVA pair is always present as a decimal. Pairs 2 and 3 are nullable and
		/// stay null when unused.
		/// </summary>
		[DataMember]
		public decimal PrixHT1 { get; set; }

		[DataMember]
		public decimal TVA1 { get; set; }

		[DataMember]
		public decimal? PrixHT2 { get; set; }

		[DataMember]
		public decimal? TVA2 { get; set; }

		[DataMember]
		public decimal? PrixHT3 { get; set; }

		[DataMember]
		public decimal? TVA3 { get; set; }

		[DataMember]
		public string Retour { get; set; }

		[DataMember]
		public bool Commandable { get; set; }

		[DataMember]
		public bool Applique { get; set; }

		[DataMember]
		public string Public { get; set; }

		[DataMember]
		public bool ImpressionDemande { get; set; }

		[DataMember]
		public string MotifSuppression { get; set; }

	}
}
