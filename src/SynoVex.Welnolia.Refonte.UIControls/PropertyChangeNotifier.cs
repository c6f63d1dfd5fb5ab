/*
 * Watches a property path on a dependency object by binding the notifier's own Value to it one
 * way. Each time the bound value changes, the Value callback raises ValueChanged. The source is
 * also held through a weak reference, which PropertySource exposes. Dispose removes the binding
 * and ends the notifications.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	public sealed class PropertyChangeNotifier : DependencyObject, IDisposable
	{
		private readonly WeakReference m_PropertySource;

		public PropertyChangeNotifier(DependencyObject propertySource, string path)
			: this(propertySource, new PropertyPath(path))
		{
		}

		public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
			: this(propertySource, new PropertyPath(property))
		{
		}

		public PropertyChangeNotifier(DependencyObject propertySource, PropertyPath property) 
		{
			if (propertySource == null) throw new ArgumentNullException("propertySource");
			if (property == null) throw new ArgumentNullException("property");
			
			m_PropertySource = new WeakReference(propertySource);

			var binding = new Binding();
			binding.Path = property;
			binding.Mode = BindingMode.OneWay;
			binding.Source = propertySource;
			// The binding is attached inside the constructor, so any value pushed while it
			// attaches arrives before a caller can subscribe to ValueChanged.
			BindingOperations.SetBinding(this, ValueProperty, binding);
		}

		public DependencyObject PropertySource
		{
			get
			{
				try
				{
					// If the object is collected between the IsAlive check and the read of Target,
					// Target gives null and the result is null too.
					return m_PropertySource.IsAlive
						? m_PropertySource.Target as DependencyObject
						: null;
				}
				catch
				{
					return null;
				}
			}
		}

		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof(object),
			typeof(PropertyChangeNotifier), new FrameworkPropertyMetadata(null, OnPropertyChanged));

		private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var notifier = (PropertyChangeNotifier)d;
			// The event carries no values, so handlers read Value to get the new one.
			if (notifier.ValueChanged != null)
				notifier.ValueChanged(notifier, System.EventArgs.Empty);
			
		}

		[System.ComponentModel.Description("Returns/sets the value of the property")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Bindable(true)]
		public object Value
		{
			get { return GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public event System.EventHandler ValueChanged;

		public void Dispose()
		{
			BindingOperations.ClearBinding(this, ValueProperty);
		}
	}
}
