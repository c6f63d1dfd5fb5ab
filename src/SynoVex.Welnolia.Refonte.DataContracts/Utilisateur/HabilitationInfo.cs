using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	/// <summary>
	/// Contrat de données d'une habilitation utilisateur
	/// </summary>
	[DataContract]
	public class HabilitationInfo
	{
		/// <summary>
		/// Id de l'habilitation
		/// </summary>
		[DataMember]
		public string IdHabilitation { get; set; }
		/// <summary>
		/// Libellé de l'habilitation
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }
	}
}
