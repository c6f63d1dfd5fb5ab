namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details.DILICOM
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;

    /// <summary>
    /// Détails d'un distributeur absent DILICOM
    /// </summary>
    public class DistributeurAbsentDetailsViewModel : DetailsViewModel<DistributeurAbsentRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public DistributeurAbsentDetailsViewModel(CAViewModel parent, DistributeurAbsentRowDetailsData data)
            : base(parent, data)
        {
        }
}
}
