/*
 * Details view model for a DILICOM control-action row, typed on
 * EAN13AncienneEditionAbsentRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13AncienneEditionAbsentDetailsViewModel : DetailsViewModel<EAN13AncienneEditionAbsentRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13AncienneEditionAbsentDetailsViewModel(CAViewModel parent, EAN13AncienneEditionAbsentRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
