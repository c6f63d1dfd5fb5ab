using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using DC = SynoVex.Welnolia.Refonte.DataContracts;
using SC = SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// Vue-modèle pour une liste d'œuvres, généralement pour la synthèse
  /// </summary>
  public class SyntheseOeuvreListViewModel : ViewModelBase
  {
    #region attributs

    // Sera le seuil pour la liste allégée
    const int MaxItemsInSummaryList = 10;

    readonly OeuvreListViewModel m_OeuvreList; // la liste chargée de se recherche à la volée
    bool m_ShowCompleteList;
    // La liste toujours affichée
    readonly ObservableCollection<CommonLineViewModel<OeuvreListData>> m_SummaryList;
    ICommand m_ToggleCompleteListCommand;
    bool m_SearchComplete;
    bool m_IsSearching;
    int m_TotalCount;
    string m_Heading;

    #endregion

    #region constructeur

    /// <summary>
    /// Univers pour synthèse oeuvre
    /// </summary>
    /// <param name="openLink">Événement du clic sur le lien</param>
    public SyntheseOeuvreListViewModel(CommonListViewModel.OpenLinkDelegate openLink)
    {
      m_SummaryList = new ObservableCollection<CommonLineViewModel<OeuvreListData>>();
      m_OeuvreList = new OeuvreListViewModel(true, false, false);
      if (openLink != null)
      {
        m_OeuvreList.OpenLink += openLink;
      }

      OeuvreQuery = new OeuvreQuery();
      Heading = "Œuvres";
    }

    #endregion

    #region propriétés

    /// <summary>
    /// Requête
    /// </summary>
    public OeuvreQuery OeuvreQuery { get; private set; }

    #endregion

    #region méthodes

    /// <summary>
    /// Recherche de la summaryList
    /// </summary>
    public void GenerateSummaryList()
    {
      // A separate list capped at MaxItemsInSummaryList, so the summary does not wait for the
      // background full search.
      var tempList = new OeuvreListViewModel(true, false, MaxItemsInSummaryList, false);
      ResultList<OeuvreListData> resultList = tempList.Load(OeuvreQuery);

      // TotalCount is the server total, not the loaded count, so IsLargeList can be true while
      // only 10 rows are shown.
      TotalCount = resultList.TotalCount;

      tempList.Refresh(OeuvreQuery, resultList);
      CopyToSummaryList(MaxItemsInSummaryList, tempList);
    }

    /// <summary>
    /// Recherche dans un thread en arrière-plan
    /// </summary>
    void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      e.Result = m_OeuvreList.Load(OeuvreQuery);
    }

    /// <summary>
    /// Résultat d'une recherche lancée par l'arrière-plan
    /// </summary>
    void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // m_SearchComplete is set even on error or cancellation, so StartFullSearch never runs again
      // for this instance; in that case the list is emptied and the count set to 0.
      IsSearching = false;
      m_SearchComplete = true;
      // Désactive le bouton de recherche
      CommandManager.InvalidateRequerySuggested();

      if (e.Error != null || e.Cancelled)
      {
        if (e.Error != null)
        {
          UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
        }
        else
        {
          UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
        }
        m_OeuvreList.Refresh(null, null);
        TotalCount = 0;
        return;
      }
      var result = (ResultList<OeuvreListData>)e.Result;
      m_OeuvreList.Refresh(OeuvreQuery, result);
      TotalCount = result.TotalCount;

      // Recopie la liste dans la liste allégée
      if (IsLargeList && ShowCompleteList)
      {
        CopyToSummaryList(Int32.MaxValue, m_OeuvreList);
      }
    }

    /// <summary>
    /// Indique si une recherche est en cours
    /// </summary>
    public bool IsSearching
    {
      get { return m_IsSearching; }
      set
      {
        if (value != m_IsSearching)
        {
          m_IsSearching = value;
          OnPropertyChanged("IsSearching");
        }
      }
    }

    /// <summary>
    /// Titre de la fiche
    /// </summary>
    public string Heading
    {
      get { return m_Heading; }
      set
      {
        if (value != m_Heading)
        {
          m_Heading = value;
          OnPropertyChanged("Heading");
        }
      }
    }

    /// <summary>
    /// Nombre total d'œuvres trouvées
    /// </summary>
    public int TotalCount
    {
      get { return m_TotalCount; }
      set
      {
        if (value != m_TotalCount)
        {
          m_TotalCount = value;
          OnPropertyChanged("TotalCount");
          // IsLargeList is derived from TotalCount, so its change is raised as well.
          OnPropertyChanged("IsLargeList");
        }
      }
    }

    /// <summary>
    /// Lancement de la recherche
    /// </summary>
    public void StartFullSearch()
    {
      // The full search runs at most once per instance; later reads of OeuvreList and later
      // toggles reuse its result.
      if (m_SearchComplete)
      {
        return;
      }

      // Prevents a second worker while one runs. IsSearching is reset in RunWorkerCompleted.
      if (!IsSearching)
      {
        IsSearching = true;

        var searchBackgroundWorker = new BackgroundWorker();
        searchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
        searchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
        searchBackgroundWorker.RunWorkerAsync();
      }
    }

    /// <summary>
    /// Liste des œuvres trouvées
    /// </summary>
    public OeuvreListViewModel OeuvreList
    {
      get
      {
        // Reading this property starts the background search, so a binding alone triggers it.
        StartFullSearch();
        return m_OeuvreList;
      }

    }

    /// <summary>
    /// Affiche la liste complète ou pas
    /// </summary>
    public bool ShowCompleteList
    {
      get
      {
        return m_ShowCompleteList;
      }
      set
      {
        if (value != m_ShowCompleteList)
        {
          m_ShowCompleteList = value;
          OnPropertyChanged("ShowCompleteList");
          if (value)
          {
            // Copie entière de la liste dans la summaryList
            if (m_SearchComplete)
            {
              // Si la recherche est terminée, on fait la copie directement
              CopyToSummaryList(Int32.MaxValue, m_OeuvreList);
            }
            else
            {
              // When the search is not finished, the full copy is made in RunWorkerCompleted once
              // the results arrive.
              StartFullSearch();
            }
          }
          else
          {
            // Switching back reloads the first MaxItemsInSummaryList rows from the server instead
            // of truncating the full list.
            GenerateSummaryList();
          }
        }
      }
    }

    /// <summary>
    /// Indique si le nombre d'œuvres dépasse le seuil de la liste allégée
    /// </summary>
    public bool IsLargeList
    {
      get
      {
        return TotalCount > MaxItemsInSummaryList;
      }
    }


    /// <summary>
    /// Liste de la synthèse débarrassée du footer 
    /// </summary>
    public ObservableCollection<CommonLineViewModel<OeuvreListData>> SummaryList
    {
      get { return m_SummaryList; }
    }

    /// <summary>
    /// Clears the summary, then copies at most maxItems rows; Int32.MaxValue copies them all. A
    /// null List leaves the summary empty.
    /// </summary>
    void CopyToSummaryList(int maxItems, OeuvreListViewModel oeuvreList)
    {
      m_SummaryList.Clear();
      if (oeuvreList.List != null)
      {
        int count = 0;
        foreach (var oeuvreLineViewModel in oeuvreList.List)
        {
          m_SummaryList.Add(oeuvreLineViewModel.Data);
          count++;
          if (count >= maxItems)
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Commande de bascule entre liste complète et liste allégée
    /// </summary>
    public ICommand ToggleCompleteListCommand
    {
      get
      {
        return m_ToggleCompleteListCommand ?? (m_ToggleCompleteListCommand = new DelegateCommand(() =>
        {
          ShowCompleteList = !ShowCompleteList;
        }));
      }
    }

    #endregion

  }
}
