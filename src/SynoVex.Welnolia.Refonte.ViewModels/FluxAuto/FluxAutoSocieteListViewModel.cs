/*
 * Presents automatic supplier file imports as a paged, sortable grid with a check column, and
 * exports the rows to a file. The base list asks Load for each block of rows, Load fetches that
 * block from the flux service using the current Sort, and each row is wrapped by
 * FluxAutoSocieteLineViewModel.Create, which the constructor hands to the base class. The line
 * view model only passes through fields of its FluxAutoSocieteListData, and both the grid columns
 * and the export columns read those properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using WelnoliaUtility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
  public class FluxAutoSocieteListViewModel : CommonVirtualListViewModel<FluxAutoSocieteQuery,
        FluxAutoSocieteListViewModel.FluxAutoSocieteLineViewModel, FluxAutoSocieteListData, FluxAutoSocieteOrderBy>
  {
    #region Fields / Constructors

    /// <summary>
    /// Default order is the import date, newest first.
    /// </summary>
    private static readonly SortParam<FluxAutoSocieteOrderBy>[] m_DefaultSort =
      {
        new SortParam<FluxAutoSocieteOrderBy>
        {
          Sort = FluxAutoSocieteOrderBy.QuandImport,
          Descending = true
        }
      };

    /// <summary>
    /// The third argument of each entry is a property name on FluxAutoSocieteLineViewModel held as
    /// a string, so renaming a property there needs the matching string changed here, since the
    /// compiler does not check it.
    /// </summary>
    private static readonly ExportColumn[] m_AvailableExportColumns =
      {
        new ExportColumn("Id Fichier", typeof(FluxAutoSocieteLineViewModel), "IdFichier"),
        new ExportColumn("Nom Fichier", typeof(FluxAutoSocieteLineViewModel), "NomFichier"),
        new ExportColumn("Etat", typeof(FluxAutoSocieteLineViewModel), "Fournisseur"),
        new ExportColumn("Nbre Fiche", typeof(FluxAutoSocieteLineViewModel), "NbFiches"),
        new ExportColumn("Nbre Création", typeof(FluxAutoSocieteLineViewModel), "NbFichesCreations"),
        new ExportColumn("Nbre Maj", typeof(FluxAutoSocieteLineViewModel), "NbFichesMaj"),
        new ExportColumn("Nbre Rejet", typeof(FluxAutoSocieteLineViewModel), "NbFichesRejet"),
        new ExportColumn("Nbre Suppressions Trouvees", typeof(FluxAutoSocieteLineViewModel), "NbFichesSuppressionsTrouvees"),
        new ExportColumn("Nbre Suppressions Non Trouvees", typeof(FluxAutoSocieteLineViewModel), "NbFichesSuppressionsNonTrouvees"),
        new ExportColumn("Quand Livraison", typeof(FluxAutoSocieteLineViewModel), "QuandLivraison"),
        new ExportColumn("Quand Import", typeof(FluxAutoSocieteLineViewModel), "QuandImport")
      };

    #endregion

    #region Lines

    /// <summary>
    /// Read-only wrapper over one FluxAutoSocieteListData row; every property reads Content, so
    /// values change only when the row object is replaced.
    /// </summary>
    public class FluxAutoSocieteLineViewModel : CommonLineViewModel<FluxAutoSocieteListData>
    {
      #region RowDetails

    public ICommand OpenLotNouveauLinkCommand { get; set; }
    public ICommand OpenLotExistantLinkCommand { get; set; }
    public ICommand OpenLotNouveauRejetLinkCommand { get; set; }
    public ICommand OpenLotExistantRejetLinkCommand { get; set; }

    #endregion
      /// <summary>
      /// GetRowDetails is passed to the base as the factory for the row's detail content.
      /// </summary>
      public FluxAutoSocieteLineViewModel(int index, ICommand openLinkCommand, FluxAutoSocieteListData data)
        : base(index, openLinkCommand, data, GetRowDetails)
      {
      }

      private static object GetRowDetails(FluxAutoSocieteListData data)
      {
        return null;
      }

      #region "Static Create"

      /// <summary>
      /// Has the shape the list's base constructor expects as a row factory, which is why it exists
      /// alongside the constructor.
      /// </summary>
      public static FluxAutoSocieteLineViewModel Create(int index, ICommand openLinkCommand, FluxAutoSocieteListData data)
      {
        return new FluxAutoSocieteLineViewModel(index, openLinkCommand, data);
      }

      #endregion

      #region Properties
      public int IdFichier
      {
        get
        {
          return Content.IdFichier;
        }
      }
      public string NomFichier
      {
        get
        {
          return Content.NomFichier;
        }
      }
      public string Fournisseur
      {
        get
        {
          // Shows the supplier name under the property name Fournisseur, which the column and
          // export definitions bind to.
          return Content.NomFournisseur;
        }
      }
      public int NbFiches
      {
        get
        {
          return Content.NbFiches;
        }
      }
      public string IdsExterne
      {
        get
        {
          return Content.IdsExterne;
        }
      }
      public int NbFichesCreations
      {
        get
        {
          return Content.NbFichesCreations;
        }
      }
      public int NbFichesMaj
      {
        get
        {
          return Content.NbFichesMaj;
        }
      }
      public int NbFichesRejet
      {
        get
        {
          return Content.NbFichesRejet;
        }
      }
      public int NbFichesSuppressionsTrouvees
      {
        get
        {
          return Content.NbFichesSuppressionsTrouvees;
        }
      }
      public int NbFichesSuppressionsNonTrouvees
      {
        get
        {
          return Content.NbFichesSuppressionsNonTrouvees;
        }
      }
      /// <summary>
      /// Nullable, so a file with no delivery date yields null rather than a default date.
      /// </summary>
      public DateTime? QuandLivraison
      {
        get
        {
          return Content.QuandLivraison;
        }
      }
      public DateTime? QuandImport
      {
        get
        {
          return Content.QuandImport;
        }
      }
      #endregion
    }
    #endregion

    #region (List)
    /// <summary>
    /// itemsPerCacheBlock sets how many rows each Load call asks for; the other constructor uses
    /// 100.
    /// </summary>
    public FluxAutoSocieteListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
      : base(FluxAutoSocieteLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
    {
      this.Sort = m_DefaultSort;

      // Called before the data columns are added so the check column comes first, which the frozen
      // count below relies on.
      AddCheckColumn();
      this.m_ColumnDefinitions.AddRange(
                                     FluxAutoSocieteColumn.IdFichier
                                   , FluxAutoSocieteColumn.NomFichier
                                   , FluxAutoSocieteColumn.Fournisseur
                                   , FluxAutoSocieteColumn.NbFiches
                                   , FluxAutoSocieteColumn.NbFichesCreations
                                   , FluxAutoSocieteColumn.NbFichesMaj
                                   , FluxAutoSocieteColumn.NbFichesRejet
                                   , FluxAutoSocieteColumn.NbFichesSuppressionsTrouvees
                                   , FluxAutoSocieteColumn.NbFichesSuppressionsNonTrouvees
                                   , FluxAutoSocieteColumn.QuandLivraison
                                   , FluxAutoSocieteColumn.QuandImport
                                   );
      // The count is 3 when IsSingleChecked has a value and 2 when it is null; with three, the
      // check column plus IdFichier and NomFichier stay fixed while scrolling horizontally.
      this.m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);
      #region "Export"
      // CanExport is virtual and returns true here, so the command is always enabled unless a
      // subclass overrides it.
      this.ExportCommand = new DelegateCommand(this.Export, this.CanExport);
      #endregion
    }

    public FluxAutoSocieteListViewModel(bool? isSingleSelect)
      : this(isSingleSelect, 100)
    {
    }

    #region Export

    public ICommand ExportCommand { get; private set; }

    protected virtual bool CanExport()
    {
      return true;
    }

    protected override void Export()
    {
      // The same Enumerable object supplies both the rows and their total, so the dialog's count
      // matches what it will iterate.
      var en = new Enumerable(this);
      ExportDialogViewModel.Run("FluxAutoSocieteList", m_AvailableExportColumns, en, en.Count);
    }
    #endregion

    /// <summary>
    /// startIndex and count describe one cache block; the service applies the query and this list's
    /// current Sort on its side.
    /// </summary>
    protected override ResultList<FluxAutoSocieteListData> Load(FluxAutoSocieteQuery query, int startIndex, int count)
    {            
      try
      {
        using (var sh = ServiceFactory.CreateService<IFluxAutoGestionService>())
        {
          // The ventilation part of the response is discarded; only the page of rows is kept.
          return sh.Proxy.SearchAndVentilateFluxAutoSociete(query, this.Sort, startIndex, count, VentilateOrderBy.Count).ResultList;
        }
      }
      catch (QueryParserException exc)
      {
        // Query syntax errors go to the UI error service, any other failure to the exception
        // dialog; both paths fall through to the null return.
        UIVisualizerService.InvokeError(exc);
      }
      catch (Exception exc)
      {
        ExceptionDialogViewModel.ShowDialog(exc);
      }

      // Null means the block could not be loaded, so the base list must cope with a null result.
      return null;
    }
    #endregion
  }
}
