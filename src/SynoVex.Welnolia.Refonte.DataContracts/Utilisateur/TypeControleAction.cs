/*
 * Settable id and label for a control-action type, with no logic.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	[DataContract]
	public class TypeControleAction
	{
		[DataMember]
		public int Id { get; set; }
		[DataMember]
		public string Libelle { get; set; }
	}
}
