/*
 * Builds an UtilisateurValidator over two in-memory users, three profiles and four profile rights,
 * for the login and habilitation tests.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.AppLayer.Security;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>Rows of Systeme.Utilisateur and its profiles, linked as the database links them, read by the real validator.</summary>
    public static class Users
    {
        public static UtilisateurValidator Validator()
        {
            var red = new Systeme_Profil { Id = "RED" };
            var cre = new Systeme_Profil { Id = "CRE" };
            var admin = new Systeme_Profil { Id = "SYNOVEX" };
            // Id 7, the password and pole 3 are the values SecurityTests logs in with and expects
            // back; a password differing only in case is refused there.
            var jdupont = new Systeme_Utilisateur { Id = 7, UserName = "jdupont", Password = "Secret", IdPole = 3 };
            var autre = new Systeme_Utilisateur { Id = 8, UserName = "amartin", Password = "autre" };
            // These link objects are not stored anywhere. The validator receives only users and
            // rights, so the profiles it finds for user 7 are reached through the user side of
            // these links. Without them, the expected habilitations would be lost.
            new Systeme_UtilisateurProfil { Systeme_Utilisateur = jdupont, Systeme_Profil = red };
            new Systeme_UtilisateurProfil { Systeme_Utilisateur = jdupont, Systeme_Profil = cre };
            new Systeme_UtilisateurProfil { Systeme_Utilisateur = autre, Systeme_Profil = admin };
            var rights = new List<Systeme_ProfilHabilitation>
            {
                new Systeme_ProfilHabilitation { Systeme_Profil = red, IdHabilitation = "Enregistrement.Lecture" },
                new Systeme_ProfilHabilitation { Systeme_Profil = cre, IdHabilitation = "Enregistrement.Lecture" },
                new Systeme_ProfilHabilitation { Systeme_Profil = cre, IdHabilitation = "Lot.Nommage" },
                new Systeme_ProfilHabilitation { Systeme_Profil = admin, IdHabilitation = "AccesSysteme" },
            };
            return new UtilisateurValidator(new[] { jdupont, autre }, rights);
        }
    }
}
