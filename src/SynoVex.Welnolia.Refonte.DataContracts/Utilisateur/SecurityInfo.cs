using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	/// <summary>
	/// Contrat de données des informations liées à la sécurité de l'utilisateur
	/// </summary>
	[DataContract]
	public class SecurityInfo
	{
		/// <summary>
		/// The habilitations are copied into a new HashSet, so duplicates are removed and later
		/// changes to the source do not show here; a null sequence throws.
		/// </summary>
		public SecurityInfo(int id, string name, IEnumerable<string> habilitations, short? idPole)
		{
			Id = id;
			Name = name;
			Habilitations = new HashSet<string>(habilitations);
			IdPole = idPole;
		}

		/// <summary>
		/// Id Welnolia de l'utilisateur
		/// </summary>
		[DataMember]
		public int Id { get; private set; }
		/// <summary>
		/// Nom de l'utilisateur mais normalement c'est le login
		/// </summary>
		[DataMember]
		public string Name { get; private set; }

		/// <summary>
		/// Collection des habilitations de l'utilisateur
		/// </summary>
		[DataMember]
		public ICollection<string> Habilitations { get; private set; }

		/// <summary>
		/// Id du pôle de l'utilisateur
		/// </summary>
		[DataMember]
		public short? IdPole { get; private set; }
	}
}
