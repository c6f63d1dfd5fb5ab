/*
 * Details view model for a MAJCOM row typed on EAN13ForIsbn10AbsentRowDetailsData, exposing its
 * Isbn10 for display.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class EAN13ForIsbn10AbsentDetailsViewModel : DetailsViewModel<EAN13ForIsbn10AbsentRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13ForIsbn10AbsentDetailsViewModel(CAViewModel parent, EAN13ForIsbn10AbsentRowDetailsData data)
            : base(parent, data)
        {
        }

        /// <summary>
        /// Read straight from the row data on every get, with no copy or check.
        /// </summary>
        public string Isbn10
        {
            get { return Data.Isbn10; }
        }
    }
}
