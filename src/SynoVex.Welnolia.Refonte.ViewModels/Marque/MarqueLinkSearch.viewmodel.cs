/*
 * Reuses the société link search to pick a brand. It swaps in a MarqueQueryViewModel so that
 * searches are limited to the brand entity type, marks the link mandatory, and opens the
 * "MarqueLinkSearch" view at a fixed width under a title that depends on the use.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueLinkSearchViewModel : SocieteLinkSearchViewModel
	{
		public MarqueLinkSearchViewModel(EntiteReference entiteReference = null)
            : base(entiteReference)
		{
			IsMandatory = true;
		}

		protected override SocieteQueryViewModel CreateQueryViewModel(SocieteQuery model)
		{
			return new MarqueQueryViewModel(model);
		}

        public bool ShowDialog(string title)
        {
            const double width = 710;
            // GetValueOrDefault maps a null dialog result to false, so callers get true only on an
            // explicit confirmation.
            return UIVisualizerService.ShowDialog("MarqueLinkSearch", title, "PlainDialogWindow", this, width, -1.0).GetValueOrDefault();
        }
        public bool ShowNewDialog()
        {
            return ShowDialog("Nouvelle marque");
        }
        public bool ShowChangeDialog()
        {
            return ShowDialog("Changement de marque");
        }
    }
}
