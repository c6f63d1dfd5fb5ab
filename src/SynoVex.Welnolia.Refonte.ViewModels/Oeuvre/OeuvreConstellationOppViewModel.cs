/*
 * Lets the user choose which works, shown as trees, belong to an OPP constellation and set a
 * TitreDependant flag for each, with the current choice held in m_Opps, a map from work id to that
 * flag. ReloadImplementation loads the constellation, seeds m_Opps from it, asks
 * IEnregistrementService for the master trees of those ids and turns each tree into a QuickGraph
 * BidirectionalGraph of LocalOeuvreNodeViewModel vertices. Ticking a node or changing its flag
 * updates m_Opps through a PropertyChanged handler, and PickOtherOeuvre adds a picked OPP work
 * plus its tree. SaveImplementation rebuilds OppDataCollection from m_Opps and sends it.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.ViewModels.Graph;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.WCF;
    using QuickGraph;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using SynoVex.Welnolia.Refonte.Search.Oeuvre;

    public class OeuvreConstellationOppViewModel : FichePartEditViewModelBase
    {
        private readonly int m_IdOeuvre;
        private OeuvreConstellationOpp m_OeuvreConstellationOpp;
        /// <summary>
        /// Selected works keyed by the first id of each node, valued by TitreDependant; save sends
        /// exactly this map, and graph nodes only mirror it.
        /// </summary>
        private Dictionary<int, bool> m_Opps;
        /// <summary>
        /// One graph per master tree; reload and picking another work only ever append to it.
        /// </summary>
        public ObservableCollection<BidirectionalGraph<object, TaggedEdge<object, object>>> Graphs { get; private set; }
        public ICommand PickOtherOeuvreCommand { get; private set; }

        public OeuvreConstellationOppViewModel(int idOeuvre)
        {
            m_IdOeuvre = idOeuvre;
            Graphs = new ObservableCollection<BidirectionalGraph<object, TaggedEdge<object, object>>>();
            this.PickOtherOeuvreCommand = new DelegateCommand(this.PickOtherOeuvre);
            Reload();
        }

        public override string Error
        {
            get { return string.Empty; }
        }

        public override string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        protected override EventArgs SaveImplementation()
        {
            // Each map entry becomes one LocalOppData, for example {12: true, 30: false} gives two
            // entries with those ids and flags.
            m_OeuvreConstellationOpp.OppDataCollection = m_Opps
                .Select(kv => new OeuvreConstellationOpp.LocalOppData { IdOpp = kv.Key, TitreDependant = kv.Value })
                .ToList();

            // Runs after the collection is replaced, so it works on the current selection.
            m_OeuvreConstellationOpp.PrepareForUpdate();

            using (var oeuvreServiceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                oeuvreServiceHolder.Proxy.UpdateOeuvreConstellationOpp(m_OeuvreConstellationOpp);
            }

            return null; // No extra info
        }

        protected override bool ReloadImplementation()
        {
            using (var serviceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                m_OeuvreConstellationOpp = serviceHolder.Proxy.GetOeuvreConstellationOpp(m_IdOeuvre);
            }

            // ToDictionary throws ArgumentException if the loaded collection holds the same IdOpp
            // twice.
            m_Opps = m_OeuvreConstellationOpp.OppDataCollection
                .ToDictionary(x => x.IdOpp, x => x.TitreDependant);

            List<RechercheControleResultTree.OeuvreNode> oeuvreTree;
            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
            {
                // Trees for all selected ids are requested in one call, and each returned tree
                // becomes its own graph.
                oeuvreTree = serviceHolder.Proxy.GetOeuvreMaitreTrees(this.m_Opps.Keys);
            }

            foreach (var item in oeuvreTree)
            {
                var bg = new BidirectionalGraph<object, TaggedEdge<object, object>>();
                ConvertToGraphNode(bg, item, null);
                this.Graphs.Add(bg);
            }

            return true;
        }

        protected override void ClearImplementation()
        {
            // m_Opps is left as it is; the next reload replaces it.
            m_OeuvreConstellationOpp = null;
            Graphs.Clear();
        }

        /// <summary>
        /// Service errors are shown in an exception dialog rather than thrown, so the entry
        /// PickOtherOeuvre already put in m_Opps stays even when no graph is added.
        /// </summary>
        private void AddOeuvreMaitreTree(int idoeuvre)
        {

            try
            {
                RechercheControleResultTree.OeuvreNode oeuvreTree;
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                {
                    oeuvreTree = serviceHolder.Proxy.GetOeuvreMaitreTree(idoeuvre);
                }

                var bg = new BidirectionalGraph<object, TaggedEdge<object, object>>();
                ConvertToGraphNode(bg, oeuvreTree, null);
                this.Graphs.Add(bg);
                OnPropertyChanged("Graphs");
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Walks the tree depth first, creating one vertex per node: the root is added alone, and
        /// each child is joined to its parent by a tagged edge; returns the vertex made for
        /// oeuvreNode.
        /// </summary>
        private LocalOeuvreNodeViewModel ConvertToGraphNode(BidirectionalGraph<object, TaggedEdge<object, object>> graph, RechercheControleResultTree.OeuvreNode oeuvreNode, LocalOeuvreNodeViewModel parent)
        {
            var onvm = new OeuvreNodeViewModel(oeuvreNode);

            if (parent == null)
            {
                onvm.SetOeuvreMaitre(null);
            }
            else
            {
                onvm.SetOeuvreMaitre(parent.Content);
            }

            var lvm = new LocalOeuvreNodeViewModel(this, onvm);

            bool check;
            // A node starts checked only when its first id is in m_Opps, for example m_Opps {12:
            // true} checks a node with IdsOeuvre [12] and sets its flag true; other nodes start
            // unchecked with a false flag.
            if (m_Opps.TryGetValue(oeuvreNode.IdsOeuvre[0], out check))
            {
                lvm.IsChecked = true;
                lvm.TitreDependant = check;
            }
            else
            {
                lvm.IsChecked = false;
                lvm.TitreDependant = false;
            }

            // Subscribed after the initial values are set, so that setup neither changes m_Opps
            // nor sets IsChanged.
            lvm.PropertyChanged += LocalOeuvreNodeViewModel_PropertyChanged;

            if (parent == null)
            {
                graph.AddVertex(lvm);
            }
            else
            {
                AddVerticesAndEdge(graph, parent, lvm);
            }

            // Recursion depth equals tree depth.
            foreach (var item in oeuvreNode.Oeuvres)
            {
                ConvertToGraphNode(graph, item, lvm);
            }

            return lvm;
        }

        private void LocalOeuvreNodeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Checking stores the node's current flag; unchecking removes the id, which also
                // drops the selection for any other node sharing that first id.
                case "IsChecked":
                    var lnvm = (LocalOeuvreNodeViewModel)sender;
                    var oeuvreId = lnvm.Content.Data.IdsOeuvre[0];
                    if (lnvm.IsChecked)
                    {
                        // Overwrites any entry already present, for example when a duplicate
                        // node of the same work is ticked a second time.
                        m_Opps[oeuvreId] = lnvm.TitreDependant;
                    }
                    else
                    {
                        m_Opps.Remove(oeuvreId);
                    }
                    IsChanged = true;
                    break;

                // Flag changes reach m_Opps only for checked nodes; an unchecked node keeps its
                // flag and stores it once checked, though IsChanged is set in both cases.
                case "TitreDependant":
                    var lnvm2 = (LocalOeuvreNodeViewModel)sender;
                    var oeuvreId2 = lnvm2.Content.Data.IdsOeuvre[0];
                    if (lnvm2.IsChecked)
                    {
                        m_Opps[oeuvreId2] = lnvm2.TitreDependant;
                    }
                    IsChanged = true;
                    break;
            }
        }

        /// <summary>
        /// Graph vertex that wraps an OeuvreNodeViewModel; its setters notify only on a real
        /// change, which keeps the handler from rewriting m_Opps for no reason.
        /// </summary>
        public class LocalOeuvreNodeViewModel : ViewModelBase
        {
            private readonly OeuvreConstellationOppViewModel m_OeuvreConstellationOppViewModel;
            private bool m_Checked;
            private bool m_TitreDependant;

            public OeuvreNodeViewModel Content { get; private set; }

            public bool IsChecked
            {
                get
                {
                    return m_Checked;
                }
                set
                {
                    if (value != m_Checked)
                    {
                        m_Checked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }

            public bool TitreDependant
            {
                get
                {
                    return m_TitreDependant;
                }
                set
                {
                    if (value != m_TitreDependant)
                    {
                        m_TitreDependant = value;
                        OnPropertyChanged("TitreDependant");
                    }
                }
            }

            public LocalOeuvreNodeViewModel(OeuvreConstellationOppViewModel ocovm, OeuvreNodeViewModel onvm)
            {
                this.Content = onvm;
                this.m_OeuvreConstellationOppViewModel = ocovm;
            }
        }

        /// <summary>
        /// The tag comes from the child's IdType: "O-P" for IdPrinceps, "O-D" for IdDerive, "O-S"
        /// for IdSecondaire, and "?" otherwise.
        /// </summary>
        private void AddVerticesAndEdge(BidirectionalGraph<object, TaggedEdge<object, object>> graph, LocalOeuvreNodeViewModel source, LocalOeuvreNodeViewModel target)
        {
            string tag;

            switch (target.Content.Data.IdType)
            {
                case Constants.Oeuvre.Type.IdPrinceps:
                    tag = "O-P";
                    break;
                case Constants.Oeuvre.Type.IdDerive:
                    tag = "O-D";
                    break;
                case Constants.Oeuvre.Type.IdSecondaire:
                    tag = "O-S";
                    break;
                default:
                    tag = "?";
                    break;
            }

            // QuickGraph's AddVerticesAndEdge also adds missing vertices, which is how each child
            // vertex enters the graph.
            graph.AddVerticesAndEdge(new TaggedEdge<object, object>(source, target, tag));
        }

        /// <summary>
        /// Opens a picker fixed to the OPP category with the filter locked and reads its
        /// CheckedListData; a cancelled dialog or no checked row adds nothing.
        /// </summary>
        private void PickOtherOeuvre()
        {
            Search.Oeuvre.OeuvreQuery criteria = new Search.Oeuvre.OeuvreQuery();
            criteria.IdCategorie.Add((byte)Constants.Oeuvre.CatégorieEnum.OPP);

            OeuvrePickerViewModel oeuvrePickerViewModel = new OeuvrePickerViewModel(true, criteria);
            oeuvrePickerViewModel.Query.IsIdCategorieEnabled = false;

            var dialogResult = oeuvrePickerViewModel.ExecuteDialog("OeuvrePicker", "DialogWindow", "ajouter une œuvre OPP");

            if (dialogResult ?? false)
            {
                var checkedEl = oeuvrePickerViewModel.List.CheckedListData;
                var idoeuvre = checkedEl == null ? null : (int?)checkedEl.EntiteReference.Id;
                if (idoeuvre != null)
                {
                    // The indexer overwrites an existing entry, so picking an already selected
                    // work resets its flag to false and appends a second graph for it; the root of
                    // the new tree then starts checked because its id is in m_Opps.
                    this.m_Opps[idoeuvre.Value] = false;
                    IsChanged = true;
                    this.AddOeuvreMaitreTree(idoeuvre.Value);
                }
            }
        }
    }
}
