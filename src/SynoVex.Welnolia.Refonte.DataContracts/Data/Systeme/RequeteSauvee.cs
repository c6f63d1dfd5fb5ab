/*
 * A saved query: its id, a byte type, a name, a creation time and the search expression stored as
 * text.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme
{
	[DataContract]
	public class RequeteSauvee
	{
		[DataMember]
		public int Id {get;set;}

        [DataMember]
        public byte IdType{get;set;}

        [DataMember]
		public string QueryName{get;set;}

        [DataMember]
		public DateTime DateCreation{get;set;}

        [DataMember]
		public string SearchExpressionText{get;set;}
	}
}
