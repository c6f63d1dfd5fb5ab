/*
 * Details view model for a MAJCOM row that shows no row data, via UnavailableDetailsViewModel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class Isbn10AmbiguDetailsViewModel : UnavailableDetailsViewModel
    {

        /// <summary>
        /// The data argument is not kept; only parent reaches the base.
        /// </summary>
        public Isbn10AmbiguDetailsViewModel(CAViewModel parent, Isbn10AmbiguRowDetailsData data)
            : base(parent)
        {
        }
    }
}
