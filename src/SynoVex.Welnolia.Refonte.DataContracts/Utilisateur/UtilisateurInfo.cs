using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	/// <summary>
	/// Contrat de données d'un utilisateur
	/// </summary>
	[DataContract]
	public class UtilisateurInfo : EntiteReferenceLibelle
	{
		/// <summary>
		/// The constant 9 passed to the base class is the same for every user and must not be
		/// changed on its own.
		/// </summary>
		public UtilisateurInfo(int id, string userName)
			: base(Constants.Global.TypeEntite.IdUtilisateur, id, userName)
		{
		}

		/// <summary>
		/// Nom de l'utilisateur
		/// </summary>
		[DataMember]
		public string Nom { get; set; }
		/// <summary>
		/// Prénom de l'utilisateur
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }
		/// <summary>
		/// Id du pôle de l'utilisateur
		/// </summary>
		[DataMember]
		public short? IdPole { get; set; }
		/// <summary>
		/// Email de l'utilisateur
		/// </summary>
		[DataMember]
		public string Email { get; set; }
		/// <summary>
		/// Mot de passe de l'utilisateur
		/// </summary>
		[DataMember]
		public string Password { get; set; }
		/// <summary>
		/// Id des profils de l'utilisateur
		/// </summary>
		[DataMember]
		public IList<string> Profils { get; set; }

		/// <summary>
		/// Propriété calculée utilisée en affichage générique
		/// </summary>
		public string FullName
		{
			// Uses whichever name is present: for Prenom "Anne" and Nom "Martin" it gives "Anne
			// Martin"; with no Prenom it gives Nom only. If both are empty it returns Nom, which
			// may be null.
			get
			{
				if (string.IsNullOrEmpty(Prenom))
				{
					return Nom;
				}
				if (string.IsNullOrEmpty(Nom))
				{
					return Prenom;
				}
				return string.Format("{0} {1}", Prenom, Nom);
			}
		}
	}
}
