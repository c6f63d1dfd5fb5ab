/*
 * Lets the user search matières and pick them into a selection set. Results appear in a
 * MatiereListViewModel and picked items in the Selected grid, which shows only the Forme column.
 * When a picked reference must be resolved, GetListData fetches the full record by id from
 * IMatiereService. The first constructor builds its own quick query and keeps the list's export
 * and bulk-modification commands. The second takes a caller's query view model and turns both
 * commands off.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class MatierePickerViewModel : EntityPickerViewModel<MatiereQuery, MatiereListViewModel.MatiereLineViewModel,
		MatiereListData, MatiereOrderBy>
	{
		public MatierePickerViewModel(ICollection<int> selection) : base(MatiereListViewModel.MatiereLineViewModel.Create,
			new RapideQueryViewModel(new MatiereQuery(), true),
			new MatiereListViewModel(false), selection, Constants.Global.TypeEntite.IdMatiereAutorite)
		{
			// Overrides the frozen count set by the list constructor, so no column stays fixed.
			List.ColumnDefinitions.FrozenColumnCount = 0;
			Selected.ColumnDefinitions.Add(MatiereColumn.Forme);
		}

		public MatierePickerViewModel(ICollection<int> selection, RapideQueryViewModel matiereQueryViewModel, bool? isSingleSelection = false)
			: base(MatiereListViewModel.MatiereLineViewModel.Create,
			matiereQueryViewModel,
			new MatiereListViewModel(isSingleSelection),
			selection, Constants.Global.TypeEntite.IdMatiereAutorite)
		{
			((MatiereListViewModel)List).Exportable = false;
			((MatiereListViewModel)List).ModificationGroupéeAble = false;
			List.ColumnDefinitions.FrozenColumnCount = 0;
			Selected.ColumnDefinitions.Add(MatiereColumn.Forme);
		}

		protected override MatiereListData GetListData(EntiteReference entiteReference)
		{
			using (var proxy = ServiceFactory.CreateService<IMatiereService>())
				return proxy.Proxy.GetFiche(entiteReference.Id);
		}
	}
}
