/*
 * Wraps one matière list row by resolving its entity reference through
 * MatiereViewModel.FindOrCreate, and exposes the result read-only as Content.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereSummaryViewModel : ViewModelBase
    {       
        public MatiereViewModel Content
        {
            get;
            private set;
        }

        public MatiereSummaryViewModel(MatiereListData model)
        {
            this.Content = MatiereViewModel.FindOrCreate(model.EntiteReference, false);
        }      
    }
}
