/*
 * Wraps a MatiereViewModel for the sheet header. The edit sheet builds a new instance after each
 * reload instead of updating this one.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereHeaderViewModel : ViewModelBase
    {
        #region Public Properties

        public MatiereViewModel MatiereViewModel { get; private set; }

        #endregion Public Properties

        public MatiereHeaderViewModel(MatiereViewModel matiereViewModel)
        {
            this.MatiereViewModel = matiereViewModel;
        }
    }
}
