/*
 * Provides a virtual, block-cached list of ISU lines, sorted by default on planned delivery date
 * ascending. Load fetches each page from the registration service. Query parser errors go to the
 * UI error service and other failures go to an exception dialog; in both cases Load returns null.
 * The constructor lays out the columns and sets the export, grouped-modification and print flags.
 * Grouped modification is offered only to clients in the writer-assignment role. A grouped run
 * passes the checked lines to a dialog that assigns a writer, then asks the ventilator to refresh.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility.ViewModels;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Isu;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using SynoVex.Welnolia.Refonte.Shared.Security;
using WelnoliaUtility;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
  public class IsuListViewModel : CommonVirtualListViewModel<IsuQuery, IsuLineViewModel, IsuListData, IsuOrderBy>
  {
    /// <summary>
    /// Static default sort, a single key: planned delivery date, ascending.
    /// </summary>
    private static readonly SortParam<IsuOrderBy>[] m_DefaultSort =
    {
      new SortParam<IsuOrderBy>()
      {
        Sort = IsuOrderBy.QuandLivraisonPrevu,
        Descending = false
      }
    };

    public IsuListViewModel(bool? isSingleSelect, Int32 itemsPerCacheBlock)
      : base(IsuLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
    {
      Sort = m_DefaultSort;
      AddDetailsColumn();
      AddCheckColumn();
      m_ColumnDefinitions.AddRange(new ColumnDefinition[] { IsuColumn.DateLivraisonPrevue, IsuColumn.Indicateurs, IsuColumn.IdIsu, IsuColumn.IdEnregistrement, IsuColumn.EanNatif, IsuColumn.RaisonInaccessibilité, IsuColumn.Image, IsuColumn.Titre, IsuColumn.Marque });
      m_ColumnDefinitions.AddRange(new ColumnDefinition[] { IsuColumn.Etat, IsuColumn.Lot, IsuColumn.TypeLot, IsuColumn.Emetteur, IsuColumn.Rédacteur, IsuColumn.CRE, IsuColumn.Pole });
      // Two columns stay frozen, plus one more when IsSingleChecked isn't null: 2 or 3 in total.
      m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);
      Exportable = true;
      ModificationGroupéeAble = CustomPrincipal.ClientIsInRole("Isu.AssignerRedacteur");
      Printable = false;
      ModificationGroupeeToolTip = "Assignation groupée";
    }

    /// <summary>
    /// Uses a default cache block of 100 items.
    /// </summary>
    public IsuListViewModel(Boolean? isSingleSelect)
      : this(isSingleSelect, 100)
    {
    }

    protected override ResultList<IsuListData> Load(IsuQuery query, Int32 startIndex, Int32 count)
    {
      try
      {
        using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
        {
          // The current Sort is sent with each page request, so every block arrives in the order
          // the grid shows.
          return serviceHolder.Proxy.SearchIsu(query, Sort, startIndex, count);
        }
      }
      catch (QueryParserException e)
      {
        UIVisualizerService.InvokeError(e);
      }
      catch (Exception e)
      {
        ExceptionDialogViewModel.ShowDialog(e);
      }
      // Null is returned after the error has already been shown to the user.
      return null;
    }

    #region Export
    internal bool Exportable { get; set; }

    protected override Boolean CanExport()
    {
      return Exportable && List.Count > 0;
    }

    protected override void Export()
    {
      IsuListExportUtils.Export(this);
    }
    #endregion

    #region Ventilateur
    public IsuVentilateurViewModel IsuVentilateurViewModel { set; get; }
    #endregion
    #region ModificationGroupée
    internal bool ModificationGroupéeAble { get; private set; }

    protected override Boolean CanModificationGroupee()
    {
      return ModificationGroupéeAble && List.Count > 0;
    }

    protected override void ModificationGroupee()
    {
      // Capacity is widened to List.Count only for the count, then restored. Example: capacity 100
      // and 250 rows means checks are counted over all 250 rows, then capacity goes back to 100.
      var capacity = CheckedIds.Capacity;
      CheckedIds.Capacity = List.Count;
      var count = CheckedIds.GetCount(true);
      CheckedIds.Capacity = capacity;
      // With nothing checked, no dialog opens.
      if (count == 0)
        return;
      var enumerable = new Enumerable(this);
      if (ModificationGroupeeDialogViewModel.Run<IsuLineViewModel, IsuListData>(enumerable, enumerable.Count, new ModificationGroupéeViewModel()))
      {
        // Refreshes only when the dialog reports success; the argument is true when every row in
        // the list was checked.
        IsuVentilateurViewModel.RefreshVentilatedList(count == List.Count);
      }
    }
    #endregion

    #region Print
    internal bool Printable { get; set; }

    protected override Boolean CanPrint()
    {
      // Always returns false, whatever Printable holds.
      return false;
    }
    #endregion

  }
}
