/*
 * Details view model for a DILICOM control-action row, typed on RejetDateParutionSurAPDetailsData,
 * with no extra members.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class RejetDateParutionSurAPDetailsViewModel : DetailsViewModel<RejetDateParutionSurAPDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public RejetDateParutionSurAPDetailsViewModel(CAViewModel parent, RejetDateParutionSurAPDetailsData data)
            : base(parent, data)
        {
        }
}
}
