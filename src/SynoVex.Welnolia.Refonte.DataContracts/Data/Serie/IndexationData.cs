/*
 * Serializable set of indexation lists on DomainBase: Theme, Genre and Public hold int ids, while
 * Dewey holds LienDewey entries. The constructor is empty, so each list stays null until a caller
 * assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Serie
{
	[DataContract]
	public class IndexationData : DomainBase
	{
		[DataMember]
		public IList<int> Theme { get; set; } 
		[DataMember]
		public IList<int> Genre { get; set; }
		[DataMember]
		public IList<LienDewey> Dewey { get; set; }
		[DataMember]
		public IList<int> Public { get; set; }

        public IndexationData()
        {
        }
	}
}
