/*
 * Builds a QuickGraph bidirectional graph of one legal actor's constellation and lets the user
 * add, edit and delete relational links between actors. Reload first loads the editable link set
 * for the reference actor, then AddConstellation fetches the constellation from the societe
 * service and AddToGraph merges it in. AddToGraph adds actor vertices first, then relational
 * edges, then commercial and editorial department vertices, because the later steps look actors up
 * by id. Graph, the id-to-vertex dictionary and the link set are shared state: add, edit and
 * delete commands change the set and the graph together, and save sends the whole set back. Nested
 * view models act as edge tags and as link dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using System.Windows.Media;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Graph;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using QuickGraph;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class ActeurJuridiqueConstellationViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Reference actor whose link set is loaded and saved; its constellation is the first one
        /// merged into the graph.
        /// </summary>
        readonly EntiteReference m_EntiteReference;
        
        /// <summary>
        /// Maps each actor id to its graph vertex. AddToGraph fills it and ClearImplementation
        /// empties it. Links and departments use it to find their endpoints, and
        /// PickOtherConstellation uses it to skip actors already shown.
        /// </summary>
        private Dictionary<int, LocalActeurJuridiqueNodeViewModel> m_ActeurJuridiqueDict = new Dictionary<int, LocalActeurJuridiqueNodeViewModel>();

        /// <summary>
        /// Editable link set for the reference actor. Add and delete change its membership, edits
        /// write into its objects, and SaveImplementation sends it whole.
        /// </summary>
        private ActeurJuridiqueLienRelationnel m_ActeurJuridiqueLienRelationnel;

        /// <summary>
        /// Vertices are the Local*NodeViewModel wrappers. An edge's Tag is a
        /// LienRelationnelViewModel for a relational link, or a LienTagViewModel for an
        /// actor-to-department link.
        /// </summary>
        public BidirectionalGraph<object, TaggedEdge<object, object>> Graph { get; private set; }
        public ICommand AddLienRelationnelCommand { get; private set; }
        /// <summary>
        /// Kept private because they are handed to each editable LienRelationnelViewModel, so every
        /// edge carries its own edit and delete commands.
        /// </summary>
        private ICommand m_EditLienRelationnelCommand;
        private ICommand m_DeleteLienRelationnelCommand;
        public ICommand PickOtherConstellationCommand { get; private set; }

        public ActeurJuridiqueConstellationViewModel(EntiteReference entiteReference)
        {
            // Only actor references are accepted; any other entity type throws before anything is
            // loaded.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique)
            {
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite +
                                            " for ActeurJuridiqueConstellationViewModel");
            }
            m_EntiteReference = entiteReference;

            // The commands must exist before Reload. AddToGraph passes the two link commands into
            // editable edge view models, and created later they would be null on every loaded
            // edge.
            m_EditLienRelationnelCommand = new DelegateCommand<LienRelationnelViewModel>(EditLienRelationnel);
            m_DeleteLienRelationnelCommand = new DelegateCommand<LienRelationnelViewModel>(DeleteLienRelationnel);
            AddLienRelationnelCommand = new DelegateCommand(AddLienRelationnel);
            PickOtherConstellationCommand = new DelegateCommand(PickOtherConstellation);

            Reload();
        }

        /// <summary>
        /// No validation happens at this level; link validation lives in the nested link view
        /// models.
        /// </summary>
        public override string Error
        {
            get
            {
                return null;
            }
        }

        public override string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        protected override EventArgs SaveImplementation()
        {
            using (ServiceHolder<IActeurJuridiqueDomainService> acteurJuridiqueDomainServiceHolder =
                ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
            {
                WelnoliaUtility.TraceIt _LogTrace = new WelnoliaUtility.TraceIt(
                    ConfigurationManager.AppSettings["TraceLog"] ?? "", this,
                    MethodBase.GetCurrentMethod().Name,
                    ConfigurationManager.AppSettings["TraceLogPath"] ?? "",
                    "Societe/Constellation/Enregistrer");
                _LogTrace.BeginTrace();
                // Sends the whole set: links added or removed, plus edits, which were written
                // straight into the set's LienRelationnel objects.
                acteurJuridiqueDomainServiceHolder.Proxy.UpdateActeurJuridiqueLienRelationnel(m_ActeurJuridiqueLienRelationnel);
                _LogTrace.EndTrace();
            }
            return null;
        }

        protected override bool ReloadImplementation()
        {
            using (ServiceHolder<IActeurJuridiqueDomainService> acteurJuridiqueDomainServiceHolder =
                ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
            {
                // The set is loaded before AddConstellation because AddToGraph looks each
                // constellation link up in it to decide whether the edge is editable.
                m_ActeurJuridiqueLienRelationnel =
                    acteurJuridiqueDomainServiceHolder.Proxy.GetActeurJuridiqueLienRelationnel(m_EntiteReference.Id);
            }

            AddConstellation(m_EntiteReference);

            return true;
        }

        protected override void ClearImplementation()
        {
            // This is the only place Graph is created, so AddToGraph needs it to have run first.
            // Because a new instance replaces the old one, the notification below is what makes
            // bindings pick it up.
            Graph = new BidirectionalGraph<object, TaggedEdge<object, object>>();
            OnPropertyChanged("Graph");
            // Cleared together with the graph, because Dictionary.Add in AddToGraph would throw on
            // ids left over from a previous load.
            m_ActeurJuridiqueDict.Clear();
        }

        /// <summary>
        /// Wraps an actor node as a vertex. The graph's vertex type is object, so
        /// AddLienRelationnel tells actors apart from departments by this wrapper type.
        /// </summary>
        public class LocalActeurJuridiqueNodeViewModel : ViewModelBase
        {
            public ActeurJuridiqueNodeViewModel Content { get; private set; }

            public LocalActeurJuridiqueNodeViewModel(ActeurJuridiqueConstellationViewModel ajcvm, ActeurJuridiqueNodeViewModel ajnvm)
            {
                Content = ajnvm;
            }
        }

        public class LocalDepartementCommercialNodeViewModel : ViewModelBase
        {
            public DepartementCommercialNodeViewModel Content { get; private set; }

            public LocalDepartementCommercialNodeViewModel(ActeurJuridiqueConstellationViewModel ajcvm, DepartementCommercialNodeViewModel dcnvm)
            {
                Content = dcnvm;
            }
        }

        public class LocalDepartementEditorialNodeViewModel : ViewModelBase
        {
            public DepartementEditorialNodeViewModel Content { get; private set; }

            public LocalDepartementEditorialNodeViewModel(ActeurJuridiqueConstellationViewModel ajcvm, DepartementEditorialNodeViewModel denvm)
            {
                Content = denvm;
            }
        }

        /// <summary>
        /// Tag for actor-to-department edges. It exposes the same drawing property names as
        /// LienRelationnelViewModel, so both tag kinds carry the same set of values.
        /// </summary>
        public class LienTagViewModel
        {
            public bool HasSrcArrow { get; set; }
            public bool HasDstArrow { get; set; }
            public double ArrowScale { get; set; }
            public double StrokeThickness { get; set; }
            public DoubleCollection StrokeDashArray { get; set; }
            public string Text { get; set; }
            public ICommand EditCommand { get; set; }
            public LienRelationnelViewModel LienRelationnel { get; set; }
        }

        /// <summary>
        /// Any failure, from the service call or from merging, is shown in the exception dialog
        /// instead of being thrown. Vertices and edges added before the failure stay in the graph.
        /// </summary>
        private void AddConstellation(EntiteReference entiteReference)
        {
            try
            {
                SocieteConstellation societeConstellation;
                using (var proxyHolder =
                    SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<ISocieteService>())
                {
                    societeConstellation = proxyHolder.Proxy.GetSocieteConstellation(entiteReference, false, false);
                }

                AddToGraph(societeConstellation);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        private void AddToGraph(LienRelationnel lienRelationnel)
        {
            int idajp = lienRelationnel.IdActeurJuridiqueParent;
            int idaje = lienRelationnel.IdActeurJuridiqueEnfant;

            // The indexer throws KeyNotFoundException if either actor is not a vertex yet, so both
            // ends of a link must already be loaded.
            LocalActeurJuridiqueNodeViewModel pajnvm = m_ActeurJuridiqueDict[idajp];
            LocalActeurJuridiqueNodeViewModel cajnvm = m_ActeurJuridiqueDict[idaje];

            LienRelationnelViewModel lienRelationnelViewModel;

            // The first set entry with the same parent/child pair wins. For example, a
            // constellation link 5→8 that matches a set entry 5→8 gets an editable edge wrapping
            // the set's object, so edits reach the save. With no match, the edge is read-only and
            // wraps the constellation's own object.
            LienRelationnel lr = m_ActeurJuridiqueLienRelationnel.LienRelationnelSet.Where(
                dlr => dlr.IdActeurJuridiqueParent == idajp && dlr.IdActeurJuridiqueEnfant == idaje).FirstOrDefault();
            if (lr == null)
            {
                lienRelationnelViewModel = new LienRelationnelViewModel(lienRelationnel);
            }
            else
            {
                lienRelationnelViewModel = new LienRelationnelViewModel(lr, m_EditLienRelationnelCommand,
                                                                            m_DeleteLienRelationnelCommand);
            }

            // The view model is the tag; DeleteLienRelationnel finds the edge again by comparing
            // against this reference.
            Graph.AddEdge(new TaggedEdge<object, object>(pajnvm, cajnvm, lienRelationnelViewModel));
        }

        private void AddToGraph(SocieteConstellation societeConstellation)
        {
            // Add throws ArgumentException for an actor id already present, for example when a
            // second constellation shares an actor. AddConstellation then shows that exception.
            foreach (SocieteConstellation.ActeurJuridiqueNode ajn in societeConstellation.ActeurJuridiqueNodeList)
            {
                ActeurJuridiqueNodeViewModel ajnvm = new ActeurJuridiqueNodeViewModel(ajn);
                LocalActeurJuridiqueNodeViewModel lajnvm = new LocalActeurJuridiqueNodeViewModel(this, ajnvm);
                m_ActeurJuridiqueDict.Add(ajn.IdActeurJuridique, lajnvm);
                Graph.AddVertex(lajnvm);
            }

            foreach (LienRelationnel lienRelationnel in societeConstellation.LienRelationnelList)
            {
                AddToGraph(lienRelationnel);
            }

            foreach (SocieteConstellation.DepartementCommercialNode dpn in societeConstellation.DepartementCommercialNodeList)
            {
                DepartementCommercialNodeViewModel dpnvm = new DepartementCommercialNodeViewModel(dpn);
                LocalDepartementCommercialNodeViewModel ldpnvm = new LocalDepartementCommercialNodeViewModel(this, dpnvm);
                LocalActeurJuridiqueNodeViewModel lajnvm = m_ActeurJuridiqueDict[dpn.ActeurJuridiqueNode.IdActeurJuridique];
                // AddVerticesAndEdge adds the new department vertex together with its edge, and
                // each edge gets its own tag instance.
                Graph.AddVerticesAndEdge(new TaggedEdge<object, object>(lajnvm, ldpnvm, NewLienOrganisationnel()));
            }

            foreach (SocieteConstellation.DepartementEditorialNode dpn in societeConstellation.DepartementEditorialNodeList)
            {
                DepartementEditorialNodeViewModel dpnvm = new DepartementEditorialNodeViewModel(dpn);
                LocalDepartementEditorialNodeViewModel ldpnvm = new LocalDepartementEditorialNodeViewModel(this, dpnvm);
                LocalActeurJuridiqueNodeViewModel lajnvm = m_ActeurJuridiqueDict[dpn.ActeurJuridiqueNode.IdActeurJuridique];
                Graph.AddVerticesAndEdge(new TaggedEdge<object, object>(lajnvm, ldpnvm, NewLienOrganisationnel()));
            }
        }

        private void EditLienRelationnel(LienRelationnelViewModel lienRelationnelViewModel)
        {
            // GetValueOrDefault turns a null dialog result into false, so only a confirmed dialog
            // marks the view model changed.
            if (lienRelationnelViewModel.ExecuteDialog("LienRelationnel", "DialogWindow",
                "Editer un lien relationnel").GetValueOrDefault())
            {
                IsChanged = true;
            }
        }

        private void DeleteLienRelationnel(LienRelationnelViewModel lienRelationnelViewModel)
        {
            // If the wrapped object is not in the set, the method returns early and neither the
            // set nor the graph changes.
            if (!m_ActeurJuridiqueLienRelationnel.LienRelationnelSet.Remove(
                lienRelationnelViewModel.m_LienRelationnel))
            {
                return;
            }
            // Edges are matched by tag reference, so only the edge built for this view model is
            // removed.
            Graph.RemoveEdgeIf(edge => edge.Tag == lienRelationnelViewModel);
            IsChanged = true;
        }

        private void AddLienRelationnel()
        {
            // Only actor vertices are offered as endpoints; the type test leaves department
            // vertices out.
            NewLienRelationnelViewModel newLienRelationnelViewModel = new NewLienRelationnelViewModel(Graph.Vertices.Where(v => v is LocalActeurJuridiqueNodeViewModel).Select(v => (LocalActeurJuridiqueNodeViewModel) v).ToList());

            if (newLienRelationnelViewModel.ExecuteDialog("LienRelationnel", "DialogWindow",
                "Editer un lien relationnel").GetValueOrDefault())
            {
                LienRelationnel lienRelationnel = newLienRelationnelViewModel.GetResult();
                // The link is added to the set before AddToGraph, so the lookup there finds it and
                // the new edge is editable. If the set already held a link for the same pair, the
                // earlier object is found first and gets wrapped instead.
                m_ActeurJuridiqueLienRelationnel.LienRelationnelSet.Add(lienRelationnel);
                AddToGraph(lienRelationnel);
                IsChanged = true;
            }
        }

        private void PickOtherConstellation()
        {
            // The picker fills this set. The dialog's return value is ignored, so whatever the set
            // holds afterwards is used.
            HashSet<EntiteReference> entiteReferences = new HashSet<EntiteReference>();
            new ActeurJuridiquePickerViewModel(entiteReferences, false).ExecuteDialog("ActeurJuridiquePicker", "ExtendibleDialogWindow",
                "Choisir un acteur juridique");
            // Skips references that are not actors and actors that are already vertices. Other
            // actors inside a picked constellation can still collide, as described in AddToGraph.
            foreach (EntiteReference entiteReference in entiteReferences.Where(
                er => er.IdTypeEntite == Constants.Global.TypeEntite.IdActeurJuridique && !m_ActeurJuridiqueDict.ContainsKey(er.Id)))
            {
                AddConstellation(entiteReference);
            }
        }

        /// <summary>
        /// Department edges have no arrows, a thickness of 2, a solid stroke (no dash array) and no
        /// label.
        /// </summary>
        private static LienTagViewModel NewLienOrganisationnel()
        {
            return new LienTagViewModel
            {
                HasSrcArrow = false,
                HasDstArrow = false,
                ArrowScale = 1,
                StrokeThickness = 2,
                StrokeDashArray = null,
                Text = null
            };
        }

        /// <summary>
        /// Wraps one LienRelationnel, both as an edge tag and as the link dialog's model. Setters
        /// write straight into the wrapped object, so edits change the shared instance, and each
        /// setter raises the notifications for the drawing values that depend on it.
        /// </summary>
        public class LienRelationnelViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
        {
            /// <summary>
            /// One dash pattern (3 on, 3 off) is shared by every relational edge, while department
            /// edges stay solid.
            /// </summary>
            private readonly DoubleCollection m_StrokeDashArray = new DoubleCollection { 3, 3 };

            private bool m_Editable;
            /// <summary>
            /// Snapshot taken by BeginEdit and restored by CancelEdit.
            /// </summary>
            private bool m_BackupIsHierarchique;
            private bool m_BackupIsCapitalistique;
            private byte? m_BackupTaux;
            private DateTime? m_BackupDateDebut;


            // Properties for ICommand objects
            public ICommand EditCommand { get; private set; }
            public ICommand DeleteCommand { get; private set; }
            public ICommand CloseDialogCommand { get; private set; }

            /// <summary>
            /// Internal so the outer class can remove this exact object from the set, and so
            /// GetResult can read the raw rate and date.
            /// </summary>
            internal LienRelationnel m_LienRelationnel;

            public bool IsHierarchique
            {
                get { return m_LienRelationnel.IsHierarchique; }
                set
                {
                    if (value != m_LienRelationnel.IsHierarchique)
                    {
                        m_LienRelationnel.IsHierarchique = value;
                        OnPropertyChanged("IsHierarchique");
                        OnGraphPropertiesChanged();
                    }
                }
            }

            public bool IsCapitalistique
            {
                get { return m_LienRelationnel.IsCapitalistique; }
                set
                {
                    if (value != m_LienRelationnel.IsCapitalistique)
                    {
                        m_LienRelationnel.IsCapitalistique = value;
                        OnPropertyChanged("IsCapitalistique");
                        // The IsHierarchique error depends on IsCapitalistique and the rate, so it
                        // is re-announced to refresh validation.
                        OnPropertyChanged("IsHierarchique");
                        OnGraphPropertiesChanged();
                    }
                }
            }

            /// <summary>
            /// Keeps the raw text, so invalid input stays visible and can be flagged while the
            /// model rate is null.
            /// </summary>
            private string m_Taux;
            public string Taux
            {
                get
                {
                    return m_Taux;
                }
                set
                {
                    if (value != m_Taux)
                    {
                        m_Taux = value;
                        byte i;
                        // "40" stores 40. "150" parses but is over 100, so the stored rate is
                        // null; "abc" and "" also give null.
                        if (Byte.TryParse(m_Taux, out i) && i >= 0 && i <= 100)
                        {
                            m_LienRelationnel.Taux = i;
                        }
                        else
                        {
                            m_LienRelationnel.Taux = null;
                        }
                        OnPropertyChanged("Taux");
                        OnPropertyChanged("IsHierarchique");
                        OnGraphPropertiesChanged();
                    }
                }
            }

            /// <summary>
            /// The start date does not affect drawing, so no graph notifications are raised.
            /// </summary>
            public DateTime? DateDebut
            {
                get { return m_LienRelationnel.DateDebut; }
                set
                {
                    if (value != m_LienRelationnel.DateDebut)
                    {
                        m_LienRelationnel.DateDebut = value;
                        OnPropertyChanged("DateDebut");
                    }
                }
            }

            public bool Editable
            {
                get { return m_Editable; }
                set
                {
                    if (value != m_Editable)
                    {
                        m_Editable = value;
                        OnPropertyChanged("Editable");
                    }
                }
            }

            public bool HasSrcArrow
            {
                get { return false; }
            }
            public bool HasDstArrow
            {
                // An arrow points at the child only when the link is hierarchical.
                get { return IsHierarchique; }
            }
            public double ArrowScale
            {
                // Capital links are drawn heavier: scale 1.5 and thickness 4, against 1 and 2
                // otherwise.
                get { return IsCapitalistique ? 1.5 : 1; }
            }
            public double StrokeThickness
            {
                get { return IsCapitalistique ? 4 : 2; }
            }
            public DoubleCollection StrokeDashArray
            {
                get { return m_StrokeDashArray; }
            }
            /// <summary>
            /// Examples: capital with a rate of 40 gives "Cap.: 40%"; capital with no rate gives
            /// "Cap. maj" or "Cap. min" by hierarchy; a non-capital link gives "Hiér." or "Affil.".
            /// </summary>
            public string Text
            {
                get
                {
                    if (IsCapitalistique)
                    {
                        if (m_LienRelationnel.Taux.HasValue)
                        {
                            return "Cap.: " + m_LienRelationnel.Taux.Value + "%";
                        }
                        return IsHierarchique ? "Cap. maj" : "Cap. min";
                    }
                    return IsHierarchique ? "Hiér." : "Affil.";
                }
            }

            private void OnGraphPropertiesChanged()
            {
                OnPropertyChanged("HasSrcArrow");
                OnPropertyChanged("HasDstArrow");
                OnPropertyChanged("ArrowScale");
                OnPropertyChanged("StrokeThickness");
                OnPropertyChanged("StrokeDashArray");
                OnPropertyChanged("Text");
            }

            public LienRelationnelViewModel(LienRelationnel lienRelationnel)
            {
                m_LienRelationnel = lienRelationnel;
                // A null rate gives "" and a rate of 40 gives "40". Going through the setter syncs
                // m_Taux and re-applies the 0–100 range, so a stored 150 becomes null.
                Taux = m_LienRelationnel.Taux.ToString();
            }

            /// <summary>
            /// Editable form. The single-argument constructor leaves the commands null and Editable
            /// false.
            /// </summary>
            public LienRelationnelViewModel(LienRelationnel lienRelationnel, ICommand editCommand, ICommand deleteCommand) : this(lienRelationnel)
            {
                EditCommand = editCommand;
                DeleteCommand = deleteCommand;
                CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);
                Editable = true;
            }

            private void CloseDialog()
            {
                Resolve<SynoVex.Utility.ViewModels.ServiceInterfaces.IUIVisualizerService>().EndDialog(this, true);
            }

            private bool CanCloseDialog()
            {
                // Closing is allowed only when the combined error text is empty.
                return String.IsNullOrEmpty(Error);
            }

            #region IDataErrorInfo

            /// <summary>
            /// Joins the four per-field messages; the dialog uses the result to allow or block
            /// closing.
            /// </summary>
            public string Error
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLineIf(this["IsHierarchique"]);
                    sb.AppendLineIf(this["IsCapitalistique"]);
                    sb.AppendLineIf(this["Taux"]);
                    sb.AppendLineIf(this["DateDebut"]);
                    return sb.ToString();
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IsHierarchique":
                            // For a capital link with a rate, a rate above 50 must be hierarchical
                            // and a rate below 50 must not be; exactly 50 passes either way. For
                            // example, 60 with IsHierarchique false gives "taux > 50%".
                            if (IsCapitalistique && m_LienRelationnel.Taux.HasValue) {
                                if (m_LienRelationnel.Taux.Value > 50 && !IsHierarchique) {
                                    return "taux > 50%";
                                }
                                if (m_LienRelationnel.Taux.Value < 50 && IsHierarchique) {
                                        return "taux < 50%";
                                }
                            }
                            return null;
                        case "IsCapitalistique":
                        case "DateDebut":
                            return null;
                        case "Taux":
                            // Valid when the text is blank and the rate is null, or when the text
                            // is non-blank and parsed to a rate. For example, "" is valid, "40" is
                            // valid and "150" is invalid.
                            return StringUtils.IsNullOrWhiteSpace(m_Taux) == !m_LienRelationnel.Taux.HasValue ? null : "Taux invalide";
                    }
                    // Only the four names above are accepted; any other column name throws.
                    throw new NotImplementedException();
                }
            }
            
            #endregion

            #region IEditableObject
            /// <summary>
            /// Backs up only the model fields, not the m_Taux text or Editable.
            /// </summary>
            public void BeginEdit()
            {
                m_BackupIsHierarchique = m_LienRelationnel.IsHierarchique;
                m_BackupIsCapitalistique = m_LienRelationnel.IsCapitalistique;
                m_BackupTaux = m_LienRelationnel.Taux;
                m_BackupDateDebut = m_LienRelationnel.DateDebut;
            }

            public void CancelEdit()
            {
                m_LienRelationnel.IsHierarchique = m_BackupIsHierarchique;
                m_LienRelationnel.IsCapitalistique = m_BackupIsCapitalistique;
                m_LienRelationnel.Taux = m_BackupTaux;
                // m_Taux is set directly so the text matches the restored rate without running the
                // setter's parse again.
                m_Taux = m_LienRelationnel.Taux.ToString();
                m_LienRelationnel.DateDebut = m_BackupDateDebut;
                OnPropertyChanged("IsHierarchique");
                OnPropertyChanged("IsCapitalistique");
                OnPropertyChanged("Taux");
                OnPropertyChanged("DateDebut");
                OnGraphPropertiesChanged();
            }

            public void EndEdit()
            {
                // Nothing to do, the properties validity are checked at the level of changes
            }
            #endregion


        }

        /// <summary>
        /// Dialog model for a new link. The user picks two actor ids, and the nested
        /// LienRelationnelViewModel holds the link attributes.
        /// </summary>
        public class NewLienRelationnelViewModel : ViewModelBase, IDataErrorInfo
        {
            /// <summary>
            /// 0 means no actor has been chosen yet; validation rejects it.
            /// </summary>
            private int m_IdActeurJuridiqueParent;
            private int m_IdActeurJuridiqueEnfant;

            // ActeurJuridique Id choice selecters
            public List<LocalActeurJuridiqueNodeViewModel> ActeurJuridiqueList { get; private set; }

            public int IdActeurJuridiqueParent
            {
                get { return m_IdActeurJuridiqueParent; }
                set
                {
                    if (value != m_IdActeurJuridiqueParent)
                    {
                        m_IdActeurJuridiqueParent = value;
                        OnPropertyChanged("IdActeurJuridiqueParent");
                    }
                }
            }

            public int IdActeurJuridiqueEnfant
            {
                get { return m_IdActeurJuridiqueEnfant; }
                set
                {
                    if (value != m_IdActeurJuridiqueEnfant)
                    {
                        m_IdActeurJuridiqueEnfant = value;
                        OnPropertyChanged("IdActeurJuridiqueEnfant");
                    }
                }
            }

            public LienRelationnelViewModel LienRelationnel { get; private set; }
            public ICommand CloseDialogCommand { get; private set; }

            public NewLienRelationnelViewModel(List<LocalActeurJuridiqueNodeViewModel> acteurJuridiques)
            {
                ActeurJuridiqueList = acteurJuridiques;

                // The ids are 0 because the chosen ones are applied only in GetResult. Defaults
                // are hierarchical, capital, a rate of 100 and today's date.
                LienRelationnel lienRelationnel = new LienRelationnel(0,0)
                                                  {
                                                      IsHierarchique = true,
                                                      IsCapitalistique = true,
                                                      Taux = 100,
                                                      DateDebut = DateTime.Now.Date
                                                  };
                LienRelationnel = new LienRelationnelViewModel(lienRelationnel);

                CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);
            }

            private void CloseDialog()
            {
                Resolve<SynoVex.Utility.ViewModels.ServiceInterfaces.IUIVisualizerService>().EndDialog(this, true);
            }

            private bool CanCloseDialog()
            {
                return String.IsNullOrEmpty(Error);
            }

            public LienRelationnel GetResult()
            {
                // Builds a fresh link from the chosen ids and the edited attributes; the prototype
                // is not added anywhere.
                return new LienRelationnel(IdActeurJuridiqueParent, IdActeurJuridiqueEnfant)
                {
                    IsHierarchique = LienRelationnel.IsHierarchique,
                    IsCapitalistique = LienRelationnel.IsCapitalistique,
                    Taux = LienRelationnel.m_LienRelationnel.Taux,
                    DateDebut = LienRelationnel.m_LienRelationnel.DateDebut
                };
            }
            #region IDataErrorInfo

            public string Error
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLineIf(this["IdActeurJuridiqueParent"]);
                    sb.AppendLineIf(this["IdActeurJuridiqueEnfant"]);
                    sb.AppendLineIf(this["LienRelationnel"]);
                    return sb.ToString();
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IdActeurJuridiqueParent":
                            // "?" flags a missing choice and, through Error, blocks closing.
                            return m_IdActeurJuridiqueParent != 0 ? null : "?";
                        case "IdActeurJuridiqueEnfant":
                            return m_IdActeurJuridiqueEnfant != 0 ? null : "?";
                        case "LienRelationnel":
                            // The nested link's combined error is included, so its rate and
                            // hierarchy rules also block closing.
                            return LienRelationnel.Error;
                        default:
                            // Unlike LienRelationnelViewModel, other names are treated as valid
                            // here instead of throwing.
                            return null;
                    }
                }
            }
            #endregion
        }
    }
}
