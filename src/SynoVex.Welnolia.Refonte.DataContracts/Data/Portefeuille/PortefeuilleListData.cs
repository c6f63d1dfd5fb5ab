/*
 * Adds a counter array to a SocieteListData row. The constructor passes the existing row to the
 * base constructor and leaves Count null until assigned.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille
{
	[DataContract]
	public class PortefeuilleListData : SocieteListData
	{
		public PortefeuilleListData(SocieteListData societeListData) : base(societeListData)
		{
		}

		[DataMember]
		public PortefeuilleCounters[] Count { get; set; }
	}
}
