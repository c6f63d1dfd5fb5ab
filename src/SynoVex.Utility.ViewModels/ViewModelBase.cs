using System.Windows.Input;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>
    /// Base for screen view models, with one service registry shared by all of them.
    /// </summary>
    public abstract class ViewModelBase : ObservableObject
    {
        /// <summary>
        /// Because this is static, every view model resolves from this one registry, so a service
        /// added here is visible to all of them.
        /// </summary>
        public static readonly ServiceProvider ServiceProvider = new ServiceProvider();

        private CommandBindingCollection m_CommandBindings;

        public static T Resolve<T>()
        {
            return ServiceProvider.Resolve<T>();
        }

        /// <summary>
        /// Gets a collection of CommandBindings supported by the page
        /// </summary>
        public CommandBindingCollection CommandBindings
        {
            get
            {
                // Created on first access and reused afterwards, so every caller gets the same
                // collection.
                if (m_CommandBindings == null)
                {
                    m_CommandBindings = new CommandBindingCollection();
                }
                return m_CommandBindings;
            }
        }

        /// <summary>
        /// Called when this page is activated
        /// </summary>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Called when this page is deactivated
        /// </summary>
        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// Called when a message is received.
        /// Set Handled on the message arguments when the message has been handled properly.
        /// </summary>
        public virtual void ReceiveMessage(MessageArgs messageArgs)
        {
        }
    }
}
