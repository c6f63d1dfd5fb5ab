/*
 * Details view model for a MAJCOM row that shows no row data, since it derives from
 * UnavailableDetailsViewModel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class InformationPrixAbsenteDetailsViewModel : UnavailableDetailsViewModel
    {

        /// <summary>
        /// The data argument is not kept; only parent reaches the base.
        /// </summary>
        public InformationPrixAbsenteDetailsViewModel(CAViewModel parent, InformationPrixAbsenteRowDetailsData data)
            : base(parent)
        {
        }
    }
}
