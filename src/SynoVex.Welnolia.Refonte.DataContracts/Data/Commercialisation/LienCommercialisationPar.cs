/*
 * Extends a commercialisation link with the entity it comes through (Par) and an
 * include-or-exclude flag.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation
{
	[DataContract]
	public class LienCommercialisationPar : LienCommercialisation
	{
		[DataMember]
		public EntiteReferenceLibelle Par { get; set; }
		[DataMember]
		public bool Inclure { get; set; }
	}
}
