/*
 * Details view model for a DILICOM control-action row, typed on
 * EAN13AncienneEditionAmbiguRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13AncienneEditionAmbiguDetailsViewModel : DetailsViewModel<EAN13AncienneEditionAmbiguRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13AncienneEditionAmbiguDetailsViewModel(CAViewModel parent, EAN13AncienneEditionAmbiguRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
