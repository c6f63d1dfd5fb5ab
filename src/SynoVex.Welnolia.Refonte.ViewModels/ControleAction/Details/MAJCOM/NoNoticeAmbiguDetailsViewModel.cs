/*
 * Details view model for a MAJCOM row typed on NoNoticeAmbiguRowDetailsData, exposing its notice
 * number.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

        public class NoNoticeAmbiguDetailsViewModel : DetailsViewModel<NoNoticeAmbiguRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public NoNoticeAmbiguDetailsViewModel(CAViewModel parent, NoNoticeAmbiguRowDetailsData data)
            : base(parent, data)
        {
        }

        /// <summary>
        /// A decimal notice number, read straight from the row data on every get.
        /// </summary>
        public decimal NoNotice
        {
            get { return Data.NoNotice; }
        }
    }
}
