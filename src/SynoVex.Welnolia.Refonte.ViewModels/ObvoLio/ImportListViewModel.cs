/*
 * Shows imported files as a virtual grid, one row per file with record totals by authority type
 * and by status, plus delivery and import times. The base list pulls rows block by block through
 * Load. Load asks the ObvoLio service for a page that starts at startIndex and keeps only the row
 * list of the answer. The constructor fixes the columns, the frozen columns and the default sort
 * by file name, and ImportLineViewModel.Create wraps each row.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	/// <summary>
	/// Virtual list of imported files, one row per file with its record counts broken down by
	/// authority type, loaded block by block from the ObvoLio service.
	/// </summary>
	public class ImportListViewModel : CommonVirtualListViewModel<ImportQuery,
			 ImportListViewModel.ImportLineViewModel,
			 ImportListData,
			 ImportOrderBy>
	{
		public ImportListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
			: base(ImportLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
		{
			// Starts ascending on file name; Load sends this same Sort to the service, so the grid
			// order is server order.
			Sort = m_DefaultSort;

			AddCheckColumn();

			m_ColumnDefinitions.AddRange
			(
				ImportColumn.IdFichier,
				ImportColumn.NomFichier,
				ImportColumn.NbNotice,
				ImportColumn.NbNoticeAutoritePersonne,
				ImportColumn.NbNoticeAutoriteCollectivite,
				ImportColumn.NbNoticeAutoriteCongres,
				ImportColumn.NbNoticeAutoriteGeographique,
				ImportColumn.NbNoticeAutoriteChronologique,
				ImportColumn.NbNoticeAutoriteNomCommun,
				ImportColumn.NbNoticeAutoriteGenreForme,
				ImportColumn.NbNoticeAutoriteSerie,
				ImportColumn.NbNoticeAutoriteOeuvre,
				ImportColumn.NbNoticeNouveau,
				ImportColumn.NbNoticeExistant,
				ImportColumn.NbNoticeEnAttente,
				ImportColumn.NbNoticeSupprime,
				ImportColumn.QuandLivraison,
				ImportColumn.QuandImport
			);

			// Freezes the file id and name columns, which are the first two defined above, plus
			// one more when IsSingleChecked is non-null, giving 2 or 3.
			m_ColumnDefinitions.FrozenColumnCount = 2 + ((IsSingleChecked != null) ? 1 : 0);
		}

		/// <summary>
		/// Uses cache blocks of 100 rows, which also sets the page size asked of the service.
		/// </summary>
		public ImportListViewModel(bool? isSingleSelect)
			: this(isSingleSelect, 100)
		{ }

		#region Specific Implementation

		private static readonly SortParam<ImportOrderBy>[] m_DefaultSort = new SortParam<ImportOrderBy>[]
		{
			new SortParam<ImportOrderBy>()
			{
				Sort = ImportOrderBy.NomFichier,
				Descending = false,
			},
		};

		public class ImportLineViewModel : CommonLineViewModel<ImportListData>
		{
			#region Constructor
			public ImportLineViewModel(int index, ICommand openLinkCommand, ImportListData data)
				: base(index, openLinkCommand, data, GetRowDetails)
			{
			}

			/// <summary>
			/// Every row gets null details.
			/// </summary>
			private static object GetRowDetails(ImportListData data)
			{
				return null;
			}

			public static ImportLineViewModel Create(int index, ICommand openLinkCommand, ImportListData data)
			{
				return new ImportLineViewModel(index, openLinkCommand, data);
			}
			#endregion
		}

		protected override ResultList<ImportListData> Load(ImportQuery query, int startIndex, int count)
		{
			try
			{
				using (ServiceHolder<IObvoLioService> service = ServiceFactory.CreateService<IObvoLioService>())
				{
					// Passes VentilateOrderBy.Count but drops the ventilation part of the answer
					// and returns only ResultList.
					return service.Proxy.SearchAndVentilateImport(query, Sort, startIndex, count, VentilateOrderBy.Count).ResultList;
				}
			}
			catch (QueryParserException e)
			{
				// Query syntax errors go to the error service. This catch must come before the
				// general one, since C# rejects a catch that an earlier catch already covers.
				UIVisualizerService.InvokeError(e);
			}
			catch (Exception e)
			{
				ExceptionDialogViewModel.ShowDialog(e);
			}

			// Reached only after an error has been shown, so the caller gets null instead of rows.
			return null;
		}
		#endregion
	}
}
