/*
 * Shows ONIX suppression records in a sortable grid that loads its rows one page at a time and can
 * be exported. The outer view model sorts by ascending suppression date by default and defines a
 * check column plus nine data columns. It loads each page through the import service and reports
 * failures to the user instead of throwing them. Each loaded row is wrapped by the nested line
 * view model, which turns the raw data into display strings: dates become yyyyMMdd text, and
 * supplier, file format and availability ids become labels from client-side reference data. Export
 * reads those same row properties by name.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
  public class SuppressionListViewModel : CommonVirtualListViewModel<SuppressionQuery, SuppressionListViewModel.SuppressionLineViewModel, SuppressionListData, SuppressionOrderBy>
  {
    /// <summary>
    /// Shared by every instance; results are sorted by suppression date ascending until the user
    /// picks another sort.
    /// </summary>
    private static readonly SortParam<SuppressionOrderBy>[] m_DefaultSort = new[]
    {
      new SortParam<SuppressionOrderBy>() { Sort = SuppressionOrderBy.QuandSuppression, Descending = false },
    };

    /// <summary>
    /// The third argument names a property of SuppressionLineViewModel, so each string must match a
    /// property declared below; for example "QuandSuppression" exports the yyyyMMdd string, not the
    /// raw date.
    /// </summary>
    private static readonly ExportColumn[] m_AvailableExportColumns = new[]
    {
      new ExportColumn("N° Enregistrement", typeof(SuppressionLineViewModel), "IdEnregistrement"),
      new ExportColumn("Titre", typeof(SuppressionLineViewModel), "Titre"),
      new ExportColumn("Auteurs", typeof(SuppressionLineViewModel), "Auteurs"),
      new ExportColumn("Marque", typeof(SuppressionLineViewModel), "Marque"),
      new ExportColumn("Fournisseur", typeof(SuppressionLineViewModel), "Fournisseur"),
      new ExportColumn("Suppression", typeof(SuppressionLineViewModel), "QuandSuppression"),
      new ExportColumn("EAN Numerique", typeof(SuppressionLineViewModel), "EANNumerique"),
      new ExportColumn("EAN Papier", typeof(SuppressionLineViewModel), "EANPapier"),
      new ExportColumn("Format", typeof(SuppressionLineViewModel), "Format"),
    };

    /// <summary>
    /// The base class uses SuppressionLineViewModel.Create to wrap each loaded SuppressionListData
    /// row. It fetches rows in blocks of itemsPerCacheBlock, which is the count that Load is later
    /// asked for.
    /// </summary>
    public SuppressionListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
      : base(SuppressionLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
    {
      // The sort must be set before any load, because Load sends this.Sort to the service with
      // every page request.
      this.Sort = m_DefaultSort;

      this.AddCheckColumn();
      m_ColumnDefinitions.AddRange(
        SuppressionColumn.IdEnregistrement,
        SuppressionColumn.Titre,
        SuppressionColumn.Auteurs,
        SuppressionColumn.Marque,
        SuppressionColumn.Fournisseur,
        SuppressionColumn.QuandSuppression,
        SuppressionColumn.EANNumerique,
        SuppressionColumn.EANPapier,
        SuppressionColumn.Format);
      // Three columns stay frozen when IsSingleChecked has a value and two when it is null.
      m_ColumnDefinitions.FrozenColumnCount = 2 + (this.IsSingleChecked.HasValue ? 1 : 0);
    }


    /// <summary>
    /// Uses a default cache block size of 100 rows per page request.
    /// </summary>
    public SuppressionListViewModel(bool? isSingleSelect)
      : this(isSingleSelect, 100)
    {
    }

    /// <summary>
    /// The service returns results with a breakdown ordered by count, but only the ResultList page
    /// is kept here. A query parse error goes to InvokeError, and any other exception opens the
    /// exception dialog. Both cases fall through to return null, so the caller gets null rather
    /// than an exception.
    /// </summary>
    protected override ResultList<SuppressionListData> Load(SuppressionQuery query, int startIndex, int count)
    {
      try
      {
        using (var service = ServiceFactory.CreateService<IImportONIXService>())
          return service.Proxy.SearchAndVentilateSuppression(query, this.Sort, startIndex, count, VentilateOrderBy.Count).ResultList;
      }
      catch (QueryParserException ex)
      {
        UIVisualizerService.InvokeError(ex);
      }
      catch (Exception ex)
      {
        ExceptionDialogViewModel.ShowDialog(ex);
      }
      return null;
    }

    /// <summary>
    /// Export is offered only once the list holds at least one row.
    /// </summary>
    protected override bool CanExport()
    {
      return (this.List.Count > 0);
    }

    protected override void Export()
    {
      var exportData = new Enumerable(this);
      // The same enumerable supplies both the rows and their count, paired with the static column
      // list above.
      ExportDialogViewModel.Run("SuppressionList", m_AvailableExportColumns, exportData, exportData.Count);
    }


    public class SuppressionLineViewModel : CommonLineViewModel<SuppressionListData>
    {
      public SuppressionLineViewModel(int index, ICommand openLinkCommand, SuppressionListData data)
        : base(index, openLinkCommand, data, GetRowDetails)
      {
        // Created eagerly for every row, even when IdFormatFichier is null.
        m_FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
      }

      /// <summary>
      /// Rows have no detail content, so the base receives null for every row.
      /// </summary>
      static object GetRowDetails(SuppressionListData data)
      {
        return null;
      }

      /// <summary>
      /// Its signature matches the factory passed to the base constructor of the outer list.
      /// </summary>
      public static SuppressionLineViewModel Create(int index, ICommand openLinkCommand, SuppressionListData data)
      {
        return new SuppressionLineViewModel(index, openLinkCommand, data);
      }

      public int IdMouvement
      {
        get { return this.Content.IdMouvement; }
      }

      public int IdEnregistrement
      {
        get { return this.Content.IdEnregistrement; }
      }

      public string Fournisseur
      {
        // Resolves the label on every read and does not cache it.
        get { return ClientLayer.InstanceData.Instance.Systeme.Fournisseur.GetLibelle(this.Content.IdFournisseur); }
      }

      public string Marque
      {
        get { return this.Content.Marque; }
      }

      public string Titre
      {
        get { return this.Content.Titre; }
      }

      public string Auteurs
      {
        get { return this.Content.Auteurs; }
      }

      public string DateParution
      {
        // Yields an empty string when there is no date, so a missing date appears blank in the
        // grid and the export.
        get { return (this.Content.DateParution.HasValue ? this.Content.DateParution.Value.ToString("yyyyMMdd") : ""); }
      }

      public string QuandCreation
      {
        get { return this.Content.QuandCreation.ToString("yyyyMMdd"); }
      }

      public string QuandSuppression
      {
        get { return this.Content.QuandSuppression.ToString("yyyyMMdd"); }
      }

      public string EANNumerique
      {
        get { return this.Content.EANNumerique; }
      }

      public string EANPapier
      {
        get { return this.Content.EANPapier; }
      }

      public string Format
      {
        // Yields an empty string when there is no format id; otherwise it returns the format's
        // reference-data label.
        get { return this.Content.IdFormatFichier.HasValue ? ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(this.Content.IdFormatFichier.Value) : string.Empty; }
      }

      public string Disponibilite
      {
        // Passes the nullable id itself to GetDisponibilite and shows the Libelle of the result.
        get { return (this.Content.IdDisponibilite.HasValue ? ClientLayer.InstanceData.Instance.Enregistrement.GetDisponibilite(this.Content.IdDisponibilite).Libelle : ""); }
      }

      FormatFichierViewModel m_FormatFichierVM;

      public FormatFichierViewModel FormatFichierVM
      {
        get { return m_FormatFichierVM; }
      }
    }
  } // class
} // namespace
