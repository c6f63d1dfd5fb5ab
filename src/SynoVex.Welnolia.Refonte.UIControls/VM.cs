/*
 * Attached properties that tie a view model's lifetime to a FrameworkElement and that copy a set
 * of command bindings onto an element. Setting ActiveViewModel subscribes to the element's Loaded
 * and Unloaded events, so the view model is activated when the element loads and deactivated when
 * it unloads. If the element is already loaded when the value changes, the old model is
 * deactivated and the new one activated at once. Activation and deactivation also go through an
 * IUIVisualizerService when one resolves.
 */
using System.Windows;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class VM
    {
        /// <summary>
        /// Its change callback casts the target to FrameworkElement, so this property must only be
        /// set on a FrameworkElement or the cast throws.
        /// </summary>
        public static readonly DependencyProperty ActiveViewModelProperty =
            DependencyProperty.RegisterAttached("ActiveViewModel", typeof(ViewModelBase), typeof(VM), new PropertyMetadata(OnModelInvalidated));

        public static DependencyProperty RegisterCommandBindingsProperty = DependencyProperty.RegisterAttached("RegisterCommandBindings",
            typeof(CommandBindingCollection), typeof(VM), new PropertyMetadata(null, OnRegisterCommandBindingChanged));

        public static ViewModelBase GetActiveViewModel(DependencyObject sender)
        {
            return (ViewModelBase)sender.GetValue(ActiveViewModelProperty);
        }

        public static void SetActiveViewModel(DependencyObject sender, ViewModelBase viewModelBase)
        {
            sender.SetValue(ActiveViewModelProperty, viewModelBase);
        }

        private static void OnModelInvalidated(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)dependencyObject;
            // Handlers are added only on a null-to-value change and removed only on a
            // value-to-null change, so replacing one model with another keeps the single existing
            // subscription.
            if (e.OldValue == null && e.NewValue != null)
            {
                // ViewModel just being set.  Wait until the element is loaded to call Activate.
                element.Loaded += OnElementLoaded;
                element.Unloaded += OnElementUnloaded;
            }
            if (e.OldValue != null && e.NewValue == null)
            {
                // ViewModel just being cleared.
                element.Loaded -= OnElementLoaded;
                element.Unloaded -= OnElementUnloaded;
            }

            // An element that is not loaded yet is left alone here; the Loaded handler activates
            // whatever model is current when loading happens.
            if (element.IsLoaded)
            {
                if (e.OldValue != null)
                {
                    Deactivate(element, (ViewModelBase)e.OldValue);
                }
                if (e.NewValue != null)
                {
                    Activate(element, (ViewModelBase)e.NewValue);
                }
            }
        }

        /// <summary>
        /// The service sees the element first and the view model's own Activate runs last;
        /// Deactivate below runs in the opposite order, model first and service last.
        /// </summary>
        private static void Activate(FrameworkElement element, ViewModelBase viewModel)
        {
            var service = ViewModelBase.Resolve<IUIVisualizerService>();
            // The null check lets activation go ahead on the view model alone when no visualizer
            // service resolves.
            if (service != null)
            {
                service.Activate(element, viewModel);
            }
            viewModel.Activate();
        }

        private static void Deactivate(FrameworkElement element, ViewModelBase viewModel)
        {
            viewModel.Deactivate();
            var service = ViewModelBase.Resolve<IUIVisualizerService>();
            if (service != null)
            {
                service.Deactivate(element, viewModel);
            }
        }

        private static void OnElementLoaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            // The model is read from the property at load time rather than captured, so the model
            // current at that moment is the one activated.
            Activate(element, GetActiveViewModel(element));
        }

        private static void OnElementUnloaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            Deactivate(element, GetActiveViewModel(element));
        }

        #region RegisterCommandBindings
        public static void SetRegisterCommandBindings(UIElement element, CommandBindingCollection value)
        {
            if (element != null)
            {
                element.SetValue(RegisterCommandBindingsProperty, value);
            }
        }

        public static CommandBindingCollection GetRegisterCommandBindings(UIElement element)
        {
            return (element != null)
                ? (CommandBindingCollection)element.GetValue(RegisterCommandBindingsProperty)
                : default(CommandBindingCollection);
        }

        /// <summary>
        /// Only the new collection is used: its bindings are appended to the element's own
        /// CommandBindings, and a null value adds nothing.
        /// </summary>
        private static void OnRegisterCommandBindingChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var element = sender as UIElement;
            if (element != null)
            {
                var collection = e.NewValue as CommandBindingCollection;
                if (collection != null)
                {
                    element.CommandBindings.AddRange(collection);
                }
            }
        }
        #endregion
    }
}
