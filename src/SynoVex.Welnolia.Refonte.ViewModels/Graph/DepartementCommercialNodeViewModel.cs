using SynoVex.Welnolia.Refonte.DataContracts.Data;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.SocieteConstellation;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Graph
{
    /// <summary>
    /// Graph node for a commercial department.
    /// </summary>
    public class DepartementCommercialNodeViewModel : ViewModelBase
    {
        public DepartementCommercialNode Data { get; private set; }
        public EntiteReference EntiteReference { get; private set; }
        
        public DepartementCommercialNodeViewModel(Refonte.DataContracts.Data.Societe.SocieteConstellation.DepartementCommercialNode data)
        {
            Data = data;
			// The departement commercial reference is keyed on the parent legal entity id, not a department id, so
			// ActeurJuridiqueNode must not be null.
			EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementCommercial, data.ActeurJuridiqueNode.IdActeurJuridique);
        }
    }
}
