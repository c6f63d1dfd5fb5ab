namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails d'un changement de collection DILICOM
    /// </summary>
    public class ChangementDeCollectionDetailsViewModel : DetailsViewModel<ChangementDeCollectionRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public ChangementDeCollectionDetailsViewModel(CAViewModel parent, ChangementDeCollectionRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
