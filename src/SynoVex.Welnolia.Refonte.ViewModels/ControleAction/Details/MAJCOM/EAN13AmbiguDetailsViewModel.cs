/*
 * Details view model for a MAJCOM row that shows no row data, via UnavailableDetailsViewModel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class EAN13AmbiguDetailsViewModel : UnavailableDetailsViewModel
    {

        /// <summary>
        /// The data argument is not kept; only parent reaches the base.
        /// </summary>
        public EAN13AmbiguDetailsViewModel(CAViewModel parent, EAN13AmbiguRowDetailsData data)
            : base(parent)
        {
        }
    }
}
