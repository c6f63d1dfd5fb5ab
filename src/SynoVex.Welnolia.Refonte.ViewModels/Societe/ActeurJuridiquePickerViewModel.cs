/*
 * Lets the user pick société entries through a search view model preset to the acteur juridique
 * type, showing results in a société list and starting from the given selection. The result list
 * has no frozen columns and the selection pane shows the label column.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiquePickerViewModel : EntityPickerViewModel<SocieteQuery, SocieteListViewModel.SocieteLineViewModel, SocieteListData, SocieteOrderBy>
	{
		public ActeurJuridiquePickerViewModel(ICollection<EntiteReference> selection, bool isSingleSelect)
			: base(SocieteListViewModel.SocieteLineViewModel.Create, new ActeurJuridiqueSimpleSearchViewModel(), new SocieteListViewModel(isSingleSelect, false), selection)
		{
			List.ColumnDefinitions.FrozenColumnCount = 0;

			Selected.ColumnDefinitions.Add(SocieteColumn.Libelle);
		}

		protected override SocieteListData GetListData(EntiteReference entiteReference)
		{
			// One service holder is created per call and disposed by the using block once the
			// result has been returned.
			using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
				return serviceHolder.Proxy.GetListData(entiteReference);
		}
	}
}
