/*
 * Details view model for a DILICOM control-action row, typed on
 * EAN13NouvelleEditionAbsentRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13NouvelleEditionAbsentDetailsViewModel : DetailsViewModel<EAN13NouvelleEditionAbsentRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13NouvelleEditionAbsentDetailsViewModel(CAViewModel parent, EAN13NouvelleEditionAbsentRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
