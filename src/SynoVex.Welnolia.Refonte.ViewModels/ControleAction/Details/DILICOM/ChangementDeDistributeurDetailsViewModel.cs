namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails d'un changement de distributeur DILICOM
    /// </summary>
    public class ChangementDeDistributeurDetailsViewModel : DetailsViewModel<ChangementDeDistributeurRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public ChangementDeDistributeurDetailsViewModel(CAViewModel parent, ChangementDeDistributeurRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
