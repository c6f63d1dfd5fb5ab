/*
 * Manages the rubriques shown on the Critères tab. It loads them from ILivresHebdoService through
 * a BackgroundProcessViewModel and wraps each one in a RubriqueViewModel. Its CollectionChanged
 * handler keeps an ID-keyed dictionary in step with the observable collection, so FindRubrique can
 * look a rubrique up directly. The add, edit and delete commands first open a dialog or ask for
 * confirmation, then send the change to the service through the same process object. The list is
 * loaded on activation until the process reports a completed first run.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.Constants.LivresHebdo;
    using SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using SynoVex.Utility.WCF;

    /// <summary>
    /// Tab Critères
    /// </summary>
    public class CriteresViewModel : TitledViewModel
    {
        /// <summary>
        /// Runs the service calls of this tab, and its FirstRunCompleted flag decides whether
        /// Activate loads the list.
        /// </summary>
        private readonly BackgroundProcessViewModel m_Process;
        private readonly ObservableCollection<RubriqueViewModel> m_Rubriques;
        /// <summary>
        /// Index of m_Rubriques by IdRubrique, kept up to date only by Rubriques_CollectionChanged;
        /// every rubrique put in the collection needs a non-null ID not already indexed, or the
        /// handler throws.
        /// </summary>
        private readonly IDictionary<int, RubriqueViewModel> m_RubriqueAccess;

        private ICommand m_EditCommand;
        private ICommand m_DeleteCommand;
        private ICommand m_AddCommand;

        #region Constructeurs

        public CriteresViewModel()
        {
            Title = "Critères";
            m_Process = new BackgroundProcessViewModel();
            m_Rubriques = new ObservableCollection<RubriqueViewModel>();
            // Subscribed before any item is added, so the index never misses an addition.
            m_Rubriques.CollectionChanged += this.Rubriques_CollectionChanged;
            m_RubriqueAccess = new Dictionary<int, RubriqueViewModel>();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Mirrors each collection change into m_RubriqueAccess. Add and Remove touch only the
        /// affected IDs. Any other action, such as the Reset raised by Clear in ProcessResult,
        /// rebuilds the whole index from the current collection, which is empty right after a
        /// Clear.
        /// </summary>
        private void Rubriques_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (RubriqueViewModel item in e.NewItems)
                    {
                        // Dictionary.Add throws if two rubriques share an ID, and IdRubrique.Value
                        // throws when the ID is null, so a rubrique without an ID cannot enter the
                        // collection.
                        m_RubriqueAccess.Add(item.Data.IdRubrique.Value, item);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (RubriqueViewModel item in e.OldItems)
                    {
                        m_RubriqueAccess.Remove(item.Data.IdRubrique.Value);
                    }
                    break;
                default:
                    m_RubriqueAccess.Clear();
                    foreach (var item in m_Rubriques)
                    {
                        m_RubriqueAccess.Add(item.Data.IdRubrique.Value, item);
                    }
                    break;
            }
        }

        #endregion

        #region Méthodes internes

        /// <summary>
        /// Returns the rubrique with the given ID from the index, or null when none is loaded,
        /// without scanning the collection.
        /// </summary>
        internal RubriqueViewModel FindRubrique(int id)
        {

            RubriqueViewModel rubrique;
            if (m_RubriqueAccess.TryGetValue(id, out rubrique))
            {
                return rubrique;
            }

            return null;
        }

        #endregion

        #region Méthodes privées

        private void Refresh()
        {
            // GetRubriques fetches the list and ProcessResult applies it; both are handed to
            // m_Process instead of being called here.
            m_Process.Run<IList<Rubrique>>(
                this.GetRubriques, 
                this.ProcessResult);
        }

        private IList<Rubrique> GetRubriques()
        {
            // The service holder is disposed when the block ends, including when GetRubriques
            // throws.
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetRubriques();
            }
        }

        /// <summary>
        /// Replaces the whole list: Clear empties the index through the Reset branch, then each Add
        /// indexes one new wrapper. Every wrapper receives IsDuplicateSujet so it can check its
        /// subject against the other rubriques.
        /// </summary>
        private void ProcessResult(IList<Rubrique> rubriques)
        {
            m_Rubriques.Clear();

            foreach (Rubrique rubrique in rubriques)
            {
                m_Rubriques.Add(new RubriqueViewModel(rubrique, IsDuplicateSujet));
            }
        }

        /// <summary>
        /// Reports whether another rubrique in the list has the same Sujet, and the reference
        /// comparison skips the item itself. For example, with loaded subjects "A" and "B", editing
        /// "B" to "A" returns true. A new rubrique from Add is not in the list, so it is compared
        /// with all of them.
        /// </summary>
        private bool IsDuplicateSujet(RubriqueViewModel item)
        {
            foreach (var rubrique in this.Rubriques)
            {
                if (rubrique != item && rubrique.Sujet == item.Sujet)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Méthodes surchargées

        public override void Activate()
        {
            base.Activate();
            // Loads only until the process reports a completed first run, so returning to the tab
            // keeps the current list instead of reloading it.
            if (!this.BackgroundProcess.FirstRunCompleted)
            { 
                this.Refresh();
            }
        }

        #endregion

        #region Commandes

        private void Add()
        {
            // The new rubrique has no ID yet and is typed as Biblio; it is kept out of Rubriques
            // because the index needs an ID.
            var rubrique = new RubriqueViewModel(new Rubrique() { IdTypeRubrique = TypeRubrique.Biblio.GetId() }, IsDuplicateSujet);
            if (EditDialogViewModel.ExecuteDialogEx("Rubrique", rubrique, "Nouvelle rubrique").GetValueOrDefault())
            {
                // Saves through UpdateRubrique, then refetches the whole list in the same run, so
                // the saved rubrique comes back with its server ID before ProcessResult rebuilds
                // the collection.
                m_Process.Run(
                    delegate { 
                        using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                        {
                            serviceHolder.Proxy.UpdateRubrique(rubrique.Data);
                        }
                        return GetRubriques();
                    },
                    this.ProcessResult);
            }
        }

        private void Edit(RubriqueViewModel rubrique)
        {
            // The dialog edits the wrapper in place, so only the save is sent and the list is not
            // refetched.
            if (EditDialogViewModel.ExecuteDialogEx("Rubrique", rubrique, "Edition de la rubrique").GetValueOrDefault())
            {
                m_Process.Run(
                    delegate { 
                        using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                        {
                            serviceHolder.Proxy.UpdateRubrique(rubrique.Data);
                        }
                    });
            }
        }

        private void Delete(RubriqueViewModel rubrique)
        {
            // Same test as the command's CanExecute; a rubrique that still has dossiers is left
            // untouched without asking.
            if (!this.CanDelete(rubrique))
            {
                return;
            }

            if (UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, string.Format("Etes-vous sur de vouloir supprimer la rubrique \"{0}\" et ses requêtes associées?", rubrique.Sujet), "Suppression d'une rubrique") == MessageBoxReply.Yes)
            {
                m_Process.Run(
                    delegate
                    {
                        using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                        {
                            serviceHolder.Proxy.DeleteRubrique(rubrique.Data.IdRubrique.Value);
                        }
                    });

                // Removing the item from Rubriques also drops its ID from m_RubriqueAccess through
                // the Remove branch of the change handler. This line runs right after the delete
                // is handed to m_Process.
                this.Rubriques.Remove(rubrique);
            }
        }

        /// <summary>
        /// Allows deletion only for a non-null rubrique whose DossierEnCoursCount, DossierFigéCount
        /// and DossierCloturéCount are all zero. Any non-zero count, e.g. one closed dossier,
        /// returns false, which also disables DeleteCommand.
        /// </summary>
        private bool CanDelete(RubriqueViewModel rubrique)
        {
            if (rubrique == null)
            {
                return false;
            }

            if (rubrique.Data.DossierEnCoursCount != 0)
            {
                return false;
            }

            if (rubrique.Data.DossierFigéCount != 0)
            {
                return false;
            }

            if (rubrique.Data.DossierCloturéCount != 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Propriétés publiques

        public BackgroundProcessViewModel BackgroundProcess { get{ return m_Process; } }
        public ObservableCollection<RubriqueViewModel> Rubriques { get{ return m_Rubriques; } }

        /// <summary>
        /// Each command is created on first read and reused afterwards, so bindings always get the
        /// same instance.
        /// </summary>
        public ICommand EditCommand
        { 
            get
            {
                if (m_EditCommand == null)
                {
                    m_EditCommand = new DelegateCommand<RubriqueViewModel>(Edit);
                }
                return m_EditCommand;
            }
        }

        public ICommand DeleteCommand
        { 
            get
            {
                if (m_DeleteCommand == null)
                {
                    m_DeleteCommand = new DelegateCommand<RubriqueViewModel>(Delete, CanDelete);
                }
                return m_DeleteCommand;
            }
        }

        public ICommand AddCommand
        { 
            get
            {
                if (m_AddCommand == null)
                {
                    m_AddCommand = new DelegateCommand(Add);
                }
                return m_AddCommand;
            }
        }
        #endregion
    }
}
