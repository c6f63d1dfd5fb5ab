/*
 * Details view model for a DILICOM control-action row, typed on
 * EAN13NouvelleEditionAmbiguRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EAN13NouvelleEditionAmbiguDetailsViewModel : DetailsViewModel<EAN13NouvelleEditionAmbiguRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EAN13NouvelleEditionAmbiguDetailsViewModel(CAViewModel parent, EAN13NouvelleEditionAmbiguRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
