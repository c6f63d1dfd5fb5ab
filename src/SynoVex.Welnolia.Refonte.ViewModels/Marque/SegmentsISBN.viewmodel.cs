/*
 * Builds a segment's view model over its data, with an empty backup and a command that closes its
 * dialog.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public partial class SegmentsISBNListViewModel
    {
        public partial class SegmentISBNViewModel
        {
            public SegmentISBNViewModel(SegmentISBNData model, SegmentsISBNListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_Model = model;
                m_ModelBackup = new SegmentISBNData();
                // The command only runs when CanCloseDialog allows it.
                CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);
            }

            private void CloseDialog()
            {
                // Ends the dialog showing this view model with a true result.
                Resolve<IUIVisualizerService>().EndDialog(this, true);
            }
        }
    }
}
