/*
 * Three serialized integer counters, each zero until set; PortefeuilleListData holds an array of
 * them.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille
{
	[DataContract]
	public class PortefeuilleCounters
	{
		[DataMember]
		public int AParaitre { get; set; }

		[DataMember]
		public int Paru { get; set; }

		[DataMember]
		public int AvecImage { get; set; }
	}
}
