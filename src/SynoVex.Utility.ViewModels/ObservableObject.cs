/*
 * Base class that raises INotifyPropertyChanged notifications for one property, for a list of
 * properties, or for every public property of the runtime type. Each raise method copies the
 * handler to a local variable first and does nothing when no handler is subscribed.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Reflection;

namespace SynoVex.Utility.ViewModels
{
    public abstract partial class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        void VerifyPropertyName(string propertyName)
        {
            if (GetType().GetProperty(propertyName) == null)
            {
                Debug.WriteLine("WARNING!!! INVALID PROPERTY NAME: " + propertyName + ". when calling OnPropertyChanged(...)");
            }
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        void VerifyPropertyNames(string[] propertyNames)
        {
            var type = GetType();

            foreach (var propertyName in propertyNames)
            {
                if (type.GetProperty(propertyName) == null)
                {
                    Debug.WriteLine("WARNING!!! INVALID PROPERTY NAME: " + propertyName + ". when calling OnPropertyChanged(...)");
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local means a subscriber removing itself between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Lets callers reuse a single prebuilt PropertyChangedEventArgs instance instead of
        /// allocating a new one for each raise.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs propertyChangedEventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, propertyChangedEventArgs);
            }
        }

        /// <summary>
        /// Raises one event per name, in the order given. Passing no names raises nothing.
        /// </summary>
        protected void OnPropertiesChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            foreach (var propertyName in propertyNames)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// GetProperties on the runtime type returns public properties, including inherited ones.
        /// Each property gets its own event, so bindings to any of them refresh.
        /// </summary>
        protected void OnAllPropertiesChanged()
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                handler(this, new PropertyChangedEventArgs(pi.Name));
            }
        }

        /// <summary>
        /// Lets derived classes skip expensive work that would only feed notifications when nobody
        /// is listening.
        /// </summary>
        protected bool HasPropertyChangedEventHandlers()
        {
            return PropertyChanged != null;
        }
    }
}
