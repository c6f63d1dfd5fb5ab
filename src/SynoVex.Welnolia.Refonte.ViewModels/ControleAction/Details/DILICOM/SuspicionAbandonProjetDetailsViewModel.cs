namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails d'une suspicion d'abandon de projet DILICOM
    /// </summary>
    public class SuspicionAbandonProjetDetailsViewModel : DetailsViewModel<SuspicionAbandonProjetRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public SuspicionAbandonProjetDetailsViewModel(CAViewModel parent, SuspicionAbandonProjetRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
