using System;
using System.Collections.Generic;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security;
using System.Security.Principal;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Security
{
    /// <summary>
    /// Checks the user name and password a call carries against Systeme.Utilisateur, and gives the
    /// user's principal: its id, pole and the habilitations of all its profiles.
    /// </summary>
    public class UtilisateurValidator : UserNamePasswordValidator
    {
        private readonly IQueryable<Systeme_Utilisateur> m_Utilisateurs;
        private readonly IQueryable<Systeme_ProfilHabilitation> m_ProfilHabilitations;

        /// <summary>Reads the database's tables.</summary>
        public UtilisateurValidator()
        {
        }

        /// <summary>Reads the given rows instead (profile rights linked to their Systeme_Profil, itself to its users).</summary>
        public UtilisateurValidator(IEnumerable<Systeme_Utilisateur> utilisateurs, IEnumerable<Systeme_ProfilHabilitation> profilHabilitations)
        {
            m_Utilisateurs = utilisateurs.AsQueryable();
            m_ProfilHabilitations = profilHabilitations.AsQueryable();
        }

        public override void Validate(string userName, string password)
        {
            if (!Read((utilisateurs, _) => IsPassword(Find(utilisateurs, userName), password)))
            {
                throw new SecurityTokenException("Utilisateur ou mot de passe inconnu");
            }
        }

        public CustomPrincipal GetPrincipal(string userName)
        {
            return Read((utilisateurs, profilHabilitations) =>
            {
                var utilisateur = Find(utilisateurs, userName) ?? throw new SecurityException("Utilisateur inconnu : " + userName);
                int id = utilisateur.Id;
                var habilitations = profilHabilitations
                    .Where(ph => ph.Systeme_Profil.Systeme_UtilisateurProfil.Any(up => up.IdUtilisateur == id))
                    .Select(ph => ph.IdHabilitation).Distinct().ToList();
                return new CustomPrincipal(id, new GenericIdentity(utilisateur.UserName), habilitations, utilisateur.IdPole);
            });
        }

        /// <summary>
        /// Nothing in the data layer hashes or encrypts Systeme_Utilisateur.Password (the client sends
        /// it as typed and UpdateUser stores it so): compared as it is, exactly.
        /// </summary>
        public static bool IsPassword(Systeme_Utilisateur utilisateur, string password)
        {
            return utilisateur != null && password != null && string.Equals(utilisateur.Password, password, StringComparison.Ordinal);
        }

        private static Systeme_Utilisateur Find(IQueryable<Systeme_Utilisateur> utilisateurs, string userName)
        {
            return utilisateurs.SingleOrDefault(u => u.UserName == userName);
        }

        private T Read<T>(Func<IQueryable<Systeme_Utilisateur>, IQueryable<Systeme_ProfilHabilitation>, T> read)
        {
            if (m_Utilisateurs != null)
            {
                return read(m_Utilisateurs, m_ProfilHabilitations);
            }
            return ServiceBase.Run(rdc => read(rdc.Systeme_Utilisateur, rdc.Systeme_ProfilHabilitation));
        }
    }
}
