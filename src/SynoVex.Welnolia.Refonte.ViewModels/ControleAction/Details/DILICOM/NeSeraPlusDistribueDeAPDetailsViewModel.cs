/*
 * Details view model for a DILICOM control-action row, typed on
 * NeSeraPlusDistribueDeAPRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class NeSeraPlusDistribueDeAPDetailsViewModel : DetailsViewModel<NeSeraPlusDistribueDeAPRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public NeSeraPlusDistribueDeAPDetailsViewModel(CAViewModel parent, NeSeraPlusDistribueDeAPRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
