/*
 * Sets up an entity picker for distributors. The search side is a
 * DistributeurSimpleSearchViewModel, and results fill a SocieteListViewModel whose lines come from
 * SocieteLineViewModel.Create. The initial selection is the given references. GetListData fetches
 * one reference's list data from the société service.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DistributeurPickerViewModel :
		EntityPickerViewModel<SocieteQuery, SocieteListViewModel.SocieteLineViewModel, SocieteListData, SocieteOrderBy>
	{
		public DistributeurPickerViewModel(ICollection<EntiteReference> selection)
			: base(SocieteListViewModel.SocieteLineViewModel.Create,
			  new DistributeurSimpleSearchViewModel(),
			  new SocieteListViewModel(false, false), selection)
		{
			// No result column stays frozen; the selected list gets a Libelle column so picked
			// entries show their label.
			List.ColumnDefinitions.FrozenColumnCount = 0;
			Selected.ColumnDefinitions.Add(SocieteColumn.Libelle);
		}

		protected override SocieteListData GetListData(EntiteReference entiteReference)
		{
			// The service holder is disposed by the using block even when the call throws.
			using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
			{
				return serviceHolder.Proxy.GetListData(entiteReference);
			}
		}
	}
}
