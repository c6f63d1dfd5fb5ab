/*
 * Implements IPrincipal with a numeric id, an identity, a role set and an optional pole id, and
 * adds static helpers for role checks. SetCurrentPrincipal stores one principal in two places: the
 * thread principal, read through Current by the Demand methods, and the static ClientPrincipal
 * field, read by the Client methods. The Demand methods throw SecurityException on failure, while
 * the Client methods return a boolean. Role lookup is an exact, case-sensitive match against a set
 * copied at construction.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;
using System.Threading;

namespace SynoVex.Welnolia.Refonte.Shared.Security
{
    public sealed class CustomPrincipal : IPrincipal
    {
        /// <summary>
        /// Shared by all threads, unlike Thread.CurrentPrincipal; ClientIsInRole and
        /// ClientIsInAnyRole read it, and it stays null until SetCurrentPrincipal runs.
        /// </summary>
        public static CustomPrincipal ClientPrincipal;

        public CustomPrincipal(int id, IIdentity identity, IEnumerable<string> roles, short? idPole)
        {
            Id = id;
            Identity = identity;
            // Copied into a HashSet, so later changes to the caller's sequence have no effect,
            // duplicates collapse and lookups take constant time; a null sequence throws
            // ArgumentNullException.
            Roles = new HashSet<string>(roles);
            IdPole = idPole;
        }

        public int Id { get; private set; }

        public ICollection<string> Roles { get; private set; }
        public short? IdPole { get; private set; }

        public bool IsInAnyRole(params string[] roles)
        {
            foreach (String role in roles)
            {
                if (IsInRole(role)) return true;
            }

            return false;
        }

        public IIdentity Identity { get; private set; }

        public bool IsInRole(String role)
        {
            return Roles.Contains(role);
        }

        public static void DemandRole(String role)
        {
            if (Current.IsInRole(role)) return;

            throw new SecurityException("DemandRole(\"" + role + "\") failed");
        }

        public static void DemandAnyRole(params string[] roles)
        {
            if (Current.IsInAnyRole(roles)) return;

            // The message lists every requested role, e.g. roles "A" and "B" give DemandRole("A",
            // "B") failed.
            throw new SecurityException("DemandRole(\"" + String.Join("\", \"", roles) + "\") failed");
        }

        public static bool ClientIsInRole(String role)
        {
            return ClientPrincipal.IsInRole(role);
        }

        public static bool ClientIsInAnyRole(params string[] roles)
        {
            foreach (String role in roles)
            {
                if (ClientPrincipal.IsInRole(role)) return true;
            }

            return false;
        }

        public static void SetCurrentPrincipal(CustomPrincipal principal)
        {
            Thread.CurrentPrincipal = principal;
            ClientPrincipal = principal;
        }

        public static CustomPrincipal Current
        {
            get
            {
                IPrincipal currentPrincipal = Thread.CurrentPrincipal;
                if (currentPrincipal == null) throw new SecurityException("Pas d'autentification pour cette opération");
                var principal = currentPrincipal as CustomPrincipal;
                if (principal == null)
                {
                    throw new SecurityException(string.Format(
                        "L'utilisateur {0} n'est pas un utilisateur reconnu dans ce context de sécurité",
                        Thread.CurrentPrincipal.Identity.Name));
                }
                return principal;
            }
        }

        public static int GetCurrentIdIf()
        {
            // Unlike Current, a principal of another type yields -1 instead of an exception; only
            // a missing thread principal still throws.
            IPrincipal currentPrincipal = Thread.CurrentPrincipal;
            if (currentPrincipal == null) throw new SecurityException("Pas d'autentification pour cette opération");
            var principal = currentPrincipal as CustomPrincipal;
            if (principal == null)
            {
                return -1;
            }
            return principal.Id;
        }
    }
}
