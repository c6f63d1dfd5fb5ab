/*
 * Runs the current user's portfolio search off the UI thread, shows the results in a list, and
 * builds a facet tree from the counts the service returns. The parameterless Search fills the
 * shared PortefeuilleQuery with the quick-search text and the current principal's id, then hands a
 * separate query object to a BackgroundWorker. On the worker thread, LoadAndVentilate calls
 * SearchAndVentilate and stores the bin dates on the line creator. On completion, the list is
 * refreshed and the nested ventilateur is reloaded. When the ventilateur raises Ventilated, the
 * search runs again from the start. Apply turns the ventilateur's selected path into diffuseur and
 * distributeur filters on a query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Portefeuille;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    /// <summary>
    /// Panel view model for the portfolio list. IsMatch compares its runtime type, so a panel
    /// lookup by type finds exactly this class.
    /// </summary>
    public class PortefeuilleViewModel : AccessPanelViewModel
    {
        #region Private members

        private ICommand m_SearchCommand;
        /// <summary>
        /// Quick-search text. It is copied into m_Query only when the parameterless Search runs, so
        /// editing it alone starts no search.
        /// </summary>
        private string m_Rapide;
        private bool m_IsSearching;

        #region List

        private readonly PortefeuilleListViewModel m_PortefeuilleList;
        private readonly PortefeuilleVentilateurViewModel m_Ventilateur;
        /// <summary>
        /// Shared base query. It is mutated by Search() and handed by reference to the
        /// ventilateur's base constructor, so both see the same user filter and Rapide value.
        /// </summary>
        private readonly PortefeuilleQuery m_Query;
        /// <summary>
        /// The same creator instance is passed to the list, so BinDates set during a search reaches
        /// the lines that list builds.
        /// </summary>
        private readonly PortefeuilleListViewModel.PortefeuilleLineCreator m_PortefeuilleLineCreator;

        #endregion

        #endregion

        #region Constructors

        public PortefeuilleViewModel()
        {
            Title = "Portefeuille";
            ToolTip = "Le portefeuille de marques suivies par vous";

            // The query must exist before the ventilateur, which receives it in its constructor.
            m_Query = new PortefeuilleQuery();
            
            m_PortefeuilleLineCreator = new PortefeuilleListViewModel.PortefeuilleLineCreator();
            m_PortefeuilleList = new PortefeuilleListViewModel(m_PortefeuilleLineCreator, true);
            m_Ventilateur = new PortefeuilleVentilateurViewModel(this, m_Query);
            // Any ventilation change re-runs the full search through the parameterless overload.
            m_Ventilateur.Ventilated += Search;

            // Starts the first load as soon as the panel is built, so the list fills without user
            // action.
            Search();
        }

        #endregion

        #region Private implementation

        /// <summary>
        /// Restarts the search from the shared query. It overwrites the user filter, clears the
        /// ventilateur, and searches on a fresh query object built from m_Query.
        /// </summary>
        private void Search()
        {
            m_Query.Rapide = Rapide;
            m_Query.IdUtilisateurSuiviPar.Clear();
            // Clear-then-add keeps exactly one followed-by id, the current principal's, however
            // many times Search runs.
            m_Query.IdUtilisateurSuiviPar.Add(CustomPrincipal.ClientPrincipal.Id);

            m_Ventilateur.Clear();
            // A new PortefeuilleQuery built from m_Query is sent, not m_Query itself, so the
            // worker thread gets a separate object from the one later Search calls change.
            Search(new PortefeuilleQuery(m_Query));
        }

        /// <summary>
        /// Starts one background search for any query object. A new BackgroundWorker is created per
        /// call, so overlapping calls each run and each complete on their own. DoWork expects the
        /// argument to be a PortefeuilleQuery.
        /// </summary>
        internal void Search(Object query)
        {
            IsSearching = true;
            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised back on the thread
            // that called RunWorkerAsync when that thread has a synchronization context, such as
            // the WPF dispatcher.
            var bg = new BackgroundWorker();
            bg.DoWork += SearchBackgroundWorker_DoWork;
            bg.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
            bg.RunWorkerAsync(query);
        }

        /// <summary>
        /// Runs after the worker ends. It reports errors or cancellation, or pushes results into
        /// the list and the ventilateur. Every path clears IsSearching first.
        /// </summary>
        private void SearchBackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            IsSearching = false;
            // Makes WPF re-query CanExecute on commands now that IsSearching has changed outside
            // any input event.
            CommandManager.InvalidateRequerySuggested();

            if (e.Error != null || e.Cancelled)
            {
                // Query parse errors get their own dialog. Any other exception shows only its
                // message, and a cancellation with no error shows an information box.
                var queryError = e.Error as QueryParserException;
                if (queryError != null)
                {
                    UIVisualizerService.ShowError(queryError);
                }
                else if (e.Error != null)
                {
                    UIVisualizerService.ShowError(MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                }
                // On every failure path the list is refreshed with a null query and null results,
                // and the method returns before the ventilateur is reloaded, so the tree keeps
                // whatever Clear left.
                m_PortefeuilleList.Refresh(null, null);
                return;
            }

            // Item1 holds the rows and facet counts; Item2 is the exact query the worker ran. The
            // list is therefore refreshed with the query that produced these rows, not the current
            // m_Query.
            var data = (Tuple < VentilatedResultList<PortefeuilleListData, SocieteVentilator>, PortefeuilleQuery >)e.Result;
            m_PortefeuilleList.Refresh(data.Item2, data.Item1.ResultList);
            m_PortefeuilleList.UpdateDatagridColumns();
            // The four lookup-based facet sets are emptied before Reload, so Reload builds only
            // the diffuseur and distributeur groups. Those are also the only types Apply can turn
            // into filters.
            var ventilator = data.Item1.Ventilator;
            ventilator.IdCategorieJuridique.Clear();
            ventilator.IdEtat.Clear();
            ventilator.IdStatut.Clear();
            ventilator.IdTypeEntite.Clear();

            m_Ventilateur.Reload(ventilator);
        }

        /// <summary>
        /// Worker-thread body. It always loads from index 0, and it returns the query along with
        /// the result so the completion handler can pair them.
        /// </summary>
        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var query = (PortefeuilleQuery)e.Argument;
            var result = LoadAndVentilate(query, 0);
            
            e.Result = Tuple.Create(result, query);
        }

        /// <summary>
        /// Fetches one block of rows, sorted by the list's current sort, with a page size of
        /// NumItemsPerCacheBlock. Facet values are ordered by count. The service proxy is disposed
        /// when the using block ends, even if the call throws.
        /// </summary>
        private VentilatedResultList<PortefeuilleListData, SocieteVentilator> LoadAndVentilate(PortefeuilleQuery query, Int32 startIndex)
        {
            // BinDates from Item1 is written to the shared line creator here, on the worker
            // thread, before the completion handler refreshes the list.
            using (var proxy = ServiceFactory.CreateService<IPortefeuilleService>())
            {
                // Get the list data
                var result = proxy.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, SynoVex.Welnolia.Refonte.Search.VentilateOrderBy.Count);

                // update portefeuille constants
                m_PortefeuilleLineCreator.BinDates = result.Item1.BinDates;

                // Return ventilatedresultlist
                return new VentilatedResultList<PortefeuilleListData, SocieteVentilator>
                {
                    ResultList = result.Item1.List,
                    Ventilator = result.Item2
                };
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raises IsSearching only on an actual change. Setting the same value twice sends no
        /// notification.
        /// </summary>
        public Boolean IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value == IsSearching)
                {
                    return;
                }

                m_IsSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }

        /// <summary>
        /// Same change-guarded notification pattern as IsSearching. Ordinal string equality decides
        /// whether Rapide changed.
        /// </summary>
        public String Rapide
        {
            get
            {
                return m_Rapide;
            }
            set
            {
                if (value == m_Rapide)
                {
                    return;
                }

                m_Rapide = value;

                OnPropertyChanged("Rapide");
            }
        }

        #region List

        public PortefeuilleListViewModel List
        {
            get
            {
                return m_PortefeuilleList;
            }
        }

        public PortefeuilleVentilateurViewModel Ventilateur
        {
            get
            {
                return m_Ventilateur;
            }
        }


        #endregion


        #endregion

        #region Commands

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return m_SearchCommand ?? (m_SearchCommand = new DelegateCommand(Search));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True only when the argument is a Type equal to this object's runtime type. Any non-Type
        /// argument, null, or another type gives false.
        /// </summary>
        public override Boolean IsMatch(Object argument)
        {
            var typeArgument = argument as Type;
            return typeArgument != null && typeArgument == GetType();
        }

        #endregion

        /// <summary>
        /// Facet tree for the portfolio panel. Its path (m_Path from the base) records the facets
        /// the user has drilled into, and it converts that path into query filters.
        /// </summary>
        public class PortefeuilleVentilateurViewModel : VentilateurViewModel<VentilationType,PortefeuilleQuery, SocieteVentilator>
        {
            #region Private members

            readonly PortefeuilleQuery m_InitialQuery;
            readonly PortefeuilleViewModel m_ParentViewModel;

            #endregion

            #region Constructors

            /// <summary>
            /// The query passed to base is the parent's shared m_Query, not a copy.
            /// </summary>
            public PortefeuilleVentilateurViewModel(PortefeuilleViewModel parentViewModel, PortefeuilleQuery query)
                : base(query)
            {
                m_ParentViewModel = parentViewModel;
                m_InitialQuery = query;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns a new query built from the given one, with one filter per path node. The
            /// input object is not modified.
            /// </summary>
            public override PortefeuilleQuery Apply(PortefeuilleQuery portefeuilleQuery)
            {
                var query = new PortefeuilleQuery(portefeuilleQuery);
                // Each node clears its list before adding, so a later node of the same type
                // replaces an earlier one. For a path Diffuseur A, Distributeur B, Diffuseur C,
                // the result filters on diffuseur C and distributeur B.
                foreach (var node in m_Path)
                {
                    switch (node.VentilationType)
                    {
                        case VentilationType.IdDiffuseur:
                            query.VentilationIdDiffuseur.Clear();
                            query.VentilationIdDiffuseur.Add((EntiteReference)node.Id);
                            break;
                        case VentilationType.IdDistributeur:
                            query.VentilationIdDistributeur.Clear();
                            query.VentilationIdDistributeur.Add((EntiteReference)node.Id);
                            break;
                        // Any other facet type in the path throws here, which also aborts the
                        // search that called Apply.
                        default:
                            throw new Exception(String.Format("Unknown ventilationtype {0} {1}", node.VentilationType,
                                                              node.Id));
                    }
                }
                return query;
            }

            /// <summary>
            /// Rebuilds the selected path as a chain of expanded nodes and returns the collection
            /// where new facet groups should go.
            /// </summary>
            ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
            {
                // With no path, facet groups go straight into the root collection and no "Liste
                // complète" node is added.
                if (m_Path.Count == 0)
                {
                    return rootChildren;
                }
                var instanceData = ClientLayer.InstanceData.Instance;
                var pathIndex = 0;
                // The root node carries PathIndex 0, and each path node gets the next index. For a
                // path of two nodes, the chain is Liste complète(0) → first(1) → second(2), and
                // second.Children is returned.
                var curNode = new VentilateurNode<VentilationType>(m_Command)
                {
                    Text = "Liste complète",
                    IsExpanded = true,
                    PathIndex = pathIndex++
                };
                rootChildren.Add(curNode);
                // The company service is opened lazily, only when the path holds a diffuseur or
                // distributeur node. It is opened at most once per call and is disposed in the
                // finally block even if a label lookup throws.
                ServiceHolder<ISocieteService> companyServiceProxy = null;
                try
                {
                    foreach (var node in m_Path)
                    {
                        var newNode = new VentilateurNode<VentilationType>(m_Command)
                        {
                            NodeId = node,
                            IsExpanded = true,
                            PathIndex = pathIndex++
                        };
                        switch (node.VentilationType)
                        {
                            case VentilationType.IdTypeEntite:
                                newNode.Text = String.Format("Type d'entité: {0}", instanceData.Global.GetTypeEntite((Byte)node.Id));
                                break;
                            case VentilationType.IdCategorieJuridique:
                                newNode.Text = String.Format("Catégorie juridique: {0}",
                                                             instanceData.ActeurJuridique.GetCategorieJuridique(
                                                                 (Byte) node.Id));
                                break;
                            case VentilationType.IdStatut:
                                newNode.Text = String.Format("Statut: {0}",  instanceData.Global.GetStatut((Byte)node.Id));
                                break;
                            case VentilationType.IdEtat:
                                newNode.Text = String.Format("Etat: {0}",  instanceData.Global.GetEtat((Etat) node.Id));
                                break;
                            case VentilationType.IdDiffuseur:
                                if (companyServiceProxy == null)
                                {
                                    companyServiceProxy = ServiceFactory.CreateService<ISocieteService>();
                                }
                                // Fetches a single label by sending a one-element id array and
                                // taking element 0.
                                newNode.Text = String.Format("Diffuseur: {0}", companyServiceProxy.Proxy.GetLibelles(new[] { (EntiteReference)node.Id })[0]);
                                break;
                            case VentilationType.IdDistributeur:
                                if (companyServiceProxy == null)
                                {
                                    companyServiceProxy = ServiceFactory.CreateService<ISocieteService>();
                                }
                                newNode.Text = String.Format("Distributeur: {0}", companyServiceProxy.Proxy.GetLibelles(new[] { (EntiteReference)node.Id })[0]);
                                break;
                            default:
                                throw new Exception(String.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
                        }
                        // Each node is nested under the previous one, so the chain mirrors the
                        // order of m_Path.
                        curNode.Children.Add(newNode);
                        curNode = newNode;
                    }
                }
                finally
                {
                    if (companyServiceProxy != null)
                    {
                        companyServiceProxy.Dispose();
                    }
                }

                // Returns the children of the deepest node, which is the root node's own children
                // when the path has one entry.
                return curNode.Children;
            }

            /// <summary>
            /// Clears Items and rebuilds the tree: first the existing path, then one group per
            /// facet type that has values, each child showing its label and count.
            /// </summary>
            public override void Reload(SocieteVentilator ventilator)
            {
                ICollection<VentilateurNodeBase> data = Items;
                data.Clear();
                // A null ventilator leaves the tree fully empty, without even the path nodes.
                if (ventilator == null)
                {
                    return;
                }
                data = AddExistingVentilationPath(data);
                var instanceData = ClientLayer.InstanceData.Instance;
                if (ventilator.IdTypeEntite.Count > 0)
                {
                    // Group headers get a null command, while their children may carry m_Command.
                    var typentite = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdTypeEntite.Count > 1)
                    {
                        typentite.Text = String.Format("{0} Types d'entités", ventilator.IdTypeEntite.Count);
                    }
                    else
                    {
                        typentite.Text = "1 Type d'entité";
                    }
                    typentite.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdTypeEntite);
                    
                    data.Add(typentite);

                    foreach (var typentiteid in ventilator.IdTypeEntite)
                    {
                        // A value gets m_Command only when its count is below TotalCount, since
                        // choosing it must narrow the list. With TotalCount 120, a value of 120
                        // gets no command and a value of 45 gets one.
                        var curnode = new VentilateurNode<VentilationType>(typentiteid.Count < ventilator.TotalCount ? m_Command : null);
                        curnode.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdTypeEntite, typentiteid.Id);
                        curnode.Count = typentiteid.Count;
                        curnode.Text = String.Format("{0} ({1})", instanceData.Global.GetTypeEntite(typentiteid.Id),
                                                     typentiteid.Count);
                        typentite.Add(curnode);
                    }
                }

                if (ventilator.IdCategorieJuridique.Count > 0)
                {
                    var categorieJuridique = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdCategorieJuridique.Count > 1)
                    {
                        categorieJuridique.Text = String.Format("{0} Catégories juridiques", ventilator.IdCategorieJuridique.Count);
                    }
                    else
                    {
                        categorieJuridique.Text = "1 Catégorie juridique";
                    }
                    categorieJuridique.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdCategorieJuridique);

                    data.Add(categorieJuridique);

                    foreach (var typeId in ventilator.IdCategorieJuridique)
                    {
                        var curnode = new VentilateurNode<VentilationType>(typeId.Count < ventilator.TotalCount ? m_Command : null);
                        curnode.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdCategorieJuridique, typeId.Id);
                        curnode.Text = String.Format("{0} ({1})", instanceData.ActeurJuridique.GetCategorieJuridique(typeId.Id), typeId.Count);
                        categorieJuridique.Add(curnode);
                    }
                }

                if (ventilator.IdStatut.Count > 0)
                {
                    var statut = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdStatut.Count > 1)
                    {
                        statut.Text = String.Format("{0} Statuts", ventilator.IdStatut.Count);
                    }
                    else
                    {
                        statut.Text = "1 Statut";
                    }
                    statut.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdStatut);

                    data.Add(statut);

                    foreach (var typeId in ventilator.IdStatut)
                    {
                        var curnode = new VentilateurNode<VentilationType>(typeId.Count < ventilator.TotalCount ? m_Command : null);
                        curnode.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdStatut, typeId.Id);
                        curnode.Text = String.Format("{0} ({1})", instanceData.Global.GetStatut(typeId.Id), typeId.Count);
                        statut.Add(curnode);
                    }
                }

                if (ventilator.IdEtat.Count > 0)
                {
                    var etat = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdEtat.Count > 1)
                    {
                        etat.Text = String.Format("{0} Etats", ventilator.IdEtat.Count);
                    }
                    else
                    {
                        etat.Text = "1 Etat";
                    }
                    etat.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdEtat);

                    data.Add(etat);

                    foreach (var etatId in ventilator.IdEtat)
                    {
                        var curnode = new VentilateurNode<VentilationType>(etatId.Count < ventilator.TotalCount ? m_Command : null);
                        curnode.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdEtat, etatId.Id);
                        curnode.Text = String.Format("{0} ({1})", instanceData.Global.GetEtat((Etat)(Int32)etatId.Id), etatId.Count);
                        etat.Add(curnode);
                    }
                }

                // One company service connection serves both the diffuseur and distributeur
                // groups. It is opened even when both groups are empty.
                using (var companyService = ServiceFactory.CreateService<ISocieteService>())
                {
                    if (ventilator.IdDiffuseur.Count > 0)
                    {
                        // All labels for the group are fetched in a single call, using ids in the
                        // same order as ventilator.IdDiffuseur.
                        var libs = companyService.Proxy.GetLibelles(ventilator.IdDiffuseur.Select(id => id.Id).ToList());

                        var diffuseurs = new VentilateurNode<VentilationType>(null);
                        if (ventilator.IdDiffuseur.Count > 1)
                        {
                            diffuseurs.Text = String.Format("{0} Diffuseurs", ventilator.IdDiffuseur.Count);
                        }
                        else
                        {
                            diffuseurs.Text = "1 Diffuseur";
                        }
                        diffuseurs.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDiffuseur);

                        data.Add(diffuseurs);

                        var i = 0;
                        foreach (var diff in ventilator.IdDiffuseur)
                        {
                            var diffVenAtt = new VentilateurNode<VentilationType>(diff.Count < ventilator.TotalCount ? m_Command : null);
                            diffVenAtt.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDiffuseur, diff.Id);
                            // libs[i++] pairs labels with values by position, so this relies on
                            // GetLibelles returning one label per id, in the order the ids were
                            // sent.
                            diffVenAtt.Text = String.Format("{0} ({1})", libs[i++], diff.Count);
                            diffuseurs.Add(diffVenAtt);
                        }
                    }

                    if (ventilator.IdDistributeur.Count > 0)
                    {
                        // Same single batched label lookup as for diffuseurs, using ids in
                        // ventilator.IdDistributeur order.
                        var libs = companyService.Proxy.GetLibelles(ventilator.IdDistributeur.Select(id => id.Id).ToList());

                        var distributeurs = new VentilateurNode<VentilationType>(null);
                        if (ventilator.IdDistributeur.Count > 1)
                        {
                            distributeurs.Text = String.Format("{0} Distributeurs", ventilator.IdDistributeur.Count);
                        }
                        else
                        {
                            distributeurs.Text = "1 Distributeur";
                        }
                        distributeurs.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDistributeur);

                        data.Add(distributeurs);

                        var i = 0;
                        foreach (var dis in ventilator.IdDistributeur)
                        {
                            var disVenAtt = new VentilateurNode<VentilationType>(dis.Count < ventilator.TotalCount ? m_Command : null);
                            disVenAtt.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDistributeur, dis.Id);
                            // Labels are matched to distributeurs by position, as in the diffuseur
                            // group.
                            disVenAtt.Text = String.Format("{0} ({1})", libs[i++], dis.Count);
                            distributeurs.Add(disVenAtt);
                        }
                    }
                }
            }

            #endregion
        }
    }
}
