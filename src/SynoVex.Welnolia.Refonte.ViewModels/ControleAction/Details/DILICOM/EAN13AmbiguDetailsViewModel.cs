/*
 * Details view model for a DILICOM control-action row, typed on EAN13AmbiguRowDetailsData.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13AmbiguDetailsViewModel : DetailsViewModel<EAN13AmbiguRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13AmbiguDetailsViewModel(CAViewModel parent, EAN13AmbiguRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
