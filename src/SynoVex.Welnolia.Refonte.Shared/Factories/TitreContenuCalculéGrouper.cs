/*
 * Joins contained titles that share contributions into one title string, and appends computed
 * author mentions after each group. AddTitreContenu is called once per title, in order. The first
 * title starts a group, and a later title joins it when UpdateContributionsGroupe accepts its
 * contributions. Otherwise the current group's mentions are written and a new group starts.
 * m_ContributionsAuteurs holds the current group's contributions between calls, and BuildTitraille
 * closes the last group.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
    public class TitreContenuCalculéGrouper<T> : TitreContenuGrouper where T : IContributionAuteur
    {
        private List<T> m_ContributionsAuteurs;

        private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;
        private readonly System.Func<T, string> m_ContributionAuteurToAuteurString;
        private readonly bool m_RegleDesTroisAuteurs;

        public TitreContenuCalculéGrouper(MentionsCalculeesFactory mentionsCalculeesFactory, System.Func<T, string> contributionAuteurToAuteurString, bool regleDesTroisAuteurs, bool useQuotes)
            : base(useQuotes)
        {
            // Both delegates are required; regleDesTroisAuteurs is later passed to
            // BuildMentionsCalculees.
            if (mentionsCalculeesFactory == null) throw new System.ArgumentNullException("mentionsCalculeesFactory");
            if (contributionAuteurToAuteurString == null) throw new System.ArgumentNullException("contributionAuteurToAuteurString");

            m_MentionsCalculeesFactory = mentionsCalculeesFactory;
            m_ContributionAuteurToAuteurString = contributionAuteurToAuteurString;
            m_RegleDesTroisAuteurs = regleDesTroisAuteurs;
        }

        public bool UpdateContributionsGroupe(List<T> contributionsAuteursGroupe, IEnumerable<T> contributionsAuteursTitre)
        {
            return UpdateContributionsGroupe(contributionsAuteursGroupe, contributionsAuteursTitre, m_MentionsCalculeesFactory.IsCodeContributionPrincipal);
        }


        /// <summary>
        /// Decides whether a title's contributions can join the group. A title contribution matches
        /// a group entry with the same code and the same author. Any unmatched contribution, on
        /// either side, is accepted only if its code is not principal and the title has at least
        /// one principal contribution. Example: group {X principal} and title {X principal,
        /// illustrator Y}: X matches, and Y is not principal while the title has a principal, so Y
        /// is added and true is returned.
        /// </summary>
        public static bool UpdateContributionsGroupe(List<T> contributionsAuteursGroupe, IEnumerable<T> contributionsAuteursTitre, System.Func<short, bool> isCodeContributionPrincipal)
        {
            var hashSetIndexGroupe = new HashSet<int>();
            var nouvellesContributions = new List<T>();

            bool peutAjouterConceptualisateur = contributionsAuteursTitre.Any(ca => isCodeContributionPrincipal(ca.IdCodeContribution));

            foreach (T contributionAuteurTitre in contributionsAuteursTitre)
            {
                bool existingContribution = false;
                for (int indexGroupe = 0; indexGroupe < contributionsAuteursGroupe.Count; indexGroupe++)
                {
                    var contributionAuteurGroupe = contributionsAuteursGroupe[indexGroupe];
                    if (contributionAuteurGroupe.IdCodeContribution == contributionAuteurTitre.IdCodeContribution)
                    {
                        if (contributionAuteurGroupe.HasSameAuteur(contributionAuteurTitre))
                        {
                            // For the translator code, the same author still counts as a different contribution
                            // when the translation language lists differ.
                            if ((contributionAuteurGroupe.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur) && (!contributionAuteurTitre.IdLanguesTraductionList.SequenceEqual(contributionAuteurGroupe.IdLanguesTraductionList)))
                            {
                                continue;
                            }
                            existingContribution = true;
                            // Records which group entries the title matched, so that the unmatched
                            // ones can be checked in the loop below.
                            hashSetIndexGroupe.Add(indexGroupe);
                            break;
                        }
                    }
                }
                if (existingContribution) continue;

                if (isCodeContributionPrincipal(contributionAuteurTitre.IdCodeContribution))
                    return false;

                if (!peutAjouterConceptualisateur)
                    return false;

                nouvellesContributions.Add(contributionAuteurTitre);
            }

            // Group entries the title did not match follow the same rule, so a principal group
            // contribution missing from the title also refuses the join.
            for (int indexGroupe = 0; indexGroupe < contributionsAuteursGroupe.Count; indexGroupe++)
            {
                if (!hashSetIndexGroupe.Contains(indexGroupe))
                {
                    var contributionAuteurGroupe = contributionsAuteursGroupe[indexGroupe];

                    if (isCodeContributionPrincipal(contributionAuteurGroupe.IdCodeContribution))
                        return false;

                    if (!peutAjouterConceptualisateur)
                        return false;
                }
            }

            // The group list changes only here, after every check has passed, so a false return
            // leaves it untouched.
            contributionsAuteursGroupe.AddRange(nouvellesContributions);
            return true;
        }

        public void AddTitreContenu(string titre, IEnumerable<T> contributionsAuteurs, byte typeTitre)
        {
            if (m_MentionsCalculeesFactory == null) throw new System.InvalidOperationException();

            // With no builder yet, this is the first title: m_PrevTypeTitre is reset and a group
            // is started from a copy of its contributions.
            if (m_Titraille == null)
            {
                m_PrevTypeTitre = 0;
                AppendTitre(titre, typeTitre, true);
                m_ContributionsAuteurs = contributionsAuteurs.ToList();
                return;
            }

            // A joining title is appended with no mention; the group list may have grown by the
            // title's extra contributions.
            if (UpdateContributionsGroupe(m_ContributionsAuteurs, contributionsAuteurs))
            {
                AppendTitre(titre, typeTitre, false);
                return;
            }

            // The finished group's mentions are written before the new title, then a copy of this
            // title's contributions replaces the group list.
            AppendMentionsCalculees();
            AppendTitre(titre, typeTitre, true);

            m_ContributionsAuteurs = contributionsAuteurs.ToList();
        }

        /// <summary>
        /// Returns "" when no title was added. Otherwise it appends "..." on request, then the last
        /// group's mentions; a second call would append them again.
        /// </summary>
        public string BuildTitraille(bool appendDots)
        {
            if (m_Titraille == null)
            {
                return "";
            }

            if (appendDots)
            {
                m_Titraille.Append("...");
            }

            AppendMentionsCalculees();

            return m_Titraille.ToString();
        }

        private void AppendMentionsCalculees()
        {
            if (m_Titraille == null)
            {
                return;
            }

            // When no mentions are built, nothing is appended, not even the separator.
            var mentions = m_MentionsCalculeesFactory.BuildMentionsCalculees(m_ContributionsAuteurs, m_ContributionAuteurToAuteurString, m_RegleDesTroisAuteurs);

            if (mentions.Count == 0)
            {
                return;
            }

            string mention = MentionsCalculeesFactory.MentionsToString(mentions);

            m_Titraille.Append(TitrailleFactory.TitreMentionSeparator).Append(mention);
        }
    }
}
