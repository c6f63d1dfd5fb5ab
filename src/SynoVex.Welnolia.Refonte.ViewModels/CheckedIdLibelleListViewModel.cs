/*
 * An empty observable class that adds no members to its ObservableObject base.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class CheckedIdLibelleListViewModel : ObservableObject
    {}
}
