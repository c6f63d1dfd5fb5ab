/*
 * Details view model for a DILICOM control-action row, typed on SuppressionRowDetailsData, with no
 * extra members.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class SuppressionRowDetailsViewModel : DetailsViewModel<SuppressionRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public SuppressionRowDetailsViewModel(CAViewModel parent, SuppressionRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
