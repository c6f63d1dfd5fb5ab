/*
 * Builds a searchable tree picker over the global Dewey list, where each value is a LienDewey
 * pairing a Dewey id, an optional geographic notation id and a work-or-critique flag. The
 * constructor passes every Dewey through AddDewey, which hangs it under its nearest existing
 * ancestor by trimming its code and, where allowed, attaches geographic notation children found by
 * binary search in a static sorted notation list. Deweys flagged as work-or-critique also get
 * Critique and Oeuvre variants. An optional theme then hides invalid items while keeping invalid
 * ancestors of valid ones as uncheckable path nodes, and the survivors are indexed for search,
 * roots and checking.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class DeweyPickerViewModel : CommonHierarchicalPickerViewModel<LienDewey>
    {
        /// <summary>
        /// An item is either a plain Dewey code or a Dewey code combined with a geographic
        /// notation; the first constructor builds the former and leaves IsNotationGeographique
        /// false, the second builds the latter and leaves Dewey null.
        /// </summary>
        private class DeweyItemViewModel : ItemViewModel
        {
            public readonly string SortKey;
            readonly LienDewey m_LienDewey = new LienDewey();
            readonly string m_Note;
            readonly bool m_IsNotationGeographique;
            public readonly string IndiceDewey;
            public readonly string Code;
            readonly string m_Libelle;
            public readonly Dewey Dewey;
            public bool IsValidDewey { get; set; }

            /// <summary>
            /// The item is checkable when the Dewey is indexable, when an OC is specified, or when
            /// allCheckable forces it.
            /// </summary>
            public DeweyItemViewModel(Dewey dewey, LienDewey.OC oc, bool alwaysCheckable = false)
                : base(dewey.Indexable || oc != LienDewey.OC.NonSpecifie || alwaysCheckable)
            {
                IsValidDewey = true;
                Dewey = dewey;
                m_LienDewey.OeuvreOuCritique = oc;
                // The sort key is the code plus the numeric OC, so the plain, Critique and Oeuvre
                // variants of one code get distinct keys.
                SortKey = dewey.Code + "|" + ((int)oc);
                IndiceDewey = dewey.Code;
                Code = Shared.TableData.IndexationTableData.MapOc(dewey.Code, oc);
                m_IsNotationGeographique = false;
                if (string.IsNullOrEmpty(dewey.Note))
                {
                    m_Note = null;
                }
                else
                {
                    // Gérer le format récent des notes contenant trois libellés séparés par des pipes.
                    if (dewey.Note.IndexOf('|') == -1)
                    {
                        m_Note = dewey.Note;
                    }
                    else
                    {
                        // A three-part note holds one text per OC: part 0 for an unspecified OC,
                        // part 1 for Critique and part 2 for Oeuvre, so "a|b|c" gives "b" to a
                        // Critique item. Any other part count keeps the whole note.
                        string[] noteParts = dewey.Note.Split('|');
                        if (noteParts.Length != 3)
                        {
                            m_Note = dewey.Note;
                        }
                        else if (oc == LienDewey.OC.Critique)
                        {
                            m_Note = noteParts[1];
                        }
                        else if (oc == LienDewey.OC.Oeuvre)
                        {
                            m_Note = noteParts[2];
                        }
                        else
                        {
                            m_Note = noteParts[0];
                        }
                    }
                    // An empty selected part, as in "a||c" for a Critique item, becomes null like
                    // a missing note.
                    if (string.IsNullOrEmpty(m_Note))
                    {
                        m_Note = null;
                    }
                }
                m_Libelle = Code + " " + dewey.Libelle;
                m_LienDewey.IdDewey = dewey.Id;
            }

            /// <summary>
            /// Builds a child of a Dewey item for one geographic notation; checkability depends
            /// only on the notation's Indexable flag or allCheckable, not on the OC.
            /// </summary>
            public DeweyItemViewModel(int idDewey, string indiceDewey, NotationGeographique notationGeographique, LienDewey.OC oc, bool alwaysCheckable = false)
                : base(notationGeographique.Indexable || alwaysCheckable)
            {
                m_LienDewey.OeuvreOuCritique = oc;
                // The Dewey code and notation code are joined with a colon, then the OC is
                // appended; this key also stores the item in the picker's item map.
                SortKey = indiceDewey + ":" + notationGeographique.Code + "|" + ((int)oc);
                IndiceDewey = Shared.TableData.IndexationTableData.DeweyComposeCode(indiceDewey, notationGeographique.Code);
                Code = Shared.TableData.IndexationTableData.MapOc(IndiceDewey, oc);
                m_IsNotationGeographique = true;
                m_Note = string.IsNullOrEmpty(notationGeographique.Note) ? null : notationGeographique.Note;
                m_Libelle = Code + " " + notationGeographique.Libelle;
                m_LienDewey.IdDewey = idDewey;
                m_LienDewey.IdNotationGeographique = notationGeographique.Id;
            }

            public override string Libelle
            {
                get { return m_Libelle; }
            }

            public override LienDewey Id
            {
                get { return m_LienDewey; }
            }

            public LienDewey.OC OC
            {
                get { return m_LienDewey.OeuvreOuCritique; }
            }

            public string Note
            {
                get { return m_Note; }
            }

            public bool IsNotationGeographique
            {
                get { return m_IsNotationGeographique; }
            }

            /// <summary>
            /// other must be a DeweyItemViewModel; the cast throws otherwise.
            /// </summary>
            public override int CompareTo(ItemViewModel other)
            {
                return SortKey.CompareTo(((DeweyItemViewModel)other).SortKey);
            }
        }

        bool m_IsSearchExpressionFocused;

        public bool IsSearchExpressionFocused
        {
            get 
            { 
                return m_IsSearchExpressionFocused; 
            }
            set
            {
                // OnPropertyChanged is raised only on a real change, so setting the same value
                // twice notifies once.
                if (value != m_IsSearchExpressionFocused)
                {
                    m_IsSearchExpressionFocused = value;
                    OnPropertyChanged("IsSearchExpressionFocused");
                }
            }
        }

        bool m_IsTreeViewFocused;

        public bool IsTreeViewFocused
        {
            get
            {
                return m_IsTreeViewFocused;
            }
            set
            {
                // As with IsSearchExpressionFocused, a notification is sent only when the value
                // changes.
                if (value != m_IsTreeViewFocused)
                {
                    m_IsTreeViewFocused = value;
                    OnPropertyChanged("IsTreeViewFocused");
                }
            }
        }

        /// <summary>
        /// This flag is passed as alwaysCheckable to every item the picker creates; the constructor
        /// sets it before the first AddDewey call so all items see it.
        /// </summary>
        bool m_AllCheckable;

        /// <summary>
        /// LienDewey values are compared field by field on dewey id, notation id and OC, so two
        /// separately built links for the same selection match as dictionary keys; the XOR hash
        /// stays consistent with that equality.
        /// </summary>
        private class LienDeweyComparer : IEqualityComparer<LienDewey>
        {
            public bool Equals(LienDewey x, LienDewey y)
            {
                return x.IdDewey == y.IdDewey && x.IdNotationGeographique == y.IdNotationGeographique && x.OeuvreOuCritique == y.OeuvreOuCritique;
            }

            public int GetHashCode(LienDewey obj)
            {
                return obj.IdDewey.GetHashCode() ^ obj.IdNotationGeographique.GetHashCode() ^ obj.OeuvreOuCritique.GetHashCode();
            }
        }
        private static readonly LienDeweyComparer m_LienDeweyComparer = new LienDeweyComparer();
        /// <summary>
        /// These notations are sorted by code and shared by all pickers; the binary search in
        /// GetNotationGeographique depends on this order.
        /// </summary>
        private static readonly IList<NotationGeographique> m_NotationsGeographiques;

        /// <summary>
        /// Runs once before first use of the type: it copies the global notation list, drops
        /// entries with an empty code and the "4-9" entry, then sorts by code so that codes sharing
        /// a prefix lie next to each other.
        /// </summary>
        static DeweyPickerViewModel()
        {
            var notations = new List<NotationGeographique>(InstanceData.Instance.Indexation.NotationGeographiqueList);
            notations.RemoveAll(delegate(NotationGeographique item)
            {
                return string.IsNullOrEmpty(item.Code) || (item.Code == "4-9");
            });
            notations.Sort(delegate(NotationGeographique item1, NotationGeographique item2)
            {
                return item1.Code.CompareTo(item2.Code);
            });

            m_NotationsGeographiques = notations;
        }

        /// <summary>
        /// Returns the parent code of a Dewey indice or notation code, or an empty string at the
        /// top. Three-character Dewey codes climb by zeroing digits: "123" gives "120", "120" gives
        /// "100", and "100" gives empty. A one-character notation has no parent. Otherwise a
        /// space-separated code returns the part before the space, and any other code loses its
        /// last character, then one more if that leaves a trailing '0', then a trailing '.'.
        /// </summary>
        private static string ComputeParentCode(string indice, bool dewey)
        {
            int length = indice.Length;
            if (dewey && length == 3)
            {
                if (indice[2] != '0')
                {
                    return indice.Substring(0, 2) + "0";
                }
                if (indice[1] != '0')
                {
                    return indice[0] + "00";
                }
                return string.Empty;
            }

            if (!dewey && length == 1)
            {
                return string.Empty;
            }

            // Cas ancien WebWelnolia d'un code dewey composé avec une notation géographique
            // Le dewey est séparé du reste par un espace
            int indexSpace = indice.IndexOf(' ');
            if (indexSpace >= 0)
            {
                return indice.Substring(0, indexSpace);
            }

            //11 11.3 11.3 11.3-28
            indice = indice.Substring(0, --length);
            // Traced: "123.405" is cut to "123.40", and this check drops the '0' to give "123.4";
            // "123.5" is cut to "123." and the next check leaves "123".
            if (indice[length - 1] == '0')
            {
                //11 11.3 11.3 11.3-2
                indice = indice.Substring(0, --length);
                //11 11.3 11.3 11.3
            }
            // length was decremented with each cut, so length - 1 still indexes the last character
            // here.
            if (indice[length - 1] == '.')
            {
                indice = indice.Substring(0, length - 1);
            }
            return indice;
        }

        private static string ComputeDeweyParentCode(string indice)
        {
            return ComputeParentCode(indice, true);
        }

        private static string ComputeNotationGeographiqueParentCode(string indice)
        {
            return ComputeParentCode(indice, false);
        }

        /// <summary>
        /// Returns zero when code1 starts with code2; otherwise it returns the order of code2
        /// against the prefix of code1 of the same length. "44" against "4" compares "4" with "4"
        /// and gives zero, while "4" against "44" compares the whole strings.
        /// </summary>
        public static int CompareNotGeoPrefix(string code1, string code2)
        {
            if (code2.Length < code1.Length)
            {
                return string.Compare(code2, code1.Substring(0, code2.Length));
            }

            return string.Compare(code2, code1);
        }

        /// <summary>
        /// Binary search over the sorted notations for the range of codes starting with prefix.
        /// With lowerBound it returns the first index whose code does not come before the prefix;
        /// otherwise it returns the first index whose code comes after it. For codes "1", "41",
        /// "44", "5" and prefix "4" this gives 1 and 3. An empty or null prefix covers the whole
        /// list.
        /// </summary>
        private static int GetNotationGeographique(string prefix, bool lowerBound)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return lowerBound ? 0 : m_NotationsGeographiques.Count;
            }

            int minIndex = 0;
            int maxIndex = m_NotationsGeographiques.Count - 1;

            while (minIndex <= maxIndex)
            {
                // The midpoint is written this way so that minIndex + maxIndex cannot overflow.
                int middleIndex = minIndex + (maxIndex - minIndex) / 2;
                int comp = CompareNotGeoPrefix(m_NotationsGeographiques[middleIndex].Code, prefix);

                if (lowerBound ? comp <= 0 : comp < 0)
                {
                    maxIndex = middleIndex - 1;
                }
                else
                {
                    minIndex = middleIndex + 1;
                }
            }
            return minIndex;
        }

        /// <summary>
        /// Adds geographic notation children under a Dewey item, for each prefix the shared helper
        /// returns for its code. Each notation is hung under the nearest notation already created
        /// in this call, found by trimming its code, or directly under the Dewey item, and it is
        /// also stored in itemMap under its sort key.
        /// </summary>
        private void AttachNotationGeographiques(IDictionary<string, DeweyItemViewModel> itemMap, DeweyItemViewModel deweyItemViewModel)
        {
            string code = deweyItemViewModel.Dewey.Code;
            int id = deweyItemViewModel.Dewey.Id;

            var notationsPrefixes = Shared.NotationGeographiques.GetNotationsPrefixes(code);
            // Si code à 4 chiffre et non indexable en notation géographique.
            if (notationsPrefixes == null)
            {
                return;
            }

            var compiledNotationGeographiques = new Dictionary<string, DeweyItemViewModel>();
            foreach (var notationPrefix in notationsPrefixes)
            {
                // Commencer l'indexation de la liste au niveau de la notation générale.
                int lowerBound = GetNotationGeographique(notationPrefix, true);
                int upperBound = GetNotationGeographique(notationPrefix, false);
                while (lowerBound < upperBound)
                {
                    NotationGeographique geographique = m_NotationsGeographiques[lowerBound];

                    // Codes the helper flags are skipped without ending the range walk.
                    if (Shared.NotationGeographiques.IsNotationsGeoSuffixesNotToUse(geographique.Code))
                    {
                        ++lowerBound;
                        continue;
                    }

                    // The walk stops at the first code that no longer starts with the prefix.
                    if (CompareNotGeoPrefix(geographique.Code, notationPrefix) != 0)
                    {
                        break;
                    }
                    var itemViewModel = new DeweyItemViewModel(id, code, geographique, deweyItemViewModel.OC, m_AllCheckable);
                    string parentKey = ComputeNotationGeographiqueParentCode(geographique.Code);
                    bool foundParent = false;
                    // Because the list is sorted, a notation's shorter ancestors come before it
                    // and are already in compiledNotationGeographiques; the walk climbs until one
                    // is found or the code runs out.
                    while (!string.IsNullOrEmpty(parentKey))
                    {
                        DeweyItemViewModel parentViewModel;
                        if (compiledNotationGeographiques.TryGetValue(parentKey, out parentViewModel))
                        {
                            parentViewModel.AddChild(itemViewModel);
                            foundParent = true;
                            break;
                        }

                        parentKey = ComputeNotationGeographiqueParentCode(parentKey);
                    }
                    if (!foundParent)
                    {
                        deweyItemViewModel.AddChild(itemViewModel);
                    }
                    // Dictionary.Add throws if the same notation code or sort key is added twice.
                    compiledNotationGeographiques.Add(geographique.Code, itemViewModel);
                    itemMap.Add(itemViewModel.SortKey, itemViewModel);
                    ++lowerBound;
                }
            }
        }

        /// <summary>
        /// Without a theme every link is valid; with one, the indexation data decides.
        /// </summary>
        static public bool IsValidDewey(int idDewey, int idNotationGeographique, LienDewey.OC oc, int? idTheme)
        {
            if (idTheme == null)
            {
                return true;
            }

            return InstanceData.Instance.Indexation.IsValidDewey(idDewey, idNotationGeographique, oc, idTheme.Value);
        }

        /// <summary>
        /// Adds one Dewey for one OC under its mapped code, optionally attaches notations, then
        /// links it up the parent chain. If the mapped code is already in the map, the item was
        /// created earlier and placed, so the chain walk is skipped.
        /// </summary>
        private void AddDewey(IDictionary<string, DeweyItemViewModel> itemMap, Dewey item, LienDewey.OC oc, bool addNotationsGeographiques)
        {
            DeweyItemViewModel itemViewModel;
            string mappedCode = Shared.TableData.IndexationTableData.MapOc(item.Code, oc);
            bool itemViewModelAdded = itemMap.TryGetValue(mappedCode, out itemViewModel);
            if (!itemViewModelAdded)
            {
                itemMap.Add(mappedCode, itemViewModel = new DeweyItemViewModel(item, oc, m_AllCheckable));
            }

            // For a work-or-critique Dewey, only its Critique and Oeuvre variants receive
            // notations; other Deweys receive them for any OC.
            if (addNotationsGeographiques && item.NotationGeographique)
            {
                //L’Oeuvre Critique ne peut pas avoir de Notation Géographique
                if (!item.OeuvreOuCritique || (item.OeuvreOuCritique && (itemViewModel.OC != LienDewey.OC.NonSpecifie)))
                {
                    AttachNotationGeographiques(itemMap, itemViewModel);
                }
            }

            //11.3 et 11.3-1 sont donné par la boucle
            //pour 11.3-28 on donne le parent 11.3
            string currentKey = oc == LienDewey.OC.NonSpecifie ? ComputeDeweyParentCode(item.Code) : item.Code;
            // The walk climbs one code at a time: for "123.45" the keys are "123.4", "123", "120"
            // and "100". Codes with no Dewey are skipped but still climbed through. Each Dewey
            // found is fetched or created with OC value 0 and adopts the previous item. The loop
            // stops once it reaches an item that was already in the map. For Critique and Oeuvre,
            // the walk starts at the code itself, so the variant goes under the item stored under
            // the plain code.
            while (!string.IsNullOrEmpty(currentKey))
            {
                if (itemViewModelAdded)
                {
                    break;
                }
                Dewey currentDewey = InstanceData.Instance.Indexation.GetDeweyOrDefault(currentKey);
                if (currentDewey != null)
                {
                    DeweyItemViewModel currentItemViewModel;
                    itemViewModelAdded = itemMap.TryGetValue(currentKey, out currentItemViewModel);
                    if (!itemViewModelAdded)
                    {
                        itemMap.Add(currentKey, currentItemViewModel = new DeweyItemViewModel(currentDewey, 0, m_AllCheckable));
                    }
                    currentItemViewModel.AddChild(itemViewModel);
                    itemViewModel = currentItemViewModel;
                }
                currentKey = ComputeDeweyParentCode(currentKey);
            }
        }

        /// <summary>
        /// itemMap keys Dewey items by mapped code and notation items by sort key. idTheme filters
        /// items by validity, codeSearchDewey checks the item whose displayed code matches, and
        /// checkedList gives the initial selection.
        /// </summary>
        public DeweyPickerViewModel(int? idTheme = null, bool addNotationsGeographiques = true, bool isSingleChecked = true, ICollection<LienDewey> checkedList = null, bool allowNoSelection = false, bool allCheckable = false, string codeSearchDewey = null)
            : base(isSingleChecked, allowNoSelection)
        {
            // The search box starts focused; focus moves to the tree only when a theme leaves
            // exactly one valid item.
            IsSearchExpressionFocused = true;
            m_AllCheckable = allCheckable;
            var itemMap = new Dictionary<string, DeweyItemViewModel>(InstanceData.Instance.Indexation.DeweyList.Count);

            var oeuvresCritiques = new HashSet<Dewey>();
            foreach (Dewey item in InstanceData.Instance.Indexation.DeweyList)
            {
                AddDewey(itemMap, item, LienDewey.OC.NonSpecifie, addNotationsGeographiques);

                if (item.OeuvreOuCritique)
                {
                    oeuvresCritiques.Add(item);
                    AddDewey(itemMap, item, LienDewey.OC.Critique, addNotationsGeographiques);
                    AddDewey(itemMap, item, LienDewey.OC.Oeuvre, addNotationsGeographiques);
                }
            }

            // The plain item of a work-or-critique Dewey is dropped from the map and from its
            // parent when the Dewey is not indexable and the item ended with no children.
            foreach (Dewey oeuvreCritique in oeuvresCritiques)
            {
                DeweyItemViewModel oeuvreOnly = itemMap[oeuvreCritique.Code];
                if (!oeuvreCritique.Indexable && oeuvreOnly.Children.Count == 0)
                {
                    itemMap.Remove(oeuvreCritique.Code);
                    oeuvreOnly.Parent.Children.Remove(oeuvreOnly);
                }
            }

            // Selection dans le cas d'un thème selectionné
            var unselectableViewModel = new HashSet<string>();
            int validDeweyCount = 0;
            // Invalid items are first collected by sort key. Each valid item then climbs its
            // ancestors, turning invalid ones into uncheckable path nodes and taking them out of
            // the set. Whatever stays in the set is detached below and left out of the roots and
            // indexes.
            if (idTheme != null)
            {
                foreach (var itemViewModel in itemMap.Values)
                {
                    itemViewModel.IsValidDewey = IsValidDewey(itemViewModel.Id.IdDewey, itemViewModel.Id.IdNotationGeographique, itemViewModel.OC, idTheme);
                    if (!itemViewModel.IsValidDewey)
                    {
                        unselectableViewModel.Add(itemViewModel.SortKey);
                    }
                }
                foreach (var itemViewModel in itemMap.Values)
                {
                    if (itemViewModel.IsValidDewey)
                    {
                        ++validDeweyCount;
                        var parentItemViewModel = (DeweyItemViewModel)itemViewModel.Parent;
                        while (parentItemViewModel != null)
                        {
                            // An ancestor outside the set is valid or already kept, so everything
                            // above it is settled.
                            if (!unselectableViewModel.Contains(parentItemViewModel.SortKey))
                            {
                                break;
                            }
                            if (!parentItemViewModel.IsValidDewey)
                            {
                                parentItemViewModel.IsCheckable = false;
                                unselectableViewModel.Remove(parentItemViewModel.SortKey);
                            }
                            parentItemViewModel = (DeweyItemViewModel)parentItemViewModel.Parent;
                        }
                    }
                }

                // Unselectable roots have no parent to detach from; they are excluded in the final
                // loop instead.
                foreach (var itemViewModel in itemMap.Values)
                {
                    if (unselectableViewModel.Contains(itemViewModel.SortKey) && itemViewModel.Parent != null)
                    {
                        itemViewModel.Parent.Children.Remove(itemViewModel);
                    }
                }
            }
            var root = new List<ItemViewModel>(10);

            // Keyed with the value comparer so SetChecked can match the caller's links by their
            // fields.
            var itemsMapById = new Dictionary<LienDewey, ItemViewModel>(1000, m_LienDeweyComparer);

            foreach (var itemViewModel in itemMap.Values)
            {
               
                if (!unselectableViewModel.Contains(itemViewModel.SortKey))
                {
                    // When a theme leaves exactly one valid item, that item replaces the requested
                    // selection and focus moves to the tree; without a theme, validDeweyCount
                    // stays 0.
                    if (validDeweyCount == 1 && itemViewModel.IsValidDewey)
                    {
                        checkedList = new[] { itemViewModel.Id };
                        IsSearchExpressionFocused = false;
                        IsTreeViewFocused = true;
                    }

                    m_StringFinder.AddLabel(itemViewModel.Libelle, itemViewModel);

                    if (itemViewModel.Parent == null)
                    {
                        root.Add(itemViewModel);
                    }

                    itemsMapById.Add(itemViewModel.Id, itemViewModel);

                    // A code match on codeSearchDewey also replaces checkedList; if several
                    // replacements happen, the last one in enumeration order wins.
                    if (itemViewModel.Code == codeSearchDewey)
                    {
                        checkedList = new[] { itemViewModel.Id };
                    }
                }

            }

            SetChecked(itemsMapById, checkedList);
            // The string finder is finalized once, after every surviving label has been added.
            m_StringFinder.PostInitialization();
            m_Root = root;
        }
    }
}
