using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class Privilege
    {
        /// <summary>
        /// Codes des contributions qui sont prévues pour utiliser le Privilège
        /// pour corriger la détermination automatique de l'auteur principal
        /// </summary>
        private static readonly HashSet<short> m_CodeContributionPrivilégié = new HashSet<short>()
                {
                    1, //AUT	Auteur
                    11, //EXP	Commissaire d'exposition
                    13, //ILL	Illustrateur
                    19, //CC	Collaboration-Chapeau
                    20, //CHP	Chapeau
                };

        /// <summary>
        /// Indique si le code Contribution peut avoir le privilegeFlag défini.
        /// </summary>
        /// <param name="idCodeContribution"></param>
        /// <returns>true si le privilegeFlag peut être défini, false sinon.</returns>
        public static bool IsCodeContributionPrivileged(short idCodeContribution)
        {
            return m_CodeContributionPrivilégié.Contains(idCodeContribution);
        }

        /// <summary>
        /// Les règles pour les flags de privilège sont les suivantes:
        ///   * include seulement les ContributionAuteurs qui je prédéfini comme privilégiables
        ///   * Si le nombre de ContributionAuteurs privilégiables est inférieur ou égal à 3, alors soit aucun n'a le flag ou ils ont tous le flag
        ///   * Sinon, aucun n'a le flag
        /// </summary>
        public static bool ArePrivilegeFlagsAtDefault<T>(IEnumerable<T> contributionsAuteurs) where T : IContributionAuteurPrivilege
        {
            // The names are swapped: totalPrivilégié counts eligible codes, and totalPrivilégiable
            // counts those whose flag is set.
            int totalPrivilégié = 0;
            int totalPrivilégiable = 0;

            foreach (var authorContribution in contributionsAuteurs)
            {
                var c = authorContribution;
                if (m_CodeContributionPrivilégié.Contains(c.IdCodeContribution))
                {
                    ++totalPrivilégié;
                    if (c.Privilege)
                        ++totalPrivilégiable;
                }
                else if (c.Privilege)
                {
                    // A flag set on a code outside the eligible set is never the default state.
                    return false;
                }
            }

            // For example, 3 eligible contributions with 3 flags gives true. 4 eligible
            // contributions with 1 flag gives false.
            return totalPrivilégié <= 3 ? totalPrivilégiable == totalPrivilégié : totalPrivilégiable == 0;
        }

        /// <summary>
        /// Cette méthode permet de régler les flags de privilège pour avoir un état cohérent et selon les règles suivantes:
        ///   * include seulement les ContributionAuteurs qui je prédéfini comme privilégiables
        ///   * Si le nombre de ContributionAuteurs est inférieur ou égal à 3, alors ils l'ont tous
        ///   * Sinon, aucun n'a le flag
        /// </summary>
        public static void SetPrivilegeFlagsAtDefault<T>(IEnumerable<T> contributionsAuteurs) where T : IContributionAuteurPrivilege
        {
            int totalPrivilégié = 0;
            foreach (var authorContribution in contributionsAuteurs)
            {
                var c = authorContribution;
                if (m_CodeContributionPrivilégié.Contains(c.IdCodeContribution))
                {
                    ++totalPrivilégié;
                }
            }
            var setAllToTrue = totalPrivilégié <= 3;

            // The sequence is enumerated twice, so it must give the same items on each pass, and
            // the items must be references so that the flag changes stick.
            foreach (var authorContribution in contributionsAuteurs)
            {
                var c = authorContribution;
                if (m_CodeContributionPrivilégié.Contains(c.IdCodeContribution))
                {
                    c.Privilege = setAllToTrue;
                }
                else
                {
                    c.Privilege = false;
                }
            }
        }
    }
}
