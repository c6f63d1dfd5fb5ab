namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails passage de A Paraître vers un autre statut DILICOM
    /// </summary>
    public class TransitionDeAParaitreDetailsViewModel : DetailsViewModel<TransitionDeAParaitreRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public TransitionDeAParaitreDetailsViewModel(CAViewModel parent, TransitionDeAParaitreRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
