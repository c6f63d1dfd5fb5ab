/*
 * Pairs the import grid with its ventilation tree and runs searches that fetch a page of rows and
 * their ventilation in one service call. LoadAndVentilate stores its query in m_QueryModel. When
 * the grid raises Refreshing, that last query is replayed through Search rather than the one given
 * at construction.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Linq;
using Elc = SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public class ImportListWithVentilateur : ListWithVentilateurViewModel<ImportQuery, ImportListViewModel, ImportListViewModel.ImportLineViewModel,
			ImportListData, ImportOrderBy, ImportVentilateur, ImportVentilateurViewModel>
	{
		#region Properties

		private ImportQuery m_QueryModel;

		#endregion

		#region Constructor

		/// <summary>
		/// The grid is built with isSingleSelect true and the default block size of 100 rows.
		/// </summary>
		public ImportListWithVentilateur(ImportQuery queryModel)
			: base(new ImportListViewModel(true), new ImportVentilateurViewModel(queryModel))
		{
			m_QueryModel = queryModel;

			List.Refreshing += List_Refreshing;
		}

		#endregion

		#region Event

		private bool List_Refreshing()
		{
			Search(m_QueryModel);

			return true;
		}

		#endregion

		#region Specific Implementation

		protected override VentilatedResultList<ImportListData, ImportVentilateur> LoadAndVentilate(ImportQuery query, int startIndex)
		{
			m_QueryModel = query;

			using (ServiceHolder<IObvoLioService> service = ServiceFactory.CreateService<IObvoLioService>())
			{
				// The page size is the grid's cache block size and the order is the grid's current
				// Sort, so resorting the grid changes what the server returns.
				return service.Proxy.SearchAndVentilateImport(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
			}
		}

		#endregion
	}
}
