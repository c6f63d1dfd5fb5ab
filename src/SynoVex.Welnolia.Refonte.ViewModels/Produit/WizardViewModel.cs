/*
 * Abstract base for a paged wizard view model: derived classes supply the checks and actions for
 * going back, going forward and finishing, and this class exposes them as bindable commands along
 * with page and default-button state. Each command is created on its first read and pairs an
 * action with its matching check. The default-button choice feeds two read-only flags that also
 * require the matching step to be allowed.
 */
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
    public abstract class WizardViewModel : ViewModelBase
    {
        private int m_CurrentPage;
        /// <summary>
        /// Starts as Button.Next, the enum's zero value, so Next is the default until set
        /// otherwise.
        /// </summary>
        private Button m_DefaultButton;
        private ICommand m_GotoPreviousPageCommand;
        private ICommand m_GotoNextPageCommand;
        private ICommand m_FinishCommand;

        protected WizardViewModel()
        {
        }

        protected enum Button
        {
            Next,
            Finish
        };

        protected abstract bool CanGotoPreviousPage();
        protected abstract void GotoPreviousPage();
        protected abstract bool CanGotoNextPage();
        protected abstract void GotoNextPage();
        protected abstract bool CanFinish();
        protected abstract void Finish();

        protected Button DefaultButton
        {
            get { return m_DefaultButton; }
            set
            {
                if (value != m_DefaultButton)
                {
                    m_DefaultButton = value;

                    // The two flag properties are computed from this field, so they are announced
                    // here too, or bindings to them would keep stale values.
                    OnPropertyChanged("DefaultButton");
                    OnPropertyChanged("DefaultIsNextPage");
                    OnPropertyChanged("DefaultIsFinish");
                }
            }
        }

        public int CurrentPage
        {
            get { return m_CurrentPage; }
            set
            {
                // Assigning the same page number raises no notification.
                if (value != m_CurrentPage)
                {
                    m_CurrentPage = value;

                    OnPropertyChanged("CurrentPage");
                }
            }
        }

        public bool DefaultIsNextPage
        {
            // False whenever moving forward is not allowed, even if Next is the chosen default.
            get { return CanGotoNextPage() && m_DefaultButton == Button.Next; }
        }

        public bool DefaultIsFinish
        {
            get { return CanFinish() && m_DefaultButton == Button.Finish; }
        }

        public ICommand GotoPreviousPageCommand
        {
            get
            {
                if (m_GotoPreviousPageCommand == null)
                    m_GotoPreviousPageCommand = new DelegateCommand(GotoPreviousPage, CanGotoPreviousPage);

                return m_GotoPreviousPageCommand;
            }
        }

        public ICommand GotoNextPageCommand
        {
            get
            {
                if (m_GotoNextPageCommand == null)
                    m_GotoNextPageCommand = new DelegateCommand(GotoNextPage, CanGotoNextPage);

                return m_GotoNextPageCommand;
            }
        }

        public ICommand FinishCommand
        {
            get
            {
                if (m_FinishCommand == null)
                    m_FinishCommand = new DelegateCommand(Finish, CanFinish);

                return m_FinishCommand;
            }
        }
    }
}
