/*
 * Details view model for a DILICOM control-action row, typed on the DILICOM
 * TransitionVersAParaitreRowDetailsData, with no extra members.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class TransitionVersAParaitreDetailsViewModel : DetailsViewModel<TransitionVersAParaitreRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public TransitionVersAParaitreDetailsViewModel(CAViewModel parent, TransitionVersAParaitreRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
