/*
 * Details view model that shows no row data, as it derives from UnavailableDetailsViewModel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13AbsentDetailsViewModel : UnavailableDetailsViewModel
    {

        /// <summary>
        /// The data argument is not kept; only parent reaches the base.
        /// </summary>
        public EAN13AbsentDetailsViewModel(CAViewModel parent, EAN13AbsentRowDetailsData data)
            : base(parent)
        {
        }
}
}
