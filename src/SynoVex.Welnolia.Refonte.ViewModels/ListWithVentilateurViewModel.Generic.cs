/*
 * Base for search screens that pair a virtual result list with a ventilator view model. A search
 * runs LoadAndVentilate away from the UI thread on a BackgroundWorker, starting at index 0. On
 * completion it refreshes the list with the query and its results, reloads the ventilator from the
 * returned ventilation, and calls the optional SearchCompleted callback. The ventilator's
 * Ventilated event is wired to Search, so the ventilator can start new searches itself.
 * GlobalCommands exposes shared routed commands, one of which opens an entity fiche from a list
 * line.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class ListWithVentilateurViewModel<TQuery, TListViewModel, TLineViewModel, TListData, TOrderBy, TVentilator, TVentilatorViewModel> : ListWithVentilateurViewModel
        where TQuery : class, IQueryBase
        where TListViewModel : CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy>
        where TLineViewModel : CommonLineViewModel<TListData>
        where TListData : EntiteReferenceLibelle
        where TOrderBy : struct
        where TVentilatorViewModel : VentilateurViewModel
    {
        /// <summary>
        /// The constructor sets this to true; while it is true, a search with zero total results
        /// shows a warning, and derived classes can set it to false.
        /// </summary>
        protected bool m_NoResultMessage;

        /// <summary>
        /// Identifies the most recently started search; completion events from any other worker are
        /// dropped.
        /// </summary>
        private BackgroundWorker m_CurrentSearchWorker;

        #region Constructor

        public ListWithVentilateurViewModel(TListViewModel list, TVentilatorViewModel ventilateur)
            : base(list, ventilateur)
        {
            List.IsSelectionScrolledIntoView = true;
            // Whatever object the ventilator passes becomes the worker argument, which DoWork
            // casts to TQuery. An argument of another type fails there and ends in the error
            // branch of the completion handler.
            Ventilateur.Ventilated += Search;
            m_NoResultMessage = true;
        }

        public TListViewModel List { get { return (TListViewModel)base.List; } }

        #endregion

        #region Search

        /// <summary>
        /// Every call starts a new worker; nothing cancels a search already running, so two
        /// overlapping searches can complete in either order; only the most recently started is applied.
        /// </summary>
        public void Search(Object query)
        {
            // Set on the calling thread; only the completion of the newest worker clears it.
            IsSearching = true;

            BackgroundWorker worker = new BackgroundWorker();
            m_CurrentSearchWorker = worker;
            worker.DoWork += SearchBackgroundWorker_DoWork;
            worker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
            worker.RunWorkerAsync(query);

        }

        public delegate void SearchCompletedDelegate();

        public SearchCompletedDelegate SearchCompleted { get; set; }

        /// <summary> 
        /// Événement qui se déclenche quand le thread de recherche finit. 
        /// Si la recherche s'est bien passée, on appelle le Refresh de la collection 
        /// pour qu'elle raffiche (avec la nouveauté du coup)
        /// Si une exception est survenue, on affiche un message
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An older worker that finishes after a newer one has started returns here without
            // touching IsSearching, the list or the callback. For example, if search A then search
            // B start and A ends last, A's result is ignored.
            if (sender != m_CurrentSearchWorker)
            {
                return;
            }
            IsSearching = false;

            // Asks WPF to query CanExecute again now that IsSearching has changed.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();

            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    // Query parse errors get their own dialog overload; any other exception shows
                    // its message under a generic title.
                    var queryParserException = e.Error as QueryParserException;

                    if (queryParserException != null)
                    {
                        // Error
                        UIVisualizerService.ShowError(queryParserException);
                    }
                    else
                    {
                        // Error
                        UIVisualizerService.ShowError(MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                    }
                }
                else
                {
                    // Annulation
                    UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Recherche annulée", null);
                }

                // On failure the list is refreshed with the default query, which is null for a
                // class, and with null results.
                List.Refresh(default(TQuery), null);
            }
            else
            {
                // The shape is set by DoWork: Item1 is the result page, Item2 the ventilation, and
                // Item3 the query that produced them.
                var tuple = (Tuple<ResultList<TListData>, TVentilator, TQuery>)e.Result;

                List.Refresh(tuple.Item3, tuple.Item1);
                Ventilateur.Reload(tuple.Item2);

                //Si la recherche ne donne aucun résultat, un message s'affiche
                if (tuple.Item1.TotalCount == 0 && m_NoResultMessage)
                {
                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OKCancel, "Pas de résultats pour cette recherche", "");
                }
            }

            // Runs after both the failure path and the success path, but not for stale workers
            // dropped above.
            if (SearchCompleted != null)
            {
                SearchCompleted.Invoke();
            }
        }

        /// <summary>
        /// Called on the BackgroundWorker thread, not the UI thread; searches started here always
        /// pass 0 as startIndex.
        /// </summary>
        protected abstract VentilatedResultList<TListData, TVentilator> LoadAndVentilate(TQuery query, int startIndex);

        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TQuery query = (TQuery)e.Argument;
            // Exceptions thrown here are caught by BackgroundWorker and arrive as e.Error in the
            // completion handler.
            var ventilatedResultList = LoadAndVentilate(query, 0);
            e.Result = Tuple.Create(ventilatedResultList.ResultList, ventilatedResultList.Ventilator, query);
        }


        #endregion

        #region Fiche methods
        public static void Default_CreateEntityFiche(EntiteReferenceLibelle erl)
        {
            // Executes the shared routed command with the line's EntiteReference as its parameter;
            // whatever handles that command does the actual opening.
            GlobalCommands.CreateEntityFicheCommand.Execute(erl.EntiteReference);
        }

        #endregion

        public override void Activate()
        {
            base.Activate();

            // Set to true and then straight back to false, so the flag ends up false after
            // activation.
            List.TriggerSelectedIndexHack = true;
            List.TriggerSelectedIndexHack = false;
        }
    }

    public static class GlobalCommands
    {
        private static ICommand m_CreateEntityFicheCommand;
        private static ICommand m_CreateAccessPanelCommand;
        private static ICommand m_CreateAccessPanelIfCommand;
        private static ICommand m_PopupSyntheseCommand;

        /// <summary>
        /// Each command is created on first read, and the same instance is returned afterwards, so
        /// every binding and handler refers to the same object.
        /// </summary>
        public static ICommand CreateEntityFicheCommand { get { return m_CreateEntityFicheCommand ?? (m_CreateEntityFicheCommand = new RoutedCommand()); } }
        public static ICommand CreateAccessPanelCommand { get { return m_CreateAccessPanelCommand ?? (m_CreateAccessPanelCommand = new RoutedCommand()); } }
        public static ICommand CreateAccessPanelIfCommand { get { return m_CreateAccessPanelIfCommand ?? (m_CreateAccessPanelIfCommand = new RoutedCommand()); } }
        public static ICommand PopupSyntheseCommand { get { return m_PopupSyntheseCommand ?? (m_PopupSyntheseCommand = new RoutedCommand()); } }

        public class AccessPanelCreation
        {
            /// <summary>
            /// Pairs a key with a factory for an AccessPanelViewModel; both are fixed at
            /// construction.
            /// </summary>
            public readonly object Key;
            public readonly Func<AccessPanelViewModel> Create;

            public AccessPanelCreation(object key, Func<AccessPanelViewModel> create)
            {
                Key = key;
                Create = create;
            }
        }
    }

}
