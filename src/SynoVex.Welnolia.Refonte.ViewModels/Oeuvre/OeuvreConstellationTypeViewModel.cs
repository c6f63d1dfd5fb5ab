/*
 * Loads a work's constellation-type record and its master tree from domain services, then turns
 * the tree into a QuickGraph bidirectional graph of node view models for display. The user can
 * attach the edited work to another master, detach it, or load another constellation into the same
 * graph, and each of these marks the fiche as changed. The record, the current node and the graph
 * are shared by every method here. Saving writes the record and, when the service reports works
 * that would become obsolete, asks whether to delete them before sending the update again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using WelnoliaUtility;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Graph;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using QuickGraph;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
    /// <summary>
    /// ViewModel du fragment de vue <see cref="OeuvreConstellationTypeView"/>.
    /// </summary>
    public class OeuvreConstellationTypeViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Id of the edited work: used to fetch its record, as the first tree root, and to find the
        /// current node through IdsOeuvre.Contains.
        /// </summary>
        private readonly int m_IdOeuvre;
        private OeuvreConstellationType m_OeuvreConstellationType;
        /// <summary>
        /// Set during the tree walk; if several nodes hold m_IdOeuvre, the last one visited in
        /// depth-first order is kept.
        /// </summary>
        private LocalOeuvreNodeViewModel m_CurrentNode;
        /// <summary>
        /// Vertices are LocalOeuvreNodeViewModel instances; edges run from master to dependant work
        /// and are tagged with a short type string.
        /// </summary>
        public BidirectionalGraph<object, TaggedEdge<object, object>> Graph { get; private set; }
        public ICommand ChangeMaitreCommand { get; private set; }
        public ICommand UnlinkCommand { get; private set; }
        public ICommand PickOtherOeuvreCommand { get; private set; }

        public OeuvreConstellationTypeViewModel(int idOeuvre)
        {
            m_IdOeuvre = idOeuvre;

            Graph = new BidirectionalGraph<object, TaggedEdge<object, object>>();
            // The commands must exist before any node is built, because LocalOeuvreNodeViewModel
            // copies these references in its constructor.
            ChangeMaitreCommand = new DelegateCommand<LocalOeuvreNodeViewModel>(ChangeMaitre, CanChangeMaitre);
            UnlinkCommand = new DelegateCommand(Unlink, CanUnlink);
            PickOtherOeuvreCommand = new DelegateCommand(PickOtherOeuvre);

            Reload();
        }

        #region HasError ::: Non implémenté pour le moment!

        /// <summary>
        /// Returning null reports no validation error, so nothing here blocks a save.
        /// </summary>
        public override string Error { get { return null; } }

        public override string this[string columnName]
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Requires a current node: its genre list edit is closed and its expected type copied into
        /// the record before the first update call.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            // IdsGenreOeuvre est géré à part
            if ( m_CurrentNode == null ) throw new InvalidOperationException();
            m_CurrentNode.IdsGenreOeuvre.EndEdit();
            m_OeuvreConstellationType.IdType = m_CurrentNode.Content.ExpectedIdType;

            m_OeuvreConstellationType.PrepareForUpdate();

            int[] idsObsoletes;
            var methode = "Oeuvre/Constellation_PDS/Enregistrer";
            // Missing TraceLog or TraceLogPath settings fall back to empty strings; the trace
            // wraps only the first service call.
            var trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", methode);
            trace.BeginTrace();
            using (var service = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                idsObsoletes = service.Proxy.UpdateOeuvreConstellationType(m_OeuvreConstellationType);
            }
            trace.EndTrace();

            // A null result means the service reported no obsolete works, so no question is asked
            // and no second call is made.
            if ( idsObsoletes != null )
            {
                var strIdsObsoletes = idsObsoletes.IdsToString(SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre.NoCalipse, ", ");
                // With one id the singular message is used; with two or more, or an empty array,
                // the plural list form is used.
                var text = idsObsoletes.Length == 1
                    ? String.Format("L'œuvre {0} va devenir obsolète. Voulez-vous la supprimer?", strIdsObsoletes)
                    : String.Format("Les œuvres suivantes vont devenir obsolètes: {0}\nVoulez-vous les supprimer?", strIdsObsoletes);
                var result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.Yes | MessageBoxReply.No | MessageBoxReply.Cancel, text, "Attention!");
                // Cancel skips the second call; Yes sends forceSuppressionObsolete true and No
                // sends false.
                if ( result != MessageBoxReply.Cancel )
                {
                    var forceSuppressionObsolete = result == MessageBoxReply.Yes;
                    using (var service = ServiceFactory.CreateService<IOeuvreDomainService>())
                    {
                        service.Proxy.UpdateOeuvreConstellationType(m_OeuvreConstellationType, forceSuppressionObsolete);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The record is fetched first because the current node's constructor reads its
        /// IdsGenreOeuvre; the result is true only if the walk found the edited work.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            using ( var service = ServiceFactory.CreateService<IOeuvreDomainService>() )
                m_OeuvreConstellationType = service.Proxy.GetOeuvreConstellationType(m_IdOeuvre);
            
            LoadOeuvreMaitreTree(m_IdOeuvre);
            return m_CurrentNode != null;
        }

        protected override void ClearImplementation()
        {
            m_OeuvreConstellationType = null;
            m_CurrentNode = null;

            // A new graph instance is assigned and announced so bound views pick up the empty
            // graph.
            Graph = new BidirectionalGraph<object, TaggedEdge<object, object>>();
            OnPropertyChanged("Graph");
        }

        #region OeuvreMaitre

        /// <summary>
        /// Adds the tree to the existing Graph without clearing it, so PickOtherOeuvre shows the
        /// new constellation next to the current one. Errors are shown in a dialog and swallowed,
        /// which can leave a partly built graph and m_CurrentNode unset.
        /// </summary>
        private void LoadOeuvreMaitreTree(int idoeuvre)
        {
            try
            {
                RechercheControleResultTree.OeuvreNode root;
                using (var service = ServiceFactory.CreateService<IEnregistrementService>())
                {
                    root = service.Proxy.GetOeuvreMaitreTree(idoeuvre);
                }
                ConvertToGraphNode(root, null, false);
            }
            catch ( Exception exception )
            {
                ExceptionDialogViewModel.ShowDialog(exception);
            }
        }

        /// <summary>
        /// Depth-first walk that sets each node's master to its parent's content and links it to
        /// the parent. isChildOfCurrent spreads to every descendant: for A → B (current) → C, A
        /// gets false/false, B is current, and C gets isChildOfCurrent true.
        /// </summary>
        private LocalOeuvreNodeViewModel ConvertToGraphNode(RechercheControleResultTree.OeuvreNode oeuvreNode, LocalOeuvreNodeViewModel parent, bool isChildOfCurrent)
        {
            var isCurrentOeuvre = oeuvreNode.IdsOeuvre.Contains(m_IdOeuvre);

            var visualData = new OeuvreNodeViewModel(oeuvreNode);
            if ( parent == null )
                visualData.SetOeuvreMaitre(null);
            else
                visualData.SetOeuvreMaitre(parent.Content);
            var result = new LocalOeuvreNodeViewModel(this, visualData, isCurrentOeuvre, isChildOfCurrent);
            if ( isCurrentOeuvre )
                m_CurrentNode = result;

            // A root has no parent, so it is added as a lone vertex; every other node arrives with
            // its incoming edge.
            if ( parent == null )
                Graph.AddVertex(result);
            else
                AddVerticesAndEdge(parent, result);

            foreach ( var child in oeuvreNode.Oeuvres )
            {
                ConvertToGraphNode(child, result, isCurrentOeuvre || isChildOfCurrent);
            }
            return result;
        }

        private void AddVerticesAndEdge(LocalOeuvreNodeViewModel source, LocalOeuvreNodeViewModel target)
        {
            string type;
            // The tag comes from the target's type: a princeps target gives "O-P", a derived one
            // "O-D", a secondary one "O-S", and any other id "?".
            switch ( target.Content.Data.IdType )
            {
                case Constants.Oeuvre.Type.IdPrinceps:
                    type = "O-P";
                    break;
                case Constants.Oeuvre.Type.IdDerive:
                    type = "O-D";
                    break;
                case Constants.Oeuvre.Type.IdSecondaire:
                    type = "O-S";
                    break;
                default:
                    type = "?";
                    break;
            }

            Graph.AddVerticesAndEdge(new TaggedEdge<object, object>(source, target, type));
        }

        /// <summary>
        /// Removing all incoming edges first keeps the current node with at most one master edge.
        /// The new edge's tag uses the current node's existing IdType, which is not changed here.
        /// </summary>
        private void ChangeMaitre(LocalOeuvreNodeViewModel newMaitre)
        {
            m_OeuvreConstellationType.IdOeuvreMaitre = newMaitre.Content.EntiteReference.Id;
            // supprimer ancienne arête menant à m_CurrentNode
            Graph.ClearInEdges(m_CurrentNode);
            // ajouter nouveau sommet / arête
            AddVerticesAndEdge(newMaitre, m_CurrentNode);
            // mettre à jour le viewmodel concerné
            m_CurrentNode.Content.SetOeuvreMaitre(newMaitre.Content);
            IsChanged = true;
        }
        /// <summary>
        /// Disabled for a null parameter or for the node that is already the recorded master.
        /// </summary>
        private bool CanChangeMaitre(LocalOeuvreNodeViewModel newMaitre)
        {
            if ( newMaitre == null ) return false;
            if ( newMaitre.Content.EntiteReference.Id == m_OeuvreConstellationType.IdOeuvreMaitre ) return false;
            return true;
        }

        /// <summary>
        /// The current node stays in the graph, but with no incoming edge and no master.
        /// </summary>
        private void Unlink()
        {
            m_OeuvreConstellationType.IdOeuvreMaitre = null;
            // supprimer ancienne arête menant à m_CurrentNode
            Graph.ClearInEdges(m_CurrentNode);
            m_CurrentNode.Content.SetOeuvreMaitre(null);
            IsChanged = true;
        }
        private bool CanUnlink()
        {
            // Enabled while the record still names a master.
            return m_OeuvreConstellationType.IdOeuvreMaitre != null;

        }

        /// <summary>
        /// The search is limited to the current node's category. Only a confirmed dialog with a
        /// checked item loads that work's tree; IdOeuvreMaitre stays unchanged until ChangeMaitre
        /// is run on a node of the new tree.
        /// </summary>
        private void PickOtherOeuvre()
        {
            var query = new OeuvreQuery();
            query.IdCategorie.Add(m_CurrentNode.Content.Data.IdCategorie);
            var vm = new OeuvrePickerViewModel(true, query);
            if( vm.ExecuteDialog("OeuvrePicker", "DialogWindow", "Rechercher une autre constellation") == true )
            {
                var data = vm.List.CheckedListData;
                var newId = data == null ? (int?) null : data.EntiteReference.Id;
                if ( newId != null )
                {
                    LoadOeuvreMaitreTree(newId.Value);
                    IsChanged = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Subscribed only for the current node's genre list, so any property change there marks
        /// the fiche as changed.
        /// </summary>
        private void IdsGenreOeuvre_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        /// <summary>
        /// Wraps an OeuvreNodeViewModel for the graph. It shares the parent's commands and uses
        /// flags to say which commands the view should offer on this node.
        /// </summary>
        public class LocalOeuvreNodeViewModel : ViewModelBase
        {
            public OeuvreNodeViewModel Content { get; private set;  }
            public ICommand ChangeMaitreCommand { get; private set; }
            public bool HasChangeMaitreCommand { get; private set; }
            public ICommand UnlinkCommand { get; private set; }
            public bool HasUnlinkCommand { get; private set; }
            public CheckedIdListViewModelShort IdsGenreOeuvre { get; private set; }
           
            /// <summary>
            /// isCurrent comes from the tree walk: any of the node's ids may be the edited work.
            /// </summary>
            public LocalOeuvreNodeViewModel(OeuvreConstellationTypeViewModel cvm, OeuvreNodeViewModel onvm, bool isCurrent, bool isChildOfCurrent)
            {
                Content = onvm;
                ChangeMaitreCommand = cvm.ChangeMaitreCommand;
                // The current node and its descendants cannot become a master, which prevents
                // cycles; in the A → B → C example only A offers the command.
                HasChangeMaitreCommand = !isCurrent && !isChildOfCurrent;
                UnlinkCommand = cvm.UnlinkCommand;
                HasUnlinkCommand = isCurrent;
                // Only the current node edits genres: the list is built from the record's ids and
                // the global genre list. BeginEdit is paired with the EndEdit call in
                // SaveImplementation.
                if ( isCurrent )
                {
                    var genres = InstanceData.Instance.Oeuvre.GenreList;
                    IdsGenreOeuvre = new CheckedIdListViewModelShort(cvm.m_OeuvreConstellationType.IdsGenreOeuvre, genres) {MaxContentLibelles = Int32.MaxValue};
                    IdsGenreOeuvre.PropertyChanged += cvm.IdsGenreOeuvre_PropertyChanged;
                    IdsGenreOeuvre.BeginEdit();
                }
            }
        }
    }
}
