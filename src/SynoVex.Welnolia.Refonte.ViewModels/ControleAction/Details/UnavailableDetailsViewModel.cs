/*
 * Base for details views that carry no row data, built on the non-generic DetailsViewModel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
    

    public class UnavailableDetailsViewModel : DetailsViewModel
    {
        /// <summary>
        /// Passes the parent on, with null as the data.
        /// </summary>
        public UnavailableDetailsViewModel(CAViewModel parent)
            : base(parent, null)
        {
        }
    }
}
