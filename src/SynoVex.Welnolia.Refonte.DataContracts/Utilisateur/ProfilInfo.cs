using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Utilisateur
{
	/// <summary>
	/// Contrat de données d'un profil utilisateur
	/// </summary>
	[DataContract]
	public class ProfilInfo
    {
        /// <summary>
        /// The set is created here because the property has a private setter; callers fill it and
        /// cannot replace it. Duplicate ids are dropped.
        /// </summary>
        public ProfilInfo()
        {
            IdHabilitations = new HashSet<string>();
        }
        /// <summary>
        /// Identifiant du profil
        /// </summary>
        [DataMember]
        public string IdProfil { get; set; }

        /// <summary>
        /// Libellé du profil
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Collection des habilitations du profil
        /// </summary>
        [DataMember]
        public ICollection<string> IdHabilitations { get; private set; }
    }
}
