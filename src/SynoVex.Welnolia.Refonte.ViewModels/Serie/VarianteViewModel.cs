/*
 * A ranked-list item that links one SingleTitreViewModel to its parent VariantesViewModel and adds
 * nothing to the base.
 */
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	public class VarianteViewModel : RankedListItemViewModel<VariantesViewModel, SingleTitreViewModel>
	{
		public VarianteViewModel(VariantesViewModel parentViewModel, SingleTitreViewModel singleTitre)
			: base(parentViewModel, singleTitre)
		{
		}
	}
}
