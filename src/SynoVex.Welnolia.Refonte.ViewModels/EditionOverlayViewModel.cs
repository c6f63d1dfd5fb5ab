/*
 * Pairs a content view model with the entity it shows, and exposes the shared create-fiche command
 * and a refresh command. Refresh reloads the content when it implements IReloadable, then raises
 * Content so that bindings read it again; any other content is left untouched.
 */
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class EditionOverlayViewModel : ViewModelBase
    {
        private readonly object m_Content;

        private readonly EntiteReference m_EntiteReference;

        public EditionOverlayViewModel(object content, EntiteReference entiteReference)
        {
            m_Content = content;
            m_EntiteReference = entiteReference;
            RefreshCommand = new DelegateCommand(Refresh);
        }

        public object Content
        {
            get
            {
                return m_Content;
            }
        }

        public EntiteReference EntiteReference
        {
            get
            {
                return m_EntiteReference;
            }
        }

        public ICommand CreateEntityFicheCommand
        {
            get
            {
                return GlobalCommands.CreateEntityFicheCommand;
            }
        }

        /// <summary>
        /// Has a public setter, so the command built in the constructor can be replaced.
        /// </summary>
        public ICommand RefreshCommand
        {
            get;
            set;
        }

        private void Refresh()
        {
            if (m_Content is IReloadable)
            {
                ((IReloadable)m_Content).Reload();
                OnPropertyChanged(() => Content);
            }
        }
    }
}
