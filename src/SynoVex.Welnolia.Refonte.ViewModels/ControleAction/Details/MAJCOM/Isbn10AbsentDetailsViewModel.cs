/*
 * Details view model for a MAJCOM row typed on Isbn10AbsentRowDetailsData, exposing its Isbn10 for
 * display.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class Isbn10AbsentDetailsViewModel : DetailsViewModel<Isbn10AbsentRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public Isbn10AbsentDetailsViewModel(CAViewModel parent, Isbn10AbsentRowDetailsData data)
            : base(parent, data)
        {
        }

        /// <summary>
        /// Read straight from the row data on every get.
        /// </summary>
        public string Isbn10
        {
            get { return Data.Isbn10; }
        }
    }
}
