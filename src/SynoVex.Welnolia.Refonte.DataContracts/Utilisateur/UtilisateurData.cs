/*
 * User reference entry: an IdCodeLibelle<int> plus a user type id and an optional pole id, both
 * set only by the constructor and serialized as data members.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	[DataContract]
	public class UtilisateurData : IdCodeLibelle<int>
	{
		public UtilisateurData(int id, string code, string libelle, byte idTypeUtilisateur, short? idPole)
			: base(id, code, libelle)
		{
			IdTypeUtilisateur = idTypeUtilisateur;
			IdPole = idPole;
		}

		[DataMember]
		public byte IdTypeUtilisateur { get; private set; }
		[DataMember]
		public short? IdPole { get; private set; }
	}
}
