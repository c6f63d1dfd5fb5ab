/*
 * Turns a search result tree into a bindable tree of item view models, and mirrors every node into
 * a directed graph. The first constructor builds three root sections from a full result: works,
 * reviews and products, each followed by a truncation marker when the result was cut. The second
 * constructor builds one work and its descendants without "Œuvres contenues" headers. Both
 * constructors convert recursively and then compute which nodes start expanded. Each node keeps a
 * back reference to this tree, whose Type and OnlyOpp decide which commands are enabled; running a
 * command raises one of the tree's events with the node.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.Constants;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Utility;
    using QuickGraph;

    /// <summary>
    /// View-model d'un arbre d'oeuvres.
    /// </summary>
    public class OeuvreTreeViewModel : ViewModelBase
    {
        /// <summary>
        /// Vertices are the item view models themselves, and each edge runs from parent to child
        /// with a string tag naming the relation. "Enregistrements" headers and truncation markers
        /// are never added as vertices, so recording edges start at the work or review itself, not
        /// at the header.
        /// </summary>
        private readonly BidirectionalGraph<object, TaggedEdge<object, object>> m_Graph = new BidirectionalGraph<object, TaggedEdge<object, object>>();
        /// <summary>
        /// Root items in display order: top-level works, then the "Revues" header, then the
        /// "Produits" header, with truncation markers placed after the section they close.
        /// </summary>
        private readonly ObservableCollection<ItemViewModel> m_Items = new ObservableCollection<ItemViewModel>();
        /// <summary>
        /// Until Type is assigned this holds RechercheControle, the first enum member, so the
        /// commands gated on RechercheControle are already enabled after construction.
        /// </summary>
        private TreeType m_TreeType;
        /// <summary>
        /// Read only by CanCreateLiaisonOeuvre to choose which work categories may be linked.
        /// </summary>
        private bool m_OnlyOpp;

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="rcrt"></param>
        public OeuvreTreeViewModel(RechercheControleResultTree rcrt)
        {
            // Every top-level work gets this same empty set, and ConvertOeuvreNode copies it
            // before adding keys. The set therefore stays empty, and each top-level work starts
            // with no known contributions.
            var knownContributionAuteur = new HashSet<string>();
            foreach (RechercheControleResultTree.OeuvreNode node in rcrt.Oeuvres)
            {
                m_Items.Add(ConvertOeuvreNode(node, knownContributionAuteur, null, false));
            }
            // Markers are added whether or not the section has entries, so a truncated but empty
            // section shows its marker with no header.
            if (rcrt.OeuvresWasTruncated)
            {
                m_Items.Add(new TruncatedNode(NodeType.Oeuvre));
            }
            if (rcrt.SerieRevues.Count != 0)
            {
                // Unlike the "Enregistrements" headers built in the converters, this header is a
                // graph vertex, so the "Revue" edges hang from it.
                var header = new HeaderItemViewModel("Revues");
                m_Graph.AddVertex(header);
                foreach (RechercheControleResultTree.SerieRevueNode node in rcrt.SerieRevues)
                {
                    SerieRevueNode child = ConvertSerieRevueNode(node);
                    header.Children.Add(child);
                    m_Graph.AddEdge(new TaggedEdge<object, object>(header, child, "Revue"));
                }
                m_Items.Add(header);
            }
            if (rcrt.RevuesWasTruncated)
            {
                m_Items.Add(new TruncatedNode(NodeType.Revue));
            }
            // Top-level recordings get "Produit" edges from their header. Recordings under a work
            // or a review get "Enregistrement" edges from that work or review instead.
            if (rcrt.Enregistrements.Count != 0)
            {
                var header = new HeaderItemViewModel("Produits");
                m_Graph.AddVertex(header);
                foreach (RechercheControleResultTree.EnregistrementNode node in rcrt.Enregistrements)
                {
                    EnregistrementNode child = ConvertEnregistrementNode(node);
                    header.Children.Add(child);
                    m_Graph.AddEdge(new TaggedEdge<object, object>(header, child, "Produit"));
                }
                m_Items.Add(header);
            }
            if (rcrt.EnregistrementsWasTruncated)
            {
                m_Items.Add(new TruncatedNode(NodeType.Enregistrement));
            }
            // This must run last, because a node's expansion depends on every descendant. It also
            // overwrites the IsExpanded = true set by the node constructors and the review
            // converter.
            UpdateIsExpanded();
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="oeuvreNode"></param>
        public OeuvreTreeViewModel(RechercheControleResultTree.OeuvreNode oeuvreNode)
        {
            // A null node leaves Items empty and skips the expansion pass, since there is nothing
            // to expand.
            if (oeuvreNode == null)
                return;

            var knownContributionAuteur = new HashSet<string>();
            // Passing true removes "Œuvres contenues" headers at every depth, so contained works
            // sit directly under their parent work with edges tagged "Œuvres".
            m_Items.Add(ConvertOeuvreNode(oeuvreNode, knownContributionAuteur, null, true));
            UpdateIsExpanded();
        }

        /// <summary>
        /// Type de l'arbre.
        /// </summary>
        public TreeType Type
        {
            get { return m_TreeType; }
            set
            {
                if (value != m_TreeType)
                {
                    m_TreeType = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Chooses between the two category groups in CanCreateLiaisonOeuvre. It also raises a
        /// change for NoOpp, because NoOpp is derived from this value and has no setter of its own.
        /// </summary>
        public bool OnlyOpp
        {
            get { return m_OnlyOpp; }
            set
            {
                if (value != m_OnlyOpp)
                {
                    m_OnlyOpp = value;
                    OnPropertyChanged("OnlyOpp");
                    OnPropertyChanged("NoOpp");
                }
            }
        }

        public bool NoOpp
        {
            get { return !OnlyOpp; }
        }

        /// <summary>
        /// Items de l'arbre.
        /// </summary>
        public ObservableCollection<ItemViewModel> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Raised by the matching Execute methods with the node that the command acted on; the
        /// subscriber does the actual work.
        /// </summary>
        public event OeuvreCommandHandler CreateFromOeuvre;
        public event OeuvreCommandHandler ChangeLiaisonOeuvre;
        public event OeuvreCommandHandler CreateLiaisonOeuvre;

        /// <summary>
        /// The node is not examined; only the tree type decides.
        /// </summary>
        public bool CanCreateFromOeuvre(OeuvreNode oeuvreNode)
        {
            return Type == TreeType.RechercheControle;
        }

        public void ExecuteCreateFromOeuvre(OeuvreNode oeuvreNode)
        {
            // The event is invoked without a null check, so a handler must be subscribed before
            // the command can run.
            CreateFromOeuvre(oeuvreNode);
        }

        public bool CanChangeLiaisonOeuvre(OeuvreNode oeuvreNode)
        {
            // Reads oeuvreNode.Data, so unlike the other Can methods this one needs a non-null
            // node. It allows changing the link only in LiaisonOeuvre trees and only on works the
            // search did not match.
            return Type == TreeType.LiaisonOeuvre && !oeuvreNode.Data.IsMatch;
        }

        public void ExecuteChangeLiaisonOeuvre(OeuvreNode oeuvreNode)
        {
            ChangeLiaisonOeuvre(oeuvreNode);
        }

        public bool CanCreateLiaisonOeuvre(OeuvreNode oeuvreNode)
        {
            // Only RechercheOeuvre trees qualify. With OnlyOpp true, only "OPP" works pass,
            // because NoOpp is false. With OnlyOpp false, only "OCT" and "O" works pass. Any other
            // category code never passes.
            return Type == TreeType.RechercheOeuvre &&
                   ((oeuvreNode.CategorieCode == "OPP" && !NoOpp) || (oeuvreNode.CategorieCode == "OCT" && !OnlyOpp) || (oeuvreNode.CategorieCode == "O" && !OnlyOpp));
        }

        public void ExecuteCreateLiaisonOeuvre(OeuvreNode oeuvreNode)
        {
            CreateLiaisonOeuvre(oeuvreNode);
        }

        /// <summary>
        /// Raised by ExecuteLinkEnregistrement and ExecuteClonerEnregistrement; as with the work
        /// events, a handler must be attached before the command runs.
        /// </summary>
        public event EnregistrementCommandHandler LinkEnregistrement;
        public event EnregistrementCommandHandler CloneEnregistrement;

        public bool CanLinkEnregistrement(EnregistrementNode enregistrementNode)
        {
            return Type == TreeType.RechercheControle;
        }

        public void ExecuteLinkEnregistrement(EnregistrementNode enregistrementNode)
        {
            LinkEnregistrement(enregistrementNode);
        }

        public bool CanClonerEnregistrement(EnregistrementNode enregistrementNode)
        {
            return Type == TreeType.RechercheControle;
        }

        public void ExecuteClonerEnregistrement(EnregistrementNode enregistrementNode)
        {
            CloneEnregistrement(enregistrementNode);
        }

        /// <summary>
        /// Raised by ExecuteCreateFromRevue, which invokes it without a null check.
        /// </summary>
        public event SerieRevueCommandHandler CreateFromRevue;

        public bool CanCreateFromRevue(SerieRevueNode serieRevueNode)
        {
            return Type == TreeType.RechercheControle;
        }

        public void ExecuteCreateFromRevue(SerieRevueNode serieRevueNode)
        {
            CreateFromRevue(serieRevueNode);
        }

        /// <summary>
        /// Builds the key that identifies one contribution of one author, used to detect a
        /// contribution already shown on an ancestor work. For example, contribution code 3 and
        /// author 42 give "3:42".
        /// </summary>
        public static string CreateCompareKey(short idCodeContribution, IList<short> idLanguesTraduction, int idAuteur)
        {
            var sb = new StringBuilder();
            sb.Append(idCodeContribution);
            // Only code 5 adds the language ids. For that code, the same author with different
            // language lists gives different keys; for every other code the language list is
            // ignored.
            if (idCodeContribution == 5)
                sb.Append("(").Append(StringUtils.IdsToString(idLanguesTraduction, id => id.ToString(), ", "));
            sb.Append(":").Append(idAuteur);
            return sb.ToString();
        }

        #region Private methods

        /// <summary>
        /// Only registers the vertex. The caller places the node under its header and adds the
        /// edge, whose source depends on where the recording appears.
        /// </summary>
        private EnregistrementNode ConvertEnregistrementNode(RechercheControleResultTree.EnregistrementNode enregistrementNode)
        {
            var enregistrementViewModel = new EnregistrementNode(this, enregistrementNode);
            m_Graph.AddVertex(enregistrementViewModel);
            return enregistrementViewModel;
        }

        /// <summary>
        /// Recursively converts one work and its subtree, returning the node without attaching it.
        /// The caller decides its container and adds the incoming edge; top-level works keep no
        /// incoming edge.
        /// </summary>
        private OeuvreNode ConvertOeuvreNode(RechercheControleResultTree.OeuvreNode oeuvreNode, HashSet<string> knownContributionAuteur, OeuvreNode parentNode, bool isMaitreEnfantTree)
        {
            // On connait déjà certaines relations oeuvre <-> auteur
            knownContributionAuteur = new HashSet<string>(knownContributionAuteur);

            // The logical parent is the enclosing work, even when the child is displayed under an
            // "Œuvres contenues" header.
            var oeuvreViewModel = new OeuvreNode(this, oeuvreNode, parentNode);
            m_Graph.AddVertex(oeuvreViewModel);

            // Pour chaque relation oeuvre <-> auteur ...
            foreach (ContributionAuteurData ca in oeuvreNode.ContributionsAuteur)
            {
                // ... construire un code pour reconnaître la relation ...
                string key = CreateCompareKey(ca.IdContribution, ca.IdLanguesTraductionList, ca.Auteur.Id);

                // ... construire la description de la relation ...
                var libelle = new StringBuilder();
                // The label reads "(contribution label) author label". For translators it reads
                // "(contribution label languages) author label", and the languages are skipped
                // when that string is null or empty.
                libelle.Append('(').Append(ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetLibelle(ca.IdContribution));
                // ... la suite de la description dépend du type d'auteur ...
                if (ca.IdContribution == Constants.Auteur.CodeContribution.IdTraducteur)
                {
                    // ... pour les traducteurs, ajouter la liste des langues de traduction ...
                    string langues = ClientLayer.InstanceData.Instance.Global.IdLanguesToString(ca.IdLanguesTraductionList);
                    if (!string.IsNullOrEmpty(langues))
                        libelle.Append(' ').Append(langues);
                }
                libelle.Append(") ").Append(ca.Auteur.Libelle);

                // ... stocker la description de la relation ...
                var ecl = new EntiteReferenceLibelle(ca.EntiteReference, libelle.ToString());
                // AllContributionsAuteur receives every contribution of the work, including
                // contributions already listed on an ancestor.
                oeuvreViewModel.AllContributionsAuteur.Add(ecl);

                // ... l'ajouter dans la liste des relation pour cette oeuvre si elle n'existe pas encore ...
                if (knownContributionAuteur.Add(key))
                    oeuvreViewModel.ExtraContributionsAuteur.Add(ecl);
            }

            // Pour les oeuvres contenues ...
            if (oeuvreNode.Oeuvres.Count != 0)
            {
                // ... traiter les header des oeuvres contenues
                ItemViewModel container = oeuvreViewModel;
                // The "Œuvres contenues" header is added only for works of the OCT category, and
                // never in the master/child tree. Otherwise contained works hang directly under
                // the work.
                bool isContains = !isMaitreEnfantTree && oeuvreNode.IdCategorie == Constants.Oeuvre.Categorie.IdOCT;
                // When the header exists, it is both the display container and the graph source of
                // the child edges, and the edges are tagged "Œuvres contenues".
                if (isContains)
                {
                    HeaderItemViewModel header = new HeaderItemViewModel("Œuvres contenues");
                    m_Graph.AddVertex(header);
                    oeuvreViewModel.Children.Add(header);
                    container = header;
                }

                foreach (RechercheControleResultTree.OeuvreNode child in oeuvreNode.Oeuvres)
                {
                    // The child receives this work's copied set, which holds its ancestors' keys
                    // plus its own, so deeper works hide contributions already shown higher up.
                    OeuvreNode childViewModel = ConvertOeuvreNode(child, knownContributionAuteur, oeuvreViewModel, isMaitreEnfantTree);
                    container.Children.Add(childViewModel);
                    m_Graph.AddEdge(new TaggedEdge<object, object>(container, childViewModel, isContains ? "Œuvres contenues" : "Œuvres"));
                }
            }

            // Pour les enregistrement ...
            if (oeuvreNode.Enregistrements.Count != 0)
            {
                // ... créer le header des enregistrements ...
                var header = new HeaderItemViewModel("Enregistrements");
                // This header is never added to the graph, so each edge below goes from the work
                // straight to the recording.
                foreach (RechercheControleResultTree.EnregistrementNode child in oeuvreNode.Enregistrements)
                {
                    EnregistrementNode childViewModel = ConvertEnregistrementNode(child);
                    header.Children.Add(childViewModel);
                    m_Graph.AddEdge(new TaggedEdge<object, object>(oeuvreViewModel, childViewModel, "Enregistrement"));
                }
                // The header is added after any contained-works children, so recordings always
                // come last under a work.
                oeuvreViewModel.Children.Add(header);
            }

            return oeuvreViewModel;
        }

        private SerieRevueNode ConvertSerieRevueNode(RechercheControleResultTree.SerieRevueNode revueNode)
        {
            var revueViewModel = new SerieRevueNode(this, revueNode);
            m_Graph.AddVertex(revueViewModel);
            if (revueNode.Enregistrements.Count != 0)
            {
                // The later expansion pass recomputes this flag from the recordings' matches, so
                // this initial value does not survive construction.
                var node = new HeaderItemViewModel("Enregistrements") { IsExpanded = true };
                foreach (RechercheControleResultTree.EnregistrementNode child in revueNode.Enregistrements)
                {
                    EnregistrementNode childViewModel = ConvertEnregistrementNode(child);
                    node.Children.Add(childViewModel);
                    // The edge goes from the review to the recording, skipping the header, which
                    // is not a vertex.
                    m_Graph.AddEdge(new TaggedEdge<object, object>(revueViewModel, childViewModel, "Enregistrement"));
                }
                revueViewModel.Children.Add(node);
            }
            return revueViewModel;
        }

        /// <summary>
        /// Post-order walk: a node is expanded when it is a matched work or recording, or when any
        /// descendant is. Headers and truncation markers match only through their descendants, so
        /// markers, which have no children, always end collapsed.
        /// </summary>
        private static bool UpdateIsExpanded(ItemViewModel tvi)
        {
            // Un node est développé s'il représente
            bool hasMatch = false;
                        
            // .. une oeuvre correspondante ...
            var node = tvi as OeuvreNode;
            if (node != null)
            {
                hasMatch = hasMatch || node.Data.IsMatch;
            }
            else
            {
                // ... un enregistrement correspondant ...
                var enregistrementNode = tvi as EnregistrementNode;
                if (enregistrementNode != null)
                {
                    hasMatch = hasMatch || enregistrementNode.Data.IsMatch;
                }
            }

            // ... ou si l'un de ses enfant l'est ...
            foreach (ItemViewModel child in tvi.Children)
            {
                // The non-short-circuit |= still calls the method on every remaining child after a
                // match. With ||, later siblings would keep stale flags.
                hasMatch |= UpdateIsExpanded(child);
            }

            // ... mettre `hasMatch' pour ce node ...
            tvi.IsExpanded = hasMatch;

            // ... et le retourner aux appelants.
            return hasMatch;
        }

        /// <summary>
        /// Applies the recursive pass to each root item; the return values are not needed here.
        /// </summary>
        private void UpdateIsExpanded()
        {
            foreach (ItemViewModel node in m_Items)
            {
                UpdateIsExpanded(node);
            }
        }

        /// <summary>
        /// Depth-first over all descendants. Only work nodes are refreshed; recordings, reviews and
        /// headers are walked through but not notified.
        /// </summary>
        private static void RefreshTree(IEnumerable<ItemViewModel> items)
        {
            foreach (ItemViewModel item in items)
            {
                if (item is OeuvreNode)
                    ((OeuvreNode)item).Refresh();

                RefreshTree(item.Children);
            }
        }

        /// <summary>
        /// The Can properties of work nodes read Type and OnlyOpp from this tree, but nothing
        /// notifies the nodes when those change; this walk re-notifies every work node so bindings
        /// read the values again.
        /// </summary>
        public void RefreshTree()
        {
            RefreshTree(m_Items);
        }

        #endregion Private methods

        // ------------------------ //
        #region Public Enum/Delegate

        /// <summary>
        /// Types d'nodes de l'arbre.
        /// </summary>
        public enum NodeType
        {
            Oeuvre,
            Revue,
            Enregistrement
        }

        /// <summary>
        /// Type d'arbre d'oeuvre.
        /// </summary>
        public enum TreeType
        {
            /// <summary>
            /// Arbre du résultat d'une recherche control.
            /// </summary>
            RechercheControle,

            /// <summary>
            /// Arbre de création de liaison depuis une oeuvre.
            /// </summary>
            LiaisonOeuvre,

            /// <summary>
            /// Arbre du résultat d'une recherche oeuvre.
            /// </summary>
            RechercheOeuvre,

            /// <summary>
            /// Arbre en readonly.
            /// </summary>
            ReadOnly
        }

        /// <summary>
        /// Handlers receive the node whose command ran, taken from the command's argument.
        /// </summary>
        public delegate void OeuvreCommandHandler(OeuvreNode oeuvreNode);

        public delegate void SerieRevueCommandHandler(SerieRevueNode serieRevueNode);

        public delegate void EnregistrementCommandHandler(EnregistrementNode enregistrementNode);

        #endregion Public Enum/Delegate

        /// <summary>
        /// Arbre des oeuvres vue comme un graphe.
        /// </summary>
        public IBidirectionalGraph<object, TaggedEdge<object, object>> Graph
        {
            get
            {
                return m_Graph;
            }
        }

        #region Public classes

        /// <summary>
        /// Base for every tree entry. It holds only the expansion state and the children, which is
        /// what the expansion pass and RefreshTree walk.
        /// </summary>
        public class ItemViewModel : ViewModelBase
        {
            private ObservableCollection<ItemViewModel> m_Children;

            private bool m_IsExpanded;

            /// <summary>
            /// Etat du node de l'arbre.
            /// </summary>
            public bool IsExpanded
            {
                get
                {
                    return m_IsExpanded;
                }
                set
                {
                    // The change event is raised only on an actual change, so the expansion pass
                    // can reassign the same value without raising spurious notifications.
                    if (value != m_IsExpanded)
                    {
                        m_IsExpanded = value;
                        OnPropertyChanged("IsExpanded");
                    }
                }
            }

            /// <summary>
            /// Liste des enfant.
            /// </summary>
            public ObservableCollection<ItemViewModel> Children
            {
                get
                {
                    // The collection is created on first access, so leaves such as truncation
                    // markers allocate nothing until someone reads Children.
                    if (m_Children == null)
                    {
                        m_Children = new ObservableCollection<ItemViewModel>();
                    }
                    return m_Children;
                }
            }
        }

        /// <summary>
        /// Représente un titre.
        /// </summary>
        public class HeaderItemViewModel : ItemViewModel
        {
            private readonly string m_Header;

            public HeaderItemViewModel(string header)
            {
                m_Header = header;
            }
        }

        /// <summary>
        /// Représente un node d'oeuvre.
        /// </summary>
        public class OeuvreNode : ItemViewModel
        {
            private readonly OeuvreTreeViewModel m_ParentViewModel;

            private ICommand m_ChangeLiaisonOeuvreCommand;
            private ICommand m_CreateFromOeuvreCommand;
            private ICommand m_CreateLiaisonOeuvreCommand;
            private EntiteReference m_EntiteReference;

            /// <summary>
            /// Builds the display strings once from data, so later changes to data are not
            /// reflected. Data must not be null, because its members are read immediately.
            /// </summary>
            internal OeuvreNode(OeuvreTreeViewModel parentViewModel, RechercheControleResultTree.OeuvreNode data, OeuvreNode parentNode)
            {
                {
                    m_ParentViewModel = parentViewModel;
                    IsExpanded = true;
                    Data = data;
                    ParentNode = parentNode;

                    var id = ClientLayer.InstanceData.Instance;
                    CategorieCode = id.Oeuvre.GetCategorieCode(data.IdCategorie);
                    string typeCode = id.Oeuvre.GetTypeCode(data.IdType);
                    // For a category code "O" and a type code "T", this gives "O-T".
                    CategorieType = CategorieCode + "-" + typeCode;
                    NosCalipse = StringUtils.IdsToString(data.NosCalipse, nc => nc, ", ");
                    Date1erePublication = data.Date1erePublication;
                    DateFinPublication = data.DateFinPublication;
                    // Genres stays null when the work has no genres; NosCalipse is always
                    // assigned.
                    if (data.IdGenre.Count > 0)
                        Genres = StringUtils.IdsToString(data.IdGenre, id.Oeuvre.GetGenre, ", ");
                }

                // Both lists start empty and are filled by ConvertOeuvreNode right after
                // construction.
                AllContributionsAuteur = new List<EntiteReferenceLibelle>();
                ExtraContributionsAuteur = new List<EntiteReferenceLibelle>();
            }

            // --------------- //
            #region Properties

            /// <summary>
            /// Oeuvre représentée par le node.
            /// </summary>
            public RechercheControleResultTree.OeuvreNode Data { get; private set; }
            public string CategorieCode { get; private set; }
            public string CategorieType { get; private set; }
            public string NosCalipse { get; private set; }
            public List<EntiteReferenceLibelle> AllContributionsAuteur { get; private set; }
            public List<EntiteReferenceLibelle> ExtraContributionsAuteur { get; private set; }
            public string Date1erePublication { get; private set; }
            public string DateFinPublication { get; private set; }
            public string Genres { get; private set; }
            public OeuvreNode ParentNode { get; private set; }

            #endregion

            // ---------------- //
            #region Public API

            /// <summary>
            /// Provoque le rafraichissement de l'affichage.
            /// </summary>
            public void Refresh()
            {
                // An empty property name is the INotifyPropertyChanged convention for "all
                // properties", so every binding on the node, including the Can properties, reads
                // its value again.
                OnPropertyChanged(String.Empty);
            }

            #endregion

            // ----------------- //
            #region IDataHolder

            /// <summary>
            /// Retourne la référence de l'oeuvre.
            /// </summary>
            public EntiteReference EntiteReference
            {
                get
                {
                    if (m_EntiteReference == null)
                    {
                        // Uses only the first id in Data.IdsOeuvre, so the list needs at least one
                        // entry. The result is cached after the first read.
                        m_EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdOeuvre, Data.IdsOeuvre[0]);
                    }
                    return m_EntiteReference;
                }
            }

            #endregion IDataHolder

            // ---------------- //
            #region Commands

            public bool CanCreateFromOeuvre
            {
                get
                {
                    // Forwards this node to the tree's check, so the value follows the tree's Type
                    // at the time of reading.
                    return m_ParentViewModel.CanCreateFromOeuvre(this);
                }
            }

            /// <summary>
            /// Commande pour la création d'enregistrements depuis l'oeuvre.
            /// </summary>
            public ICommand CreateFromOeuvreCommand
            {
                get
                {
                    if (m_CreateFromOeuvreCommand == null)
                    {
                        // Built once on first read. It holds no reference to this node, so the
                        // node it checks and passes to the event is whatever arrives as the
                        // command's argument.
                        m_CreateFromOeuvreCommand = new DelegateCommand<OeuvreNode>(
                            m_ParentViewModel.ExecuteCreateFromOeuvre, m_ParentViewModel.CanCreateFromOeuvre);
                    }
                    return m_CreateFromOeuvreCommand;
                }
            }

            public bool CanChangeLiaisonOeuvre
            {
                get
                {
                    return m_ParentViewModel.CanChangeLiaisonOeuvre(this);
                }
            }

            /// <summary>
            /// Commande pour changer l'oeuvre cible d'une liaison.
            /// </summary>
            public ICommand ChangeLiaisonOeuvreCommand
            {
                get
                {
                    if (m_ChangeLiaisonOeuvreCommand == null)
                    {
                        // Like the other work commands, it acts on its argument, so a binding must
                        // pass the node for the match check in CanChangeLiaisonOeuvre to see it.
                        m_ChangeLiaisonOeuvreCommand = new DelegateCommand<OeuvreNode>(
                            m_ParentViewModel.ExecuteChangeLiaisonOeuvre, m_ParentViewModel.CanChangeLiaisonOeuvre);
                    }
                    return m_ChangeLiaisonOeuvreCommand;
                }
            }

            public bool CanCreateLiaisonOeuvre
            {
                get
                {
                    return m_ParentViewModel.CanCreateLiaisonOeuvre(this);
                }
            }

            /// <summary>
            /// Commande pour créer la liaison entre une oeuvre feuille et l'oeuvre recherchée.
            /// </summary>
            public ICommand CreateLiaisonOeuvreCommand
            {
                get
                {
                    if (m_CreateLiaisonOeuvreCommand == null)
                    {
                        m_CreateLiaisonOeuvreCommand = new DelegateCommand<OeuvreNode>(
                            m_ParentViewModel.ExecuteCreateLiaisonOeuvre, m_ParentViewModel.CanCreateLiaisonOeuvre);
                    }
                    return m_CreateLiaisonOeuvreCommand;
                }
            }

            #endregion Commands
        }

        /// <summary>
        /// Représente un node d'enregistrement.
        /// </summary>
        public class EnregistrementNode : ItemViewModel
        {
            private readonly OeuvreTreeViewModel m_ParentViewModel;
            private ICommand m_LinkCommand;
            private ICommand m_ClonerCommand;
            private EntiteReference m_EntiteReference;

            /// <summary>
            /// Each optional display string stays null when its source is absent or empty: no
            /// publication date, no EAN, no brand, or no series.
            /// </summary>
            internal EnregistrementNode(OeuvreTreeViewModel parentViewModel, RechercheControleResultTree.EnregistrementNode data)
            {
                m_ParentViewModel = parentViewModel;
                Data = data;
                if (data.DateParution.HasValue)
                    DateParution = data.DateParution.Value.ToDisplayDate();
                if (data.EAN.Count > 0)
                    EANs = StringUtils.IdsToString(data.EAN, ean => ean, ", ");
                if (data.Marques.Count > 0)
                    Marques = StringUtils.IdsToString(data.Marques, m => m.Libelle, ", ");
                if (data.Series.Count > 0)
                    Series = StringUtils.IdsToString(data.Series, s => s.Libelle, ", ");
            }

            /// <summary>
            /// Enregistrement représenté par ce node.
            /// </summary>
            public RechercheControleResultTree.EnregistrementNode Data { get; private set; }

            public string EANs { get; private set; }
            public string DateParution { get; private set; }
            public string Marques { get; private set; }
            public string Series { get; private set; }
            public string Revues { get; private set; }

            public EntiteReference EntiteReference
            {
                get
                {
                    if (m_EntiteReference == null)
                    {
                        // Built from Data.IdEnregistrement on first read and cached; Data must be
                        // set, which the constructor always does.
                        m_EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, Data.IdEnregistrement);
                    }
                    return m_EntiteReference;
                }
            }

            public bool CanLinkEnregistrement
            {
                get
                {
                    // Enabled only while the tree's Type is RechercheControle.
                    return m_ParentViewModel.CanLinkEnregistrement(this);
                }
            }

            public ICommand LinkEnregistrementCommand
            {
                get
                {
                    if (m_LinkCommand == null)
                    {
                        m_LinkCommand = new DelegateCommand<EnregistrementNode>(
                            m_ParentViewModel.ExecuteLinkEnregistrement, m_ParentViewModel.CanLinkEnregistrement);
                    }
                    return m_LinkCommand;
                }
            }

            public bool CanCloneEnregistrement
            {
                get
                {
                    return m_ParentViewModel.CanClonerEnregistrement(this);
                }
            }
            public ICommand ClonerEnregistrementCommand
            {
                get
                {
                    if (m_ClonerCommand == null)
                    {
                        // Built once; the recording it clones comes from the command's argument,
                        // not from this node.
                        m_ClonerCommand = new DelegateCommand<EnregistrementNode>(
                            m_ParentViewModel.ExecuteClonerEnregistrement, m_ParentViewModel.CanClonerEnregistrement);
                    }
                    return m_ClonerCommand;
                }
            }
        }

        /// <summary>
        /// Représente un node de revue.
        /// </summary>
        public class SerieRevueNode : ItemViewModel
        {
            private readonly OeuvreTreeViewModel m_ParentViewModel;
            private EntiteReference m_EntiteReference;
            private ICommand m_CreateFromRevueCommand;

            /// <summary>
            /// Keeps only the back reference and the data; its recordings header is added by
            /// ConvertSerieRevueNode.
            /// </summary>
            internal SerieRevueNode(OeuvreTreeViewModel parentViewModel, RechercheControleResultTree.SerieRevueNode data)
            {
                m_ParentViewModel = parentViewModel;
                Data = data;
            }

            /// <summary>
            /// Revue représentée par ce node.
            /// </summary>
            public RechercheControleResultTree.SerieRevueNode Data { get; private set; }

            public bool CanCreateFromRevue
            {
                get
                {
                    return m_ParentViewModel.CanCreateFromRevue(this);
                }
            }

            public ICommand CreateFromRevueCommand
            {
                get
                {
                    if (m_CreateFromRevueCommand == null)
                    {
                        m_CreateFromRevueCommand = new DelegateCommand<SerieRevueNode>( 
                            m_ParentViewModel.ExecuteCreateFromRevue, m_ParentViewModel.CanCreateFromRevue);
                    }
                    return m_CreateFromRevueCommand;
                }
            }
            public EntiteReference EntiteReference
            {
                get
                {
                    if (m_EntiteReference == null)
                    {
                        // Built from Data.IdSerieRevue with the series entity type on first read,
                        // then cached.
                        m_EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdSerie, Data.IdSerieRevue);
                    }
                    return m_EntiteReference;
                }
            }
        }

        /// <summary>
        /// Placeholder shown at the root after a section that the search cut short; NodeType tells
        /// which section it closes. It has no children, so it never expands.
        /// </summary>
        public class TruncatedNode : ItemViewModel
        {
            private readonly NodeType m_NodeType;

            internal TruncatedNode(NodeType nodeType)
            {
                m_NodeType = nodeType;
            }

            public NodeType NodeType
            {
                get { return m_NodeType; }
            }
        }

        #endregion Public classes
    }
}
