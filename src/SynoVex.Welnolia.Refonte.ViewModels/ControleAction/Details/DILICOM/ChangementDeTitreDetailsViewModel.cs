namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails d'un changement de titre DILICOM
    /// </summary>
    public class ChangementDeTitreDetailsViewModel : DetailsViewModel<ChangementDeTitreRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public ChangementDeTitreDetailsViewModel(CAViewModel parent, ChangementDeTitreRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
