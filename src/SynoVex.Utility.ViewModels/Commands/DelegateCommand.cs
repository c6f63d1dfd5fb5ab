/*
 * Two ICommand implementations that wrap delegates. Both hand CanExecuteChanged subscribers to
 * CommandManager.RequerySuggested, so WPF re-reads CanExecute on its requery triggers; the untyped
 * one also keeps its own handler list for RaiseCanExecuteChanged. The generic one casts the
 * parameter to T and can skip requery entirely.
 */
using System;
using System.Windows.Input;

namespace SynoVex.Utility.ViewModels.Commands
{
    /// <summary>Runs a delegate; CanExecuteChanged follows the command manager's requery suggestions.</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_Execute;
        private readonly Func<bool> m_CanExecute;
        /// <summary>
        /// Holds the same handlers given to RequerySuggested, so RaiseCanExecuteChanged can call
        /// them at once instead of waiting for a requery.
        /// </summary>
        private EventHandler m_CanExecuteChanged;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
        {
            m_Execute = execute;
            m_CanExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // A null canExecute leaves the command enabled.
            return m_CanExecute == null || m_CanExecute();
        }

        public void Execute(object parameter)
        {
            m_Execute();
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
                m_CanExecuteChanged += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
                m_CanExecuteChanged -= value;
            }
        }

        public void RaiseCanExecuteChanged()
        {
            // The delegate is copied before the check, so a handler removed between the check and
            // the call cannot turn it null.
            var handler = m_CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Runs a delegate on its parameter cast to T; requery can be left off.</summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_Execute;
        private readonly Func<T, bool> m_CanExecute;
        private readonly bool m_IsAutomaticRequeryDisabled;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null, bool isAutomaticRequeryDisabled = false)
        {
            m_Execute = execute;
            m_CanExecute = canExecute;
            m_IsAutomaticRequeryDisabled = isAutomaticRequeryDisabled;
        }

        public bool CanExecute(object parameter)
        {
            // The cast throws when the parameter is not a T, and also on null when T is a value
            // type.
            return m_CanExecute == null || m_CanExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            m_Execute((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // With requery disabled, added handlers are not stored anywhere, so subscribers
                // never receive a notice.
                if (!m_IsAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (!m_IsAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }
    }
}
