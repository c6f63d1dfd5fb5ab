/*
 * Carries a start time with WorkingSet and TotalMemory figures stored as longs; this type fixes no
 * units.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	[DataContract]
	public class Usage
	{
		[DataMember]
		public DateTime StartTime { get; set; }
		[DataMember]
		public long WorkingSet { get; set; }
		[DataMember]
		public long TotalMemory { get; set; }
	}
}
