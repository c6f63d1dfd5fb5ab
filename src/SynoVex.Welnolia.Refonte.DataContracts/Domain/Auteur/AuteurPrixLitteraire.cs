/*
 * Gives an author's literary prize the members of PrixLitteraireObtenu, adding none of its own.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    [DataContract]
    public class AuteurPrixLitteraire : PrixLitteraireObtenu
    {
        /////////////////////////////////////////////////////////////////////////////
        // New and Destroy

        public AuteurPrixLitteraire()
        {
        }

        //.............................................................................
        // Server
        public static AuteurPrixLitteraire ServerCreate(int id)
        {
            return new AuteurPrixLitteraire(id);
        }

        /// <summary>
        /// ServerCreate's path: the id goes straight to the PrixLitteraireObtenu constructor, which
        /// decides how it is stored.
        /// </summary>
        private AuteurPrixLitteraire(int id) : base(id)
        {
        }
    }
}
