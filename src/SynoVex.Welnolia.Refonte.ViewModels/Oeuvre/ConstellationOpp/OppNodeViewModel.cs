/*
 * Tree node that carries only an OeuvreListData payload in a settable property and adds no
 * behaviour to TreeViewItemViewModel.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre.ConstellationOpp
{
	public class OppNodeViewModel : TreeViewItemViewModel
	{
		public OeuvreListData OeuvreListData { get; set; }
	}
}
