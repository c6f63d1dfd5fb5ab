/*
 * Builds a two-level picker tree of semantic fields over keywords from the shared indexation data,
 * and reports which keywords are checked. The constructor first wraps each keyword in a node keyed
 * by Id and registers its label and rejected terms with the string finder. It then resolves linked
 * keywords once all nodes exist, and creates one root node per field holding the keyword nodes
 * whose ids that field lists. Roots are sorted by label path and the finder is finalized. The
 * initial checks are applied last so they act on the complete tree.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class LexiquePickerViewModel : CommonHierarchicalPickerViewModel<int>
    {
        public LexiquePickerViewModel(int? idMotCle, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection)
            : base(isSingleChecked, allowNoSelection)
        {
            // Keyword nodes indexed by MotCle.Id and sized to the keyword count; Add throws
            // ArgumentException if two keywords share an Id.
            IDictionary<int, ItemViewModel> items = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.LexiqueMotCleList.Count);
 
            foreach (MotCle motCle in InstanceData.Instance.Indexation.LexiqueMotCleList)
            {
                var node = new LexiqueItemViewModel(motCle);
                items.Add(motCle.Id, node);
                m_StringFinder.AddLabel(node.Libelle, node);

                // TermeRejete may be null; each rejected term becomes an alternate label on the
                // same node, so a search on that term finds the keyword.
                if (motCle.TermeRejete != null)
                {
                    foreach (string termeRejete in motCle.TermeRejete)
                    {
                        m_StringFinder.AddAlternateLabel(termeRejete, node);
                    }
                }
            }

            // Links are resolved in a second pass because a keyword may link to one that comes
            // later in the list; every linked id must already be a key in items.
            foreach (ItemViewModel itemViewModel in items.Values)
            {
                ((LexiqueItemViewModel)itemViewModel).ConstructLinkedLexiques(items);
            }

            var roots = new List<ItemViewModel>();
            foreach (ChampSemantique champSemantique in InstanceData.Instance.Indexation.LexiqueChampSemantiqueList)
            {
                var node = new LexiqueItemViewModel(champSemantique);
                m_StringFinder.AddLabel(node.Libelle, node);
                roots.Add(node);
                // TryGetValue skips ids that match no keyword instead of throwing.
                foreach (int id in champSemantique.IdMotCle)
                {
                    ItemViewModel child;
                    if (items.TryGetValue(id, out child))
                    {
                        node.AddChild(child);
                    }
                }
            }
            // Sorts with LexiqueItemViewModel.CompareTo; a root's path has length one, so this
            // orders fields by label.
            roots.Sort();
            // Called only after every label and alternate label has been added.
            m_StringFinder.PostInitialization();
            m_Root = new ObservableCollection<ItemViewModel>(roots);
            // The single id is checked before the collection; the chained constructors pass ids as
            // null.
            if (idMotCle.HasValue)
            {
                SetChecked(items, idMotCle.Value);
            }
            SetChecked(items, ids);
        }

        /// <summary>
        /// Defaults to single selection with nothing checked and no empty selection allowed.
        /// </summary>
        public LexiquePickerViewModel() : this(null)
        {
        }

        public LexiquePickerViewModel(int? idMotCle) : this(idMotCle, true, null, false)
        {
        }

        /// <summary>
        /// Walks every root subtree and adds the Id of each checked keyword node to ids; MotCle is
        /// tested first because the Id getter reads MotCle.Id, which field nodes lack.
        /// </summary>
        public override void CollectChecked(ICollection<int> ids)
        {
            foreach (ItemViewModel root in Root)
            {
                root.RecursiveVisit(delegate(ItemViewModel item)
                {
                    var lexique = (LexiqueItemViewModel)item;
                    if (lexique.MotCle != null && item.IsChecked)
                    {
                        ids.Add(item.Id);
                    }
                });
            }
        }

        /// <summary>
        /// A base value of 0 is treated as no selection and returned as null.
        /// </summary>
        public int? CheckedItem
        {
            get
            {
                int item = base.CheckedItem;
                return item != 0 ? item : (int?) null;
            }
        }

        /// <summary>
        /// Tree node wrapping either a ChampSemantique, which is a field root with a null MotCle,
        /// or a MotCle, which is a keyword.
        /// </summary>
        public class LexiqueItemViewModel : ItemViewModel
        {
            private readonly ChampSemantique ChampSemantique;
            public readonly MotCle MotCle;
            private readonly string m_Libelle;
            private IList<ItemViewModel> m_LinkedLexiques;

            public LexiqueItemViewModel(ChampSemantique champSemantique)
                : base(false)
            {
                ChampSemantique = champSemantique;
                m_Libelle = champSemantique.Libelle;
            }

            public LexiqueItemViewModel(MotCle motCle)
                : base(motCle != null)
            {
                MotCle = motCle;
                m_Libelle = motCle.Libelle;
            }

            public override int Id
            {
                get { return MotCle.Id; }
            }

            public override string Libelle
            {
                get { return m_Libelle; }
            }

            public string Commentaire
            {
                get 
                { 
                    // An empty comment and a missing comment both read as null.
                    return MotCle != null ? (string.IsNullOrEmpty(MotCle.Commentaire) ? null : MotCle.Commentaire) : null; 
                }
            }

            public string TermesRejetes
            {
                get 
                {
                    // Joins rejected terms with ", ", so [x, y] gives "x, y"; field nodes and
                    // keywords without terms give an empty string.
                    return MotCle != null && MotCle.TermeRejete != null? string.Join(", ", MotCle.TermeRejete.ToArray()) : string.Empty;
                }
            }

            public ICollection<ItemViewModel> LinkedMotCle
            {
                // Falls back to the base empty list when ConstructLinkedLexiques found no links.
                get { return m_LinkedLexiques != null ? m_LinkedLexiques : m_EmptyList; }
            }

            public void ConstructLinkedLexiques(IDictionary<int, ItemViewModel> items)
            {
                // m_LinkedLexiques stays null when there are no links; items[id] throws
                // KeyNotFoundException if a linked id has no node.
                if (MotCle.IdMotCleLie != null && MotCle.IdMotCleLie.Count > 0)
                {
                    m_LinkedLexiques = new ObservableCollection<ItemViewModel>();
                    foreach (int id in MotCle.IdMotCleLie)
                    {
                        m_LinkedLexiques.Add(items[id]);
                    }
                }
            }

            /// <summary>
            /// Collects nodes from the root down to this one by following Parent and inserting at
            /// the front; a keyword K under field F yields [F, K].
            /// </summary>
            private List<LexiqueItemViewModel> GetPath()
            {
                List<LexiqueItemViewModel> path = new List<LexiqueItemViewModel>();

                LexiqueItemViewModel current = this;

                do
                {
                    path.Insert(0,current);
                    current = (LexiqueItemViewModel) current.Parent;
                } while (current != null);

                return path;
            }

            /// <summary>
            /// Compares label paths level by level with culture-sensitive string comparison. Equal
            /// labels move on to the next level only if this node's entry at that level has
            /// children; otherwise 0 is returned. Example: [F, a] against [F, b] ties on F, which
            /// has children, then returns the sign of a compared with b. If one path runs out
            /// first, the shorter path sorts first.
            /// </summary>
            public override int CompareTo(ItemViewModel other)
            {
                List<LexiqueItemViewModel> pathThis = GetPath();
                List<LexiqueItemViewModel> pathOther = ((LexiqueItemViewModel) other).GetPath();
                
                int index = 0;

                while (index < pathThis.Count && index < pathOther.Count)
                {
                    string s1 = pathThis[index].Libelle;
                    string s2 = pathOther[index].Libelle;
                    int ret = s1.CompareTo(s2);
                    if (ret != 0 || !pathThis[index].HasChildren)
                    {
                        return ret;
                    }
                    index++;
                }

                return pathThis.Count - pathOther.Count;
            }
        }
    }
}
