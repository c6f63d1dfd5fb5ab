/*
 * Details view model for a MAJCOM row, typed on the MAJCOM PrixAbsentSurDisponibleRowDetailsData,
 * with no extra members.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.MAJCOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM;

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
