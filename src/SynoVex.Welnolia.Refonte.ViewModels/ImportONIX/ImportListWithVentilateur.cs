/*
 * Pairs the import list with its ventilation panel: each search loads one page and the breakdown
 * together. A list refresh reruns the last query.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportListWithVentilateur : ListWithVentilateurViewModel<ImportQuery, ImportListViewModel, ImportListViewModel.ImportLineViewModel, ImportListData, ImportOrderBy, ImportVentilateur, ImportVentilateurViewModel>
	{
		ImportQuery m_QueryModel;

		public ImportListWithVentilateur( ImportQuery queryModel )
			: base( new ImportListViewModel( true ), new ImportVentilateurViewModel( queryModel ) )
		{
			m_QueryModel = queryModel;
			// A refresh request is turned into a Search with the stored query.
			List.Refreshing += List_Refreshing;
		}

		private bool List_Refreshing()
		{
			this.Search( m_QueryModel);
			return true;
		}

		protected override DataContracts.VentilatedResultList<ImportListData, ImportVentilateur> LoadAndVentilate( ImportQuery query, int startIndex )
		{
			// The query is kept so that a refresh repeats it. The page size is the cache block
			// size of the list.
			m_QueryModel = query;
			using( var service = ServiceFactory.CreateService<IImportONIXService>() )
				return service.Proxy.SearchAndVentilateImport( query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock,  VentilateOrderBy.Count);
		}
	}
}
