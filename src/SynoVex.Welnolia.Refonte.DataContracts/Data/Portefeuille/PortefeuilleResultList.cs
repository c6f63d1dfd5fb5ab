/*
 * Serialized result pairing YearMonth bins with a ResultList of PortefeuilleListData rows; only
 * the ResultList is created by the constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille
{
	[DataContract]
	public class PortefeuilleResultList
	{
		[DataMember]
		public YearMonth[] BinDates { get; set; }

		[DataMember]
		public ResultList<PortefeuilleListData> List { get; set; }

		public PortefeuilleResultList()
		{
			this.List = new ResultList<PortefeuilleListData>();
		}
	}
}
