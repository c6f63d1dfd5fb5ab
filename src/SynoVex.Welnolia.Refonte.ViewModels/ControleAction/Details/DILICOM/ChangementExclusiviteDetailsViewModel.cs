namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails changement d'exclusivité DILICOM
    /// </summary>
    public class ChangementExclusiviteDetailsViewModel : DetailsViewModel<ChangementExclusiviteRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public ChangementExclusiviteDetailsViewModel(CAViewModel parent, ChangementExclusiviteRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
