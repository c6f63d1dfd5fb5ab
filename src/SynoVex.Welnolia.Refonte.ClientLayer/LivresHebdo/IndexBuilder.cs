/*
 * Builds the title and author indexes of a grouping tree. It numbers each record it reaches and
 * files that number under every title and author key the record yields. Run creates a builder,
 * walks the whole tree once and returns it; GetTitres and GetAuteurs then read the dictionaries in
 * sorted order. Numbers start at 1 and follow traversal order, so each key's list is ascending.
 * Authors are merged on their authority form alone.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class IndexBuilder : GroupingBaseVisitor
    {
        /// <summary>
        /// Two AuteurInfo keys are equal when their FormeAutorite strings match, whatever their id
        /// or category. The first AuteurInfo added for a form stays as the key, and later ones only
        /// add record numbers to its list.
        /// </summary>
        private class AuteurDataEqualityComparer : IEqualityComparer<AuteurInfo>
        {
            public static readonly AuteurDataEqualityComparer Instance = new AuteurDataEqualityComparer();

            public bool Equals(AuteurInfo x, AuteurInfo y)
            {
                return x.FormeAutorite == y.FormeAutorite;
            }

            public int GetHashCode(AuteurInfo obj)
            {
                return obj.FormeAutorite.GetHashCode();
            }
        }

        public class AuteurInfo
        {
            public readonly int? IdAuteur;
            public readonly string FormeAutorite;
            public readonly string NormalizedCompareString;
            public readonly bool IsPersonnePhysique;

            /// <summary>
            /// Letter under which the author is grouped in the index, taken from the normalized
            /// sort string; it is '_' when the helper returns no letter.
            /// </summary>
            public char IndexLetter
            {
                get { return LHExportUtils.GetIndexLetterFromNormalizedString(NormalizedCompareString) ?? '_'; }
            }

            public AuteurInfo(EnregistrementData.LocalAuteurData localAuteurData)
            {
                IdAuteur = localAuteurData.IdAuteur;
                FormeAutorite = localAuteurData.FormeAutorite;
                NormalizedCompareString = localAuteurData.NormalizedCompareString;
                IsPersonnePhysique = localAuteurData.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique;
            }

            /// <summary>
            /// Key for a title-form link rather than an author record. IdAuteur stays null and
            /// IsPersonnePhysique stays false; titreForme is what is displayed, while the sort
            /// string is normalized from sortForme.
            /// </summary>
            public AuteurInfo(string titreForme, string sortForme)
            {
                FormeAutorite = titreForme;
                NormalizedCompareString = FrenchCulture.NormalizeCompareString(sortForme);
            }
        }

        /// <summary>
        /// Running record number, incremented before each record is filed, so the first record gets
        /// 1.
        /// </summary>
        private int m_Index;
        private readonly Dictionary<SortableTitle, IList<int>> m_TitleIndex;
        private readonly Dictionary<AuteurInfo, IList<int>> m_AuteurIndex;
        
        private readonly bool m_IndexAuteurs;
        private readonly bool m_IndexTitres;

        /// <summary>
        /// Sorted key lists, built on first enumeration and then reused. They are never rebuilt, so
        /// indexing must be complete before the getters are read.
        /// </summary>
        private List<SortableTitle> m_SortedTitles;
        private List<AuteurInfo> m_SortedAuteurs;

        private IndexBuilder(bool indexAuteurs, bool indexTitres)
        {
            m_IndexAuteurs = indexAuteurs;
            m_IndexTitres = indexTitres;
            m_TitleIndex = new Dictionary<SortableTitle, IList<int>>();
            m_AuteurIndex = new Dictionary<AuteurInfo, IList<int>>(AuteurDataEqualityComparer.Instance);
        }

        /// <summary>
        /// Sorts the title keys with SortableTitle.CompareOnSortTitres and yields each title with
        /// its record numbers. Because this is an iterator, the sort runs on the first MoveNext,
        /// not on the call itself.
        /// </summary>
        public IEnumerable<Tuple<SortableTitle, IList<int>>> GetTitres()
        {
            if (m_SortedTitles == null)
            {
                m_SortedTitles = m_TitleIndex.Keys.ToList();
                m_SortedTitles.Sort(SortableTitle.CompareOnSortTitres);
            }
            foreach (var titre in m_SortedTitles)
            {
                yield return Tuple.Create(titre, m_TitleIndex[titre]);
            }
        }

        public IEnumerable<Tuple<AuteurInfo, IList<int>>> GetAuteurs()
        {
            if (m_SortedAuteurs == null)
            {
                // OrderBy compares the normalized strings with the default string comparer of the
                // current culture, and keeps insertion order for ties.
                m_SortedAuteurs = m_AuteurIndex.Keys.OrderBy(x => x.NormalizedCompareString).ToList();
            }
            foreach (var auteur in m_SortedAuteurs)
            {
                yield return Tuple.Create(auteur, m_AuteurIndex[auteur]);
            }
        }

        /// <summary>
        /// When authors or titles are switched off, their dictionary stays empty and the matching
        /// getter yields nothing.
        /// </summary>
        public static IndexBuilder Run(IEnumerable<GroupingBase> grouping, bool indexAuteurs, bool indexTitres)
        {
            var r = new IndexBuilder(indexAuteurs, indexTitres);
            r.Visit(grouping);
            return r;
        }

        /// <summary>
        /// Filter for authors whose Privilege flag is not set. Only the contribution codes listed
        /// here let them into the index; any other code, including an unknown one, excludes them.
        /// </summary>
        private static bool IncludeableNonPrivileged(EnregistrementData.LocalAuteurData auteur)
        {
            switch (auteur.IdCodeContribution)
            {
                case 1: //                (Auteur ou auteur présumé)
                case 3: //                (Auteur adaptateur)
                case 5: //                (Auteur adaptateur de scénario)
                case 6: //                (Auteure adaptateur de scénario)                                      (F)
                case 7: //                (Auteure adaptateur(s))                                               (F)
                case 8: //                (Auteur adaptateur(s))
                case 11: //                (Auteur adaptateur(s) et lyriciste(s))
                case 13: //                (Auteure adaptrice)                                                   (F)
                case 15: //                (Auteur,  adaptateur multimédia, responsable d'industrie culturelle)
                case 19: //                (Auteure ajouts)                                                      (F)
                case 20: //                (Auteur arrangements musicaux)
                case 22: //                (Auteur coauteur)
                case 23: //                (Auteur co-Auteur)
                case 24: //                (Auteure co-auteure)                                                  (F)
                case 25: //                (Co-auteure)                                                          (F)
                case 26: //                (Auteur commentateur)
                case 27: //                (Auteure commentatrice)                                               (F)
                case 29: //                (Auteure conciliatrice)                                               (F)
                case 30: //                (Auteur concepteur-rédacteur)
                case 31: //                (Auteure conceptrice-rédactrice)                                      (F)
                case 32: //                (Auteur dessinateur)                                                  (G:md:DEP)
                case 35: //                (Auteur directeur de publication)
                case 38: //                (Auteur ghost)                                                        (DSP)
                case 39: //                (Auteure illustratrice)                                               (F)
                case 40: //                (Auteur interviewer)
                case 42:
                    return true; //                (Auteure l'un des auteurs)                                            (F)
                default:
                    return false;
            }
        }

        protected override void Visit(EnregistrementISBDData enregistrement)
        {
            ++m_Index;
            IList<int> lines;
            if (m_IndexTitres)
            {
                // A cover title is only available when the physical description's profile is a
                // book profile; otherwise null is passed to the factory.
                TitreDetails titreCouverture = null;
                if (enregistrement.DescriptionPhysiqueData != null)
                {
                    var profilLivre = enregistrement.DescriptionPhysiqueData.Profil as PDD_PhysiqueLivres;
                    if (profilLivre != null)
                    {
                        titreCouverture = profilLivre.TitreCouverture;
                    }
                }
                foreach (var titre in TitreIndexFactory.GenerateIndexTitres(enregistrement.TitrailleDetails, titreCouverture))
                {
                    // The display title fills both display slots and SortTitre drives ordering.
                    // Keys the dictionary treats as equal share one number list.
                    var key = new SortableTitle(titre.DisplayTitre, titre.DisplayTitre, titre.SortTitre);
                    if (!m_TitleIndex.TryGetValue(key, out lines))
                    {
                        m_TitleIndex.Add(key, lines = new List<int>());
                    }
                    // A title produced twice for one record appends the same number twice, and
                    // titles are not deduplicated later.
                    lines.Add(m_Index);
                }
            }
            if (m_IndexAuteurs)
            {
                foreach (var auteur in enregistrement.Auteurs)
                {
                    // A null Privilege counts as not privileged, so such authors fall back to the
                    // contribution-code filter.
                    if (auteur.Privilege.GetValueOrDefault() || IncludeableNonPrivileged(auteur))
                    {
                        var key = new AuteurInfo(auteur);
                        if (!m_AuteurIndex.TryGetValue(key, out lines))
                        {
                            m_AuteurIndex.Add(key, lines = new List<int>());
                        }
                        lines.Add(m_Index);
                    }
                }
                // Title-form links are indexed as authors that are not natural persons, and only
                // entries whose first item is true are used. Sort strings are matched by position;
                // when the sort list is shorter, the display form is reused. For example, with
                // three links and two sort strings, the third link sorts on its own Libelle.
                int count = enregistrement.LiaisonTitreFormeList.Count;
                for (int i = 0; i < count; ++i)
                {
                    var titulaireInfo = enregistrement.LiaisonTitreFormeList[i];
                    if (titulaireInfo.Item1)
                    {
                        var forme = titulaireInfo.Item2.Libelle;
                        var sort = enregistrement.LiaisonTitreFormeSortList.Count > i ? enregistrement.LiaisonTitreFormeSortList[i] : forme;
                        var key = new AuteurInfo(forme, sort);
                        if (!m_AuteurIndex.TryGetValue(key, out lines))
                        {
                            m_AuteurIndex.Add(key, lines = new List<int>());
                        }
                        // If the same authority form comes from both an author and a link in one
                        // record, this record's number is appended twice; the author index output
                        // removes such repeats.
                        lines.Add(m_Index);
                    }
                }
            }
        }
    }
}
