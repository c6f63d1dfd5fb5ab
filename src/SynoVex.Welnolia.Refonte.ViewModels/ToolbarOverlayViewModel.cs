/*
 * Holds the content shown in a toolbar overlay and a command that refreshes it. Refresh acts only
 * when Content implements IReloadable. It calls Reload, then raises the Content change even though
 * the reference is unchanged, so bindings read the reloaded state.
 */
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ToolbarOverlayViewModel : ViewModelBase
    {
        private object m_Content;

        public ToolbarOverlayViewModel()
        {
            RefreshCommand = new DelegateCommand(Refresh);
        }

        public object Content
        {
            get { return m_Content; }
            set
            {
                // On object, != compares references, so assigning the same instance raises no
                // notification.
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                }
            }
        }

        public ICommand RefreshCommand { get; set; }

        private void Refresh()
        {
            var reloadable = m_Content as IReloadable;
            if (reloadable != null)
            {
                reloadable.Reload();
                OnPropertyChanged("Content");
            }
        }
    }
}
