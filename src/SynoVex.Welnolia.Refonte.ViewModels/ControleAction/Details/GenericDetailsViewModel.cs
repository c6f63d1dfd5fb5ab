namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
    
    /// <summary>
    /// Détails générique
    /// </summary>
    public class GenericDetailsViewModel : DetailsViewModel<GenericControleActionRowDetailsData>
    {/// <summary>
     /// Constructeur
     /// </summary>
     /// <param name="parent">ViewModel parent, si besoin</param>
     /// <param name="data">Données du ViewModel courant</param>
        public GenericDetailsViewModel(CAViewModel parent, GenericControleActionRowDetailsData data)
            : base(parent, data)
        {
        }
    }
}
