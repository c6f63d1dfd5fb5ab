/*
 * Wraps the file and valise row-detail data in view models, each passing its parent CAViewModel
 * and data to the DetailsViewModel base with no further logic.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    public class FichierDetailsViewModel : DetailsViewModel<FichierControleActionRowDetailsData>
    {
        public FichierDetailsViewModel(CAViewModel parent, FichierControleActionRowDetailsData data)
            : base(parent, data)
        {
        }
    }

    public class ValiseDetailsViewModel : DetailsViewModel<ValiseControleActionRowDetailsData>
    {
        public ValiseDetailsViewModel(CAViewModel parent, ValiseControleActionRowDetailsData data)
            : base(parent, data)
        {
        }
    }
}
