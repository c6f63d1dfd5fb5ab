namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails changement de distributeur vers un distributeur non actif DILICOM
    /// </summary>
    public class DistributeurNonActifDetailsViewModel : DetailsViewModel<DistributeurNonActifRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public DistributeurNonActifDetailsViewModel(CAViewModel parent, DistributeurNonActifRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
