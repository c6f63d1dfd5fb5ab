/*
 * Three perimeter settings: the perimeter flag, a nationality id and the personal-coordinates
 * flag.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract]
	public class PerimetreData
	{
		[DataMember]
		public bool PerimetreWelnolia { get; set; }
		[DataMember]
		public int IdNationalite { get; set; }
		[DataMember]
		public bool CoordonneesPersonnelles { get; set; }
	}
}
