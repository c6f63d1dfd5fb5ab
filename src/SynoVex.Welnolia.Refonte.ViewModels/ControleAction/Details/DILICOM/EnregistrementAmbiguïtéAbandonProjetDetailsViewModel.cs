/*
 * Details view model for a DILICOM control-action row, typed on
 * EnregistrementAmbiguïtéAbandonProjetRowDetailsData, adding no members of its own.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

        public class EnregistrementAmbiguïtéAbandonProjetDetailsViewModel : DetailsViewModel<EnregistrementAmbiguïtéAbandonProjetRowDetailsData>
    {

        /// <summary>
        /// Passes parent and row data unchanged to the generic base.
        /// </summary>
        public EnregistrementAmbiguïtéAbandonProjetDetailsViewModel(CAViewModel parent, EnregistrementAmbiguïtéAbandonProjetRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
