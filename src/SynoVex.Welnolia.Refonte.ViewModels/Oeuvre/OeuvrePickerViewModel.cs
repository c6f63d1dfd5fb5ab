/*
 * Runs a single-selection picker dialog for oeuvres. A query view model edits the criteria, a
 * BackgroundWorker runs the list view model's Load off the UI thread, and the completion handler
 * passes the result back into the list through Refresh. IsSearching is set before the worker
 * starts and cleared when it completes. While it is true, the search, reinit and close commands
 * are all disabled, and closing also needs a checked item in the list.
 */
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  public class OeuvrePickerViewModel : ViewModelBase
  {
    #region Champs
    private OeuvreQuery m_OriginalOeuvreQuery;
    /// <summary>
    /// The same instance is given to the query view model and read by the worker, so the criteria
    /// edited in the dialog are the ones searched.
    /// </summary>
    private OeuvreQuery m_OeuvreQuery;
    private OeuvreQueryViewModel m_OeuvreQueryViewModel;
    private OeuvreListViewModel m_OeuvreListViewModel;

    private readonly BackgroundWorker m_SearchBackgroundWorker;
    #endregion

    #region Accesseurs
    /// <summary>
    /// Indique que la recherche peut être lancée
    /// </summary>
    private bool CanSearch { get { return !IsSearching; } }
    private bool m_IsSearching;
    /// <summary>
    /// Indique que la recherche est en cours
    /// </summary>
    public bool IsSearching
    {
      get { return m_IsSearching; }
      set
      {
        // Raises PropertyChanged only on a real change, so setting the same value twice does not
        // notify bindings again.
        if (value != IsSearching)
        {
          m_IsSearching = value;
          OnPropertyChanged("IsSearching");
        }
      }
    }

    /// <summary>
    /// Retourne la ViewModel des criteres de recherche
    /// </summary>
    public OeuvreQueryViewModel Query { get { return m_OeuvreQueryViewModel; } }

    /// <summary>
    /// Retourne la ViewModel de la liste des résultats de la recherche
    /// </summary>
    public OeuvreListViewModel List { get { return m_OeuvreListViewModel; } }

    /// <summary>
    /// Commande de recherche
    /// </summary>
    public ICommand SearchCommand { get; private set; }

    /// <summary>
    /// Commande de réinit de la query
    /// </summary>
    public ICommand ReinitCommand { get; private set; }

    /// <summary>
    /// Commande de fermeture
    /// </summary>
    public ICommand CloseDialogCommand { get; private set; }
    #endregion

    #region Constructeur
    /// <summary>
    /// Construit le viewmodel de cet popup
    /// </summary>
    public OeuvrePickerViewModel(bool isSingleSelect) : this(isSingleSelect, new OeuvreQuery())
    { }

    /// <summary>
    /// Construit le viewmodel de cet popup d'après une requête existante
    /// </summary>
    public OeuvrePickerViewModel(bool isSingleSelect, OeuvreQuery oeuvreQuery)
    {
      if (oeuvreQuery == null) throw new ArgumentNullException("oeuvreQuery");
      // Only single selection is supported: passing false throws before any other state is built.
      if (!isSingleSelect) throw new NotImplementedException();

      m_OeuvreQuery = oeuvreQuery;
      m_OriginalOeuvreQuery = new OeuvreQuery(m_OeuvreQuery);

      m_OeuvreQueryViewModel = new OeuvreQueryViewModel(m_OeuvreQuery);
      m_OeuvreListViewModel = new OeuvreListViewModel(true, isSingleSelect, false);

      // The lambdas re-read CanSearch on each CanExecute query, so the commands follow IsSearching
      // rather than a value captured at construction.
      SearchCommand = new DelegateCommand(Search, () => CanSearch);
      ReinitCommand = new DelegateCommand(Reinit, () => CanSearch);
      CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);
      m_SearchBackgroundWorker = new BackgroundWorker();
      m_SearchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
      m_SearchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
    }
    #endregion

    #region Methodes
    private void Search()
    {
      // Set before RunWorkerAsync so CanSearch turns false at once; starting a BackgroundWorker
      // that is still busy throws InvalidOperationException.
      IsSearching = true;

      m_SearchBackgroundWorker.RunWorkerAsync();
    }

    private void Reinit()
    {
      m_OeuvreQueryViewModel.Reinit();
    }


    private void CloseDialog()
    {
      Resolve<IUIVisualizerService>().EndDialog(this, true);
    }

    private bool CanCloseDialog()
    {
      return IsSearching == false && m_OeuvreListViewModel.HasChecked;
    }

    private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // The loaded list travels through e.Result to the completed handler rather than being
      // applied from the worker thread.
      e.Result = m_OeuvreListViewModel.Load(m_OeuvreQuery);
    }

    private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      IsSearching = false;
      // Makes WPF re-query CanExecute, so the commands gated on IsSearching re-enable without
      // waiting for further user input.
      CommandManager.InvalidateRequerySuggested();

      // Both error and cancellation end with an emptied list through Refresh(null, null). e.Result
      // is read only on success, because reading it after an error rethrows the worker's
      // exception.
      if (e.Error != null || e.Cancelled)
      {
        if (e.Error != null)
          UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
        else
          UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);

        m_OeuvreListViewModel.Refresh(null, null);
      }
      else
      {
        m_OeuvreListViewModel.Refresh(m_OeuvreQuery, (SynoVex.Welnolia.Refonte.DataContracts.ResultList<SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre.OeuvreListData>)e.Result);
      }
    }
    #endregion
  }
}
