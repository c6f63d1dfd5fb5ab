/*
 * Reuses the movement search form unchanged under the name RejetQueryViewModel, with no members of
 * its own.
 */
using SynoVex.Welnolia.Refonte.Search.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class RejetQueryViewModel : MouvementQueryViewModel
    {
        public RejetQueryViewModel(MouvementQuery query) : base(query)
        {
        }       
    }
}
