/*
 * Wraps one editorial-department node of a company graph, keeping the node as Data and building,
 * once in the constructor, the entity reference that points at that department.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.SocieteConstellation;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Graph
{
    public class DepartementEditorialNodeViewModel : ViewModelBase
    {
        public DepartementEditorialNode Data { get; private set; }
        public EntiteReference EntiteReference { get; private set; }
        
        public DepartementEditorialNodeViewModel(Refonte.DataContracts.Data.Societe.SocieteConstellation.DepartementEditorialNode data)
        {
            Data = data;
            // A departement editorial reference with the editorial department id.
            EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, data.IdDepartementEditorial);
        }
    }
}
