/*
 * Builds French credit lines that pair contribution labels with author names. It works either from
 * typed contribution objects or from ONIX contributor objects keyed by name. Contributions are
 * grouped by code, and translators also by language. Groups are turned into labels through
 * ConstructContributionsString or its ONIX counterpart, and names into a comma list capped by the
 * rule of three. The two BuildMentionsCalculees methods then join label and names, eliding "de"
 * before a vowel. Label text comes from the author table given to the constructor and language
 * names from the global table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.Shared.OnixTools;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using RoleContribution = SynoVex.Welnolia.Refonte.Constants.Auteur.RoleContribution;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
    public class MentionsCalculeesFactory
    {
        /// <summary>
        /// Both tables are kept for the instance's lifetime: the author table supplies labels and
        /// roles per contribution code, and the global table turns language ids into names for
        /// translator labels.
        /// </summary>
        public MentionsCalculeesFactory(GlobalTableData globalTableData, AuteurTableData auteurTableData)
        {
            m_GlobalTableData = globalTableData;
            m_AuteurTableData = auteurTableData;
        }

        /// <summary>
        /// Produces one mention per distinct author set. The converter renders each contribution as
        /// its author name, and regleDesTrois turns on the "et al." cap. Groups whose name string
        /// comes out empty are dropped.
        /// </summary>
        public List<string> BuildMentionsCalculees<T>(IEnumerable<T> contributions, Func<T, string> contributionAuteurToAuteurString, bool regleDesTrois)
            where T : IContributionAuteur
        {
            // Each entry pairs a merged label with the contributions whose names fill the mention.
            var contributionsStrings = BuildContributionsStrings(contributions);

            var mentionsCalculees = new List<string>();
            foreach (var contributionsString in contributionsStrings)
            {
                var ck = contributionsString.Key;
                var auteurs = BuildAuteursString(contributionsString.Value, contributionAuteurToAuteurString, regleDesTrois);

                if (!String.IsNullOrEmpty(auteurs))
                {
                    // Elision example: label "préface de" with names "Anne M." gives "préface
                    // d'Anne M.", since the trailing e is cut and an apostrophe added. Names "Paul
                    // M." give "préface de Paul M.". An empty label, as with a VideSiSeul code,
                    // leaves the names alone.
                    var mention = ck.Length == 0
                        ? auteurs
                        : (IsVowel(auteurs[0]) && ck.EndsWith(" de"))
                            ? ck.Substring(0, ck.Length - 1) + "'" + auteurs
                            : ck + " " + auteurs;
                    mentionsCalculees.Add(mention);
                }
            }

            return mentionsCalculees;
        }
        /// <summary>
        /// ONIX variant. pDicContributorsObj maps each contributor name to its ONIX object,
        /// ls_CodeContributionMdr maps ONIX role codes to contribution codes, and plsLangues gives
        /// the languages used in every translator label.
        /// </summary>
        public List<string> BuildMentionsCalculeesFromOnixObjAuteurs(Dictionary<string, OnixObject> pDicContributorsObj, List<KeyValuePair<string, AuteurTableData.CodeContributionMdr>> ls_CodeContributionMdr, List<short> plsLangues, string pNodeName="")
        {
            var contributionsStrings = BuildContributionsStringsFromOnixObjAuteurs(pDicContributorsObj, ls_CodeContributionMdr, plsLangues);

            var mentionsCalculees = new List<string>();
            foreach (var contributionsString in contributionsStrings)
            {
                var ck = contributionsString.Key;
                // Names are the dictionary keys themselves, and the rule of three is forced on
                // here.
                var auteurs = BuildAuteursStringFromXMLAuteurs(contributionsString.Value, true);

                if (!String.IsNullOrEmpty(auteurs))
                {
                    var mention = ck.Length == 0
                        ? auteurs
                        : (IsVowel(auteurs[0]) && ck.EndsWith(" de"))
                            ? ck.Substring(0, ck.Length - 1) + "'" + auteurs
                            : ck + " " + auteurs;
                    mentionsCalculees.Add(mention);
                }
            }

            return mentionsCalculees;
        }
        /// <summary>
        /// Collects each distinct ContributorRole value across all contributors in order of first
        /// appearance. The Contains test is case-sensitive, unlike the upper-cased grouping in
        /// getPerContributionsRolesKeys.
        /// </summary>
        public List<string> getContributionsRoles(Dictionary<string, OnixObject> pDicContributorsObj)
        {
            var lsContributionsRoles = new List<string>();
            foreach (OnixObject itrOnixObjAuteur in pDicContributorsObj.Values)
                foreach (string valRole in itrOnixObjAuteur.GetValue("ContributorRole"))
                    if (!lsContributionsRoles.Contains(valRole)) lsContributionsRoles.Add(valRole);

            return lsContributionsRoles;
        }
        /// <summary>
        /// Inverts contributor-to-roles into role-to-contributor-names. Role codes are upper-cased
        /// so case variants share one entry, and entries and name lists follow dictionary
        /// enumeration order.
        /// </summary>
        public List<KeyValuePair<string, List<string>>> getPerContributionsRolesKeys(Dictionary<string, OnixObject> pDicContributorsObj)
        {
            var lsContributionsRolesKeys = new List<KeyValuePair<string, List<string>>>();
            var allROLES = new List<string>();
            int k = 0;
            foreach (KeyValuePair<string, OnixObject> itrOnixObjAuteur in pDicContributorsObj)
            {
                k++;
                foreach (string valRole in itrOnixObjAuteur.Value.GetValue("ContributorRole"))
                {
                    if (!allROLES.Contains(valRole)) { allROLES.Add(valRole); }

                    // KeyValuePair is a struct, so FirstOrDefault yields a pair with a null Value
                    // when no entry has this role yet. That null is the signal to create the
                    // entry.
                    if (lsContributionsRolesKeys.Where(o => o.Key == valRole.ToUpper()).Select(o => o.Value).FirstOrDefault() is null)
                    {
                        lsContributionsRolesKeys.Add(new KeyValuePair<string, List<string>>(valRole.ToUpper(), new List< string> { itrOnixObjAuteur.Key }));
                    }
                    else
                    {
                        // The found pair's Value is the stored list itself, so adding to it
                        // updates the entry in place.
                        lsContributionsRolesKeys.Where(c => c.Key == valRole.ToUpper()).FirstOrDefault().Value.Add(itrOnixObjAuteur.Key);
                    }
                }
            }

            return lsContributionsRolesKeys;
        }

        /// <summary>
        /// Turns each role group into a (label, names) pair, drops roles without a mapped
        /// contribution code, and sorts by that code's Id. Only the group's first name is passed to
        /// the label builder, so each label is built for a single contributor and VideSiSeul codes
        /// give an empty label whatever the group size.
        /// </summary>
        public List<KeyValuePair<string, List<string>>> BuildContributionsStringsFromOnixObjAuteurs(Dictionary<string, OnixObject> pDicContributorsObj, List<KeyValuePair<string, AuteurTableData.CodeContributionMdr>> ls_CodeContributionMdr, List<short> plsLangues)
        {
            List<KeyValuePair<string, List<string>>> contributions = new List<KeyValuePair<string, List<string>>>();

            contributions = getPerContributionsRolesKeys(pDicContributorsObj);

            var consumed = new HashSet<string>();
            var aux = new List<string>();
            var contributionsStringsWithOrder = new List<KeyValuePair<int, KeyValuePair<string, List<string>>>>();
            for (int i = 0, n = contributions.Count; i < n; ++i)
            {
                KeyValuePair<string, List<string>> auteurKeyValue = contributions[i];
                string ck = auteurKeyValue.Key;
                if (consumed.Contains(ck))   // contribution déjà traitée
                    continue;
                List<string> ja = auteurKeyValue.Value;
                string p = ja[0];
                aux.Add(p);
                consumed.Add(ck);
                KeyValuePair<int, string> contributionPrincipale = ConstructContributionsStringFromXMLAuteurs(ck, aux, ls_CodeContributionMdr, plsLangues);
                // A key of -1 marks a role absent from ls_CodeContributionMdr, and contributors
                // under such a role get no mention.
                if(contributionPrincipale.Key!=-1)
                        contributionsStringsWithOrder.Add(new KeyValuePair<int, KeyValuePair<string, List<string>>>(contributionPrincipale.Key, new KeyValuePair<string, List<string>>(contributionPrincipale.Value, ja)));
                aux.Clear();
            }

            // OrderBy is stable, so roles mapping to the same Id keep their encounter order.
            return contributionsStringsWithOrder.OrderBy(r => r.Key).Select(r => r.Value).ToList();
        }
        /// <summary>
        /// Joins names with ", ". With regleDesTrois, more than four names are cut to the first
        /// three plus " et al.": five names A to E give "A, B, C et al.", while four give "A, B, C,
        /// D". An empty first name is replaced by the next one without a comma, because the test is
        /// on the accumulated string.
        /// </summary>
        public static string BuildAuteursStringFromXMLAuteurs(List<string> Contributors, bool regleDesTrois)
        {
            var auteursStr = string.Empty;
            var nb = Contributors.Count;
            var etAl = regleDesTrois && nb > 4;
            if (etAl)
                nb = 3;

            for (var i = 0; i < nb; i++)
            {
                string p = Contributors[i];
                if (auteursStr == string.Empty)
                    auteursStr = p;
                else
                    auteursStr = auteursStr + ", " + p;
            }

            if (etAl)
                auteursStr += EtAlSuffix;

            return auteursStr;
        }

        private KeyValuePair<int, string> ConstructContributionsStringFromXMLAuteurs(string ContributionCodeOnix, List<string> contributionsList, List<KeyValuePair<string, AuteurTableData.CodeContributionMdr>> ls_CodeContributionMdr, List<short> plsLangues)
        {
            string result = null;

            var nb = contributionsList.Count;
            int j = -1;

            // A missing key makes FirstOrDefault return a default pair whose Value is null, which
            // the check below catches.
            var contributionCodeContributionMdr = ls_CodeContributionMdr.Where(p => p.Key == ContributionCodeOnix).FirstOrDefault().Value;
            if (contributionCodeContributionMdr is null)
                return new KeyValuePair<int, string>(-1, "");

            // The code's Id also serves as the sort key for the final mention order.
            int contributionOrder = contributionCodeContributionMdr.Id;
            foreach(string nom in contributionsList)
            {
                j++;
                string codeAuteurString;
                if (contributionCodeContributionMdr == null || nb == 1 && contributionCodeContributionMdr.VideSiSeul)
                    codeAuteurString = "";
                else if (contributionCodeContributionMdr.Id == CodeContribution.IdTraducteur)
                {
                    // Translator labels use the shared plsLangues list rather than per-contributor
                    // languages. An empty list or one holding only id 0 gives plain "traduit par".
                    if (plsLangues.Count == 0 || (plsLangues.Count == 1 && plsLangues[0] == 0)) // IdLangue = 0 (inconnu)
                        codeAuteurString = "traduit par";
                    else
                    {
                        String languesString = m_GlobalTableData.IdLanguesToString(plsLangues);
                        if (languesString.Length == 0)
                            codeAuteurString = "traduit par";
                        else
                        {
                            bool vowel = IsVowel(languesString[0]);
                            // Example: a language string starting with a vowel, such as "anglais",
                            // gives "traduit de l'anglais par", while "russe" gives "traduit du
                            // russe par".
                            codeAuteurString = "traduit " + (vowel ? "de l'" : "du ") + languesString + " par";
                        }
                    }
                }
                else
                    codeAuteurString = contributionCodeContributionMdr.LibelleMdr;

                // Labels are joined French style: "L1" alone, "L1 et L2", or "L1, L2 et L3".
                if (j == 0)
                    result = codeAuteurString;
                else if (j == nb - 1)
                    result += " et " + codeAuteurString;
                else
                    result += ", " + codeAuteurString;
            }
            return new KeyValuePair<int, string>(contributionOrder, result);
        }
        /// <summary>
        /// Applies the same rule of three as BuildAuteursStringFromXMLAuteurs. Names come from the
        /// converter, a null result counts as empty, and position rather than content decides
        /// whether a comma is added.
        /// </summary>
        public static string BuildAuteursString<T>(List<T> auteursList, Func<T, string> contributionAuteurToAuteurString,
            bool regleDesTrois)
        {
            var auteursStr = "";
            var nb = auteursList.Count;
            var etAl = regleDesTrois && nb > 4;
            if (etAl)
                nb = 3;

            for (var i = 0; i < nb; i++)
            {
                string p = contributionAuteurToAuteurString(auteursList[i]) ?? "";
                if (i == 0)
                    auteursStr = p;
                else
                    auteursStr += ", " + p;
            }

            if (etAl)
                auteursStr += EtAlSuffix;

            return auteursStr;
        }
        /// <summary>
        /// Groups contributions by ContributionKeySelector in first-appearance order, then folds
        /// together groups that list the same authors so that one mention carries several labels.
        /// Each result pairs the merged label with the first group's contributions.
        /// </summary>
        public List<KeyValuePair<string, List<T>>> BuildContributionsStrings<T>(IEnumerable<T> contributions)

where T : IContributionAuteur
        {
            var contributionsDictionary = contributions
                .GroupBy(c => ContributionKeySelector(c))
                .Select(perCK => new KeyValuePair<string, List<T>>(perCK.Key, perCK.ToList()))
                .ToList();

            var consumed = new HashSet<string>();
            var aux = new List<T>();
            var contributionsStrings = new List<KeyValuePair<string, List<T>>>();
            for (int i = 0, n = contributionsDictionary.Count; i < n; ++i)
            {
                var auteurKeyValue = contributionsDictionary[i];
                string ck = auteurKeyValue.Key;
                if (consumed.Contains(ck))   // contribution déjà traitée
                    continue;
                List<T> ja = auteurKeyValue.Value;
                // Only the first contribution of each group goes into aux, because the label
                // builder needs one representative per code, not every author.
                aux.Add(ja[0]);
                consumed.Add(ck);
                for (int j = i + 1; j < n; ++j)
                {
                    var otherKeyValue = contributionsDictionary[j];
                    List<T> jb = otherKeyValue.Value;
                    // A later group is a duplicate when CompareContents returns 0 under
                    // AuteurComparison, which relies on HasSameAuteur. It is marked consumed so
                    // the outer loop skips it. Example: the same two people credited under two
                    // codes produce one entry labelled for both.
                    if (CollectionUtils.CompareContents(ja, jb, AuteurComparison) == 0)
                    {
                        aux.Add(jb[0]);
                        consumed.Add(otherKeyValue.Key);
                    }
                }
                // aux holds one item per merged code, so the label lists each code once, joined
                // with commas and "et".
                string s = ConstructContributionsString(aux);
                
                contributionsStrings.Add(new KeyValuePair<string, List<T>>(s, ja));
                aux.Clear();
            }
            return contributionsStrings;
        }
        /// <summary>
        /// Translators are keyed by code id followed by ": " and their language ids joined with ",
        /// ". Translations from different language sets therefore stay in separate mentions, while
        /// other codes key on the id alone.
        /// </summary>
        private static string ContributionKeySelector(IContributionAuteur ica)
        {
            var result = ica.IdCodeContribution.ToString();
            if (ica.IdCodeContribution == CodeContribution.IdTraducteur && ica.IdLanguesTraductionList != null)
                result += ": " + ica.IdLanguesTraductionList.IdsToString(id => id.ToString(), ", ");

            return result;
        }
        /// <summary>
        /// Appended after the third name when the rule of three cuts the list.
        /// </summary>
        private const string EtAlSuffix = " et al.";

        private GlobalTableData m_GlobalTableData;

        private AuteurTableData m_AuteurTableData;
        /// <summary>
        /// Only equality matters: it returns 0 for the same author and 1 otherwise, never a
        /// negative value.
        /// </summary>
        private static int AuteurComparison<T>(T first, T second) where T : IContributionAuteur
        {
            return (first.HasSameAuteur(second) ? 0 : 1);
        }

        /// <summary>
        /// Lower-cases with the French culture, then accepts only a, e, h, i, o or u. Counting h
        /// lets elision also happen before names starting with h.
        /// </summary>
        private static bool IsVowel(char ch)
        {
            switch (char.ToLower(ch, FrenchCulture.CultureInfo))
            {
                case 'a':
                case 'e':
                case 'h':
                case 'i':
                case 'o':
                case 'u':
                    return true;
                default:
                    return false;
            }
        }        
        private string ConstructContributionsString<T>(List<T> contributionsList) where T : IContributionAuteur
        {
            // BuildContributionsStrings always passes at least one entry, so the first iteration
            // replaces this null.
            string result = null;

            var nb = contributionsList.Count;

            for (int j = 0; j < nb; j++)
            {
                string codeAuteurString;
                T codeAuteur = contributionsList[j];
                // The label comes from the author table by code, and an unknown code contributes
                // an empty label.
                AuteurTableData.CodeContributionMdr contributionCodeContributionMdr = m_AuteurTableData.CodeContributionMdrDictionary.ItemOrDefault(codeAuteur.IdCodeContribution);
                if (contributionCodeContributionMdr == null || (nb == 1 && contributionCodeContributionMdr.VideSiSeul))
                    codeAuteurString = "";
                else if (contributionCodeContributionMdr.Id == CodeContribution.IdTraducteur)
                {
                    // These are the languages of this contribution. Null, an empty list or only id
                    // 0 (unknown) fall back to plain "traduit par".
                    var idLanguesTraductionList = codeAuteur.IdLanguesTraductionList;
                    if (idLanguesTraductionList == null || idLanguesTraductionList.Count == 0 || (idLanguesTraductionList.Count == 1 && idLanguesTraductionList[0] == 0)) // IdLangue = 0 (inconnu)
                        codeAuteurString = "traduit par";
                    else
                    {
                        String languesString = m_GlobalTableData.IdLanguesToString(idLanguesTraductionList);
                        if (languesString.Length == 0)
                            codeAuteurString = "traduit par";
                        else
                        {
                            bool vowel = IsVowel(languesString[0]);
                            codeAuteurString = "traduit " + (vowel ? "de l'" : "du ") + languesString + " par";
                        }
                    }
                }
                else
                    codeAuteurString = contributionCodeContributionMdr.LibelleMdr;

                if (j == 0)
                    result = codeAuteurString;
                else if (j == nb - 1)
                    result += " et " + codeAuteurString;
                else
                    result += ", " + codeAuteurString;
            }
            return result;
        }
        /// <summary>
        /// True when the author table classes this code as RoleContribution.Principal.
        /// </summary>
        public bool IsCodeContributionPrincipal(short idCodeContribution)
        {
            return m_AuteurTableData.CodeContributionRoleDictionary[idCodeContribution] ==
                   RoleContribution.Principal;
        }
        /// <summary>
        /// Joins mentions with " ; " into one display string.
        /// </summary>
        public static string MentionsToString(IEnumerable<string> mentions) => mentions.IdsToString(mention => mention, " ; ");
    }
}
