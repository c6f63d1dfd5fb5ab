using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public partial class SubdivisionsListViewModel
    {
        public partial class SubdivisionViewModel
        {
            /// <summary>Wraps one subdivision; its dialog closes only while the row is valid.</summary>
            public SubdivisionViewModel(SubdivisionData model, SubdivisionsListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_Model = model;
                m_ModelBackup = new SubdivisionData();
                CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), IsValid);
            }
        }
    }
}
