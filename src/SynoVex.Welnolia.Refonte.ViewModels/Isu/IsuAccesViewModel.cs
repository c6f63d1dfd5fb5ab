/*
 * Builds the "list to process" screen with two tabs: a ventilated search list on tab 0 and a
 * record view on tab 1 for the selected row. The constructor wires the list events and runs a
 * first Search. After that, opening a row's link switches to tab 1 and collapses the query panel,
 * and a sort change resets the selection. InternalSearch adds a trailing wildcard to a partial EAN
 * and clears the ventilation before querying. RefreshList instead reruns the last ventilated
 * query. A nested fiche list builds each record view model on demand and refreshes the list when a
 * writer is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
  public class IsuAccesViewModel : AccessViewModel<IsuQueryViewModel, IsuQuery>
  {
    private readonly IsuListWithVentilator m_ListWithVentilateur;
    private readonly FicheListViewModel m_FicheList;

    public ICommand RefreshCommand { private set; get; }

    public IsuAccesViewModel(Tuple<Func<int, ViewModelBase>, bool> parameters)
      : base(1, new IsuQueryViewModel(new IsuQuery()))
    {
      // Item1 builds a record view model from an entity id; the nested fiche list calls it each
      // time a row is opened.
      Func<int, ViewModelBase> ficheViewModelConstructor = parameters.Item1;

      IsQuerySaveable = false;
      Title = "Interface rédacteurs - Liste à traiter";

      // The list and its ventilator share Query.Model with the query panel, so refreshes from the
      // list search with whatever the panel currently holds.
      m_ListWithVentilateur = new IsuListWithVentilator(false, Query.Model);
      m_ListWithVentilateur.List.OpenLink += List_LocalOpenLink;
      m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

      m_FicheList = new IsuFicheListViewModel(m_ListWithVentilateur.List, ficheViewModelConstructor, RefreshList);

      SetTab(0, m_ListWithVentilateur);
      SetTab(1, m_FicheList);

      RefreshCommand = new DelegateCommand(RefreshList);

      Search();

      IsQueryExpanded = true;
      m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
    }

    void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A re-sort changes which row sits at each index, so the selection goes back to the first
      // row and the open record is dropped; otherwise it would stay on a record that no longer
      // matches its index.
      if (e.PropertyName == "Sort")
      {
        m_ListWithVentilateur.List.SelectedIndex = 0;
        InvalidateSelectedFiche();
      }
    }

    protected override void InternalSearch()
    {
      InvalidateSelectedFiche();
      // Example: "123" (3 chars, under 13) becomes "123*" for a prefix match. A full 13-digit EAN,
      // one already ending in '*', or an empty EAN is left unchanged.
      if (Query.Ean.Length > 0
          && Query.Ean.Length < EAN_Length
          && Query.Ean[Query.Ean.Length - 1] != '*')
      {
        Query.Ean += '*';
      }
      // The ventilation path is cleared first, so a new search starts from the complete list
      // rather than from a previous drill-down.
      m_ListWithVentilateur.Ventilateur.Clear();
      m_ListWithVentilateur.Search(Query.Model);
    }

    protected override void InvalidateSelectedFiche()
    {
      m_FicheList.SelectedFiche = null;
    }

    protected override void Reinit()
    {
      // Reinit returns to the list tab, lets the base class reset, and then searches again with
      // the reset query.
      Tabs.SelectedTab = 0;
      base.Reinit();
      InternalSearch();
    }

    private void RefreshList()
    {
      Tabs.SelectedTab = 0;
      // Reruns the query last passed to LoadAndVentilate instead of Query.Model, so the list
      // reloads what it last showed, including any ventilation filters.
      m_ListWithVentilateur.Search(m_ListWithVentilateur.LastVentilatedQuery);
    }

    #region closable

    public override bool CanClose(bool askConfirm)
    {
      // The selected record is only consulted while the record tab is shown. No record, or one
      // that isn't a ClosableViewModel, doesn't block closing.
      if (Tabs.SelectedTab != 1)
      {
        return true;
      }
      var canClose = m_FicheList.SelectedFiche as ClosableViewModel;
      return canClose == null || canClose.CanClose(askConfirm);
    }

    #endregion

    protected void List_LocalOpenLink(EntiteReferenceLibelle erl)
    {
      IsQueryExpanded = false;
      Tabs.SelectedTab = 1;
    }

    /// <summary>
    /// Fiche list that turns a pager position into a record view model through the constructor
    /// delegate and watches that record for writer assignment.
    /// </summary>
    private class IsuFicheListViewModel : FicheListViewModel
    {
      private readonly Func<int, ViewModelBase> m_FicheViewModelConstructor;
      private Action m_RefreshList;

      public IsuFicheListViewModel(CommonListViewModel resultList, Func<int, ViewModelBase> ficheViewModelConstructor, Action refreshList)
        : base(resultList)
      {
        m_FicheViewModelConstructor = ficheViewModelConstructor;
        m_RefreshList = refreshList;
      }

      public override String PagerPrefix
      {
        get { return "Isu"; }
      }

      protected override object GetSelectedFiche(int selectedFicheIndex)
      {
        // The selected index is 1-based, so position 1 reads list row 0. A null row yields no
        // record.
        var isuListViewModel = ((IsuListViewModel)m_ResultList)[selectedFicheIndex - 1];
        if (isuListViewModel == null)
          return null;

        var entiteFicheViewModel = m_FicheViewModelConstructor(isuListViewModel.EntiteReference.Id);
        var notifyFicheChanged = entiteFicheViewModel as INotifyFicheChanged;
        if (notifyFicheChanged != null)
        {
          // A handler is attached to each record built this way, so any opened record can trigger
          // a list refresh.
          notifyFicheChanged.FicheChanged += EnregistrementEditViewModel_FicheChanged;
        }

        return entiteFicheViewModel;
      }

      void EnregistrementEditViewModel_FicheChanged(object sender, System.EventArgs args)
      {
        var extraInfo = args as ExtraInfo;
        // Only a writer assignment reacts: the record is flagged to close, and RefreshList
        // switches back to tab 0 and reloads the last query.
        if (extraInfo != null && extraInfo.Change == ExtraInfo.ChangeType.AssignedRedacteur)
        {
          extraInfo.WillClose = true;
          m_RefreshList();
        }
      }
    }

    private const int EAN_Length = 13;
  }
}
