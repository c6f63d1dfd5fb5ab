/*
 * Serves the caller's own security and account data, reads and writes user accounts with their
 * profile links, and logs client usage samples. The caller's id comes from
 * CustomPrincipal.Current, and each database access runs inside Run with a data context.
 * CreateUser and UpdateUser both demand Ecriture and then share Update, which copies the editable
 * fields and reconciles profile rows through ProfilsToSave. Because of that step, SYNOVEX can only
 * be granted or removed by a caller holding AccesSysteme.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>The logged-in user, the user accounts (Systeme.Utilisateur and their profiles), usage reports.</summary>
    public class UtilisateurService : ServiceBase, IUtilisateurService
    {
        /// <summary>
        /// The profile code that only a caller with AccesSysteme may add or remove; ProfilsToSave
        /// enforces this.
        /// </summary>
        private const string ProfilSynoVex = "SYNOVEX";

        /// <summary>The caller's id, name, habilitations and pole, as its principal holds them.</summary>
        public SecurityInfo GetCurrentUserSecurityInfo()
        {
            CustomPrincipal principal = CustomPrincipal.Current;
            // Built from the principal alone, with no database access.
            return new SecurityInfo(principal.Id, principal.Identity.Name, principal.Roles, principal.IdPole);
        }

        public UtilisateurInfo GetCurrentUserInfo(bool withProfils)
        {
            int id = CustomPrincipal.Current.Id;
            // Single throws if the caller has no row. When withProfils is false, Profils is null
            // rather than empty.
            return Run(rdc => ToInfo(rdc.Systeme_Utilisateur.Single(u => u.Id == id),
                withProfils ? rdc.Systeme_UtilisateurProfil.Where(up => up.IdUtilisateur == id).Select(up => up.IdProfil).ToList() : null));
        }

        public UtilisateurInfo GetUtilisateurInfo(int idUtilisateur)
        {
            // Profiles are never loaded here, so Profils is null. Single throws for an unknown id.
            return Run(rdc => ToInfo(rdc.Systeme_Utilisateur.Single(u => u.Id == idUtilisateur), null));
        }

        /// <summary>The users of a type by user name, from the from-th, count of them (-1: all), with their profiles.</summary>
        public ICollection<UtilisateurInfo> GetUtilisateurInfos(int from, int count, byte idType)
        {
            return Run(rdc =>
            {
                // Ordering before Skip keeps pages consistent. from is the number of rows skipped:
                // from 20 and count 10 give the 21st to 30th users.
                var query = rdc.Systeme_Utilisateur.Where(u => u.IdTypeUtilisateur == idType).OrderBy(u => u.UserName).Skip(from);
                if (count >= 0)
                {
                    query = query.Take(count);
                }
                // Loads every user's profile links in one query, not just this page's. A user with
                // no profiles gets an empty list from the lookup, not null.
                var profils = rdc.Systeme_UtilisateurProfil.ToLookup(up => up.IdUtilisateur, up => up.IdProfil);
                return (ICollection<UtilisateurInfo>)query.AsEnumerable().Select(u => ToInfo(u, profils[u.Id].ToList())).ToList();
            });
        }

        /// <summary>A new physical-person user (the only kind the users panel lists).</summary>
        public void CreateUser(UtilisateurInfo utilisateur)
        {
            CustomPrincipal.DemandRole(Habilitation.Ecriture);
            Run(rdc =>
            {
                // A new user's profile collection is empty, so Update keeps SYNOVEX only when a
                // caller with AccesSysteme asks for it.
                var dbUtilisateur = new Systeme_Utilisateur { IdTypeUtilisateur = TypeUtilisateur.PersonnePhysique };
                rdc.Systeme_Utilisateur.InsertOnSubmit(dbUtilisateur);
                Update(dbUtilisateur, utilisateur, rdc);
                rdc.SubmitChanges("Utilisateur.CreateUser");
            });
        }

        public void UpdateUser(UtilisateurInfo utilisateur)
        {
            CustomPrincipal.DemandRole(Habilitation.Ecriture);
            // The id comes from the contract's EntiteReference; Single below throws if no user has
            // it.
            int id = utilisateur.EntiteReference.Id;
            Run(rdc =>
            {
                Update(rdc.Systeme_Utilisateur.Single(u => u.Id == id), utilisateur, rdc);
                rdc.SubmitChanges("Utilisateur.UpdateUser");
            });
        }

        /// <summary>One usage sample of the caller's client; not a catalogue change, so saved without history.</summary>
        public void ReportUsage(Usage usage)
        {
            int id = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                // LogTime comes from rdc.Now, while StartTime is taken as the client sent it.
                rdc.Systeme_UtilisateurUsage.InsertOnSubmit(new Systeme_UtilisateurUsage
                {
                    IdUtilisateur = id,
                    StartTime = usage.StartTime,
                    LogTime = rdc.Now,
                    TotalMemory = usage.TotalMemory,
                    WorkingSet = usage.WorkingSet
                });
                rdc.SubmitChangesWithoutHistory();
            });
        }

        /// <summary>
        /// The profiles to save: those asked for, each once. SYNOVEX stays as it is unless the caller has
        /// AccesSysteme: the client neither shows nor sends it to anyone else.
        /// </summary>
        public static IList<string> ProfilsToSave(IEnumerable<string> asked, IEnumerable<string> current, bool callerHasAccesSysteme)
        {
            // A null asked list counts as none. Example without AccesSysteme: asked {A, A,
            // SYNOVEX} and current {SYNOVEX} give {A, SYNOVEX}, while current {} gives {A}. With
            // AccesSysteme, the asked list is only deduplicated.
            var profils = (asked ?? Enumerable.Empty<string>()).Where(p => callerHasAccesSysteme || p != ProfilSynoVex).Distinct().ToList();
            // current must not be null. SYNOVEX was filtered out above, so adding it here cannot
            // duplicate it.
            if (!callerHasAccesSysteme && current.Contains(ProfilSynoVex))
            {
                profils.Add(ProfilSynoVex);
            }
            return profils;
        }

        private static void Update(Systeme_Utilisateur dbUtilisateur, UtilisateurInfo utilisateur, RefonteDataContext rdc)
        {
            // UserName takes the contract's Libelle, which ToInfo returns as the second
            // constructor argument.
            dbUtilisateur.UserName = utilisateur.Libelle;
            dbUtilisateur.Nom = utilisateur.Nom;
            dbUtilisateur.Prenom = utilisateur.Prenom;
            dbUtilisateur.Email = utilisateur.Email;
            dbUtilisateur.IdPole = utilisateur.IdPole;
            // The client sends an empty password when it is left as it is.
            if (!string.IsNullOrEmpty(utilisateur.Password))
            {
                dbUtilisateur.Password = utilisateur.Password;
            }
            // The current profile ids are copied to a list before UpdateDbSet works on the same
            // collection.
            var profils = ProfilsToSave(utilisateur.Profils, dbUtilisateur.Systeme_UtilisateurProfil.Select(up => up.IdProfil).ToList(),
                CustomPrincipal.Current.IsInRole(Habilitation.AccesSysteme));
            // New rows are linked through Systeme_Utilisateur rather than IdUtilisateur, so this
            // also works for a user created in the same submit.
            rdc.UpdateDbSet(dbUtilisateur.Systeme_UtilisateurProfil, profils, up => up.IdProfil,
                idProfil => new Systeme_UtilisateurProfil { IdProfil = idProfil, Systeme_Utilisateur = dbUtilisateur });
        }

        private static UtilisateurInfo ToInfo(Systeme_Utilisateur utilisateur, IList<string> profils)
        {
            return new UtilisateurInfo(utilisateur.Id, utilisateur.UserName)
            {
                Nom = utilisateur.Nom,
                Prenom = utilisateur.Prenom,
                IdPole = utilisateur.IdPole,
                Email = utilisateur.Email,
                Profils = profils
            };
        }
    }
}
