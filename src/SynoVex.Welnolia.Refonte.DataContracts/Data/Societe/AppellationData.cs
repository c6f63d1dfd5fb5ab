/*
 * One appellation of an acteur juridique over a period given as start and end date strings, with a
 * filing form and its LibelleData labels.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
	[DataContract]
	public class AppellationData
	{
		[DataMember]
		public string DateDebut { get; set; }
		[DataMember]
		public string DateFin { get; set; }
		[DataMember]
		public string FormeClassement { get; set; }
		[DataMember]
		public IList<LibelleData> Libelles { get; private set; }

		public AppellationData()
		{
			Libelles = new List<LibelleData>();
		}
	}
}
