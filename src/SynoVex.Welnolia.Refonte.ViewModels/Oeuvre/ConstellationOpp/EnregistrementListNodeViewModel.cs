/*
 * Tree node that shows a set of recording ids by their count and loads the actual list lazily. A
 * dummy child makes the node expandable. On first expansion the dummy is replaced by a single
 * child wrapping a list view model restricted to those ids.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre.ConstellationOpp
{
	public class EnregistrementListNodeViewModel : ContentTreeViewItemViewModel<string>
	{
		private List<int> m_IdEnregistrementList;
		public EnregistrementListNodeViewModel(List<int> idEnregistrementList)
		{
			// A count of 1 gives "1 enregistrement"; any other count, including 0, uses the plural
			// form, for example "3 enregistrements".
			if (idEnregistrementList.Count == 1)
				Content = "1 enregistrement";
			else Content = string.Format("{0} enregistrements", idEnregistrementList.Count);
			m_IdEnregistrementList = idEnregistrementList;
			Children.Add(TreeViewItemViewModel.Dummy);
		}

		protected override void OnFirstExpansion()
		{
			Children.Clear();
			var vm = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage);
			vm.EnregistrementQuery.IdsEnregistrementToInclude.UnionWith(m_IdEnregistrementList);
			var tvi = ContentTreeViewItemViewModel.Create(vm);
			Children.Add(tvi);
		}
	}
}
