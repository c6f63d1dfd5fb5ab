/*
 * Details view model for a DILICOM control-action row, typed on
 * MouvementApresAbandonProjetRowDetailsData, with no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class MouvementApresAbandonProjetDetailsViewModel : DetailsViewModel<MouvementApresAbandonProjetRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public MouvementApresAbandonProjetDetailsViewModel(CAViewModel parent, MouvementApresAbandonProjetRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
