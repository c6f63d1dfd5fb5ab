/*
 * Details view model for a DILICOM control-action row, typed on the DILICOM
 * PrixAbsentSurDisponibleRowDetailsData, with no extra members.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class PrixAbsentSurDisponibleDetailsViewModel : DetailsViewModel<PrixAbsentSurDisponibleRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public PrixAbsentSurDisponibleDetailsViewModel(CAViewModel parent, PrixAbsentSurDisponibleRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
