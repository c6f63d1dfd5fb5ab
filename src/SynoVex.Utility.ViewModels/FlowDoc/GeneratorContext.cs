/*
 * Evaluates attribute values for a parsed document against a data context. Plain values pass
 * through unchanged, StaticResource extensions are looked up through the TypeLoader, and bindings
 * are evaluated by attaching them to a private property on one shared FrameworkElement and reading
 * the value back. That element and its two scratch properties are reused on every call, so each
 * evaluation clears the previous binding and replaces the element's DataContext, and the result is
 * read before the next evaluation starts. When a listener is supplied and tracking is requested,
 * the objects a binding reads from are registered with WPF weak event managers so the listener
 * hears about property and collection changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    internal class GeneratorContext
    {
        /// <summary>
        /// Scratch target for bindings without a StringFormat. It is registered as attached so it
        /// can be set on any FrameworkElement and hold a value of any type.
        /// </summary>
        private static readonly DependencyProperty ObjectValueProperty = DependencyProperty.RegisterAttached("InternalObjectValue", typeof(object), typeof(FrameworkElement));
        /// <summary>
        /// Used when a binding has a StringFormat, because WPF applies StringFormat only when the
        /// target property is of type string.
        /// </summary>
        private static readonly DependencyProperty StringValueProperty = DependencyProperty.RegisterAttached("InternalStringValue", typeof(string), typeof(FrameworkElement));
        public readonly TypeLoader TypeLoader;
        private readonly FrameworkElement m_FrameworkElement;
        /// <summary>
        /// May be null, since the two-argument constructor passes null; then nothing is tracked
        /// even when tracking is requested.
        /// </summary>
        private readonly IWeakEventListener m_Listener;

        public GeneratorContext(IWeakEventListener listener, FrameworkElement frameworkElement, TypeLoader typeLoader)
        {
            m_Listener = listener;
            m_FrameworkElement = frameworkElement;
            TypeLoader = typeLoader;
        }

        public GeneratorContext(FrameworkElement frameworkElement, TypeLoader typeLoader)
            : this(null, frameworkElement, typeLoader)
        {
        }

        /// <summary>
        /// Subscribes the listener to the object that produces the binding's final value. With no
        /// path, or a path of ".", it listens for every property (empty name) on the data item
        /// itself. Otherwise it walks all segments but the last by reflection and listens for the
        /// last name on the object it reaches; for Path "Order.Customer.Name" it reads Order, then
        /// Customer, and listens for "Name" on that Customer. A segment that is not a public
        /// instance property, or a null value on the way, ends tracking quietly.
        /// </summary>
        private void TrackBindingExpression(BindingExpression bindingExpression)
        {
            if (bindingExpression == null)
                return;

            var value = bindingExpression.DataItem;
            if (value == null)
                return;

            var path = bindingExpression.ParentBinding.Path;
            if (path == null || path.Path == "." || string.IsNullOrEmpty(path.Path))
            {
                if (value is INotifyPropertyChanged)
                {
                    if (m_Listener != null)
                        PropertyChangedEventManager.AddListener((INotifyPropertyChanged)value, m_Listener, string.Empty);
                    return;
                }
                if (path == null)
                    return;
            }
            var subPaths = path.Path.Split(new char[] { '.' });
            var obj = value;
            for (var i = 0; i < subPaths.Length - 1; i++)
            {
                var p = obj.GetType().GetProperty(subPaths[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                if (p == null)
                    return;

                obj = p.GetValue(obj, null);
                if (obj == null)
                    return;
            }
            // Only INotifyPropertyChanged objects can be listened to; any other object reached
            // here is skipped.
            if (obj is INotifyPropertyChanged && m_Listener != null)
                PropertyChangedEventManager.AddListener((INotifyPropertyChanged)obj, m_Listener, subPaths[subPaths.Length - 1]);
        }

        /// <summary>
        /// Lets the listener hear when a bound collection adds, removes or reorders items, which a
        /// property listener would not report.
        /// </summary>
        private void TrackCollectionChanges(object value)
        {
            var changedEvent = value as INotifyCollectionChanged;
            if (changedEvent != null && m_Listener != null)
            {
                CollectionChangedEventManager.AddListener(changedEvent, m_Listener);
            }
        }

        /// <summary>
        /// Returns a binding's value evaluated against dataContext, a StaticResource extension's
        /// resource, or any other value unchanged.
        /// </summary>
        private object EvaluateBinding(object value, object dataContext, bool track)
        {
            object result;
            if (value is BindingBase)
            {
                var binding = (Binding)value;
                // A StaticResource source is replaced with the real resource before binding;
                // otherwise the binding engine would use the extension object itself as its
                // source.
                if (binding.Source != null && binding.Source.GetType() == typeof(StaticResourceExtension))
                {
                    binding.Source = TypeLoader.FindResource(((StaticResourceExtension)binding.Source).ResourceKey);
                }
                //Workaround for exception logging
                var previousLevel = System.Diagnostics.PresentationTraceSources.DataBindingSource.Switch.Level;
                System.Diagnostics.PresentationTraceSources.DataBindingSource.Switch.Level = System.Diagnostics.SourceLevels.Off;
                // Both scratch properties are cleared so the binding left from the previous call
                // is removed before the DataContext changes below.
                m_FrameworkElement.ClearValue(ObjectValueProperty);
                m_FrameworkElement.ClearValue(StringValueProperty);
                System.Diagnostics.PresentationTraceSources.DataBindingSource.Switch.Level = previousLevel;

                // Set before SetBinding so a binding without an explicit source resolves against
                // this data context as soon as it is attached.
                m_FrameworkElement.DataContext = dataContext;
                BindingExpression exp;
                if (string.IsNullOrEmpty(((BindingBase)value).StringFormat))
                {
                    m_FrameworkElement.SetBinding(ObjectValueProperty, (BindingBase)value);
                    // The value is read right after attaching, so the result is whatever the
                    // binding yields at that moment.
                    result = m_FrameworkElement.GetValue(ObjectValueProperty);
                    exp = m_FrameworkElement.GetBindingExpression(ObjectValueProperty);
                }
                else
                {
                    m_FrameworkElement.SetBinding(StringValueProperty, (BindingBase)value);
                    result = m_FrameworkElement.GetValue(StringValueProperty);
                    exp = m_FrameworkElement.GetBindingExpression(StringValueProperty);
                }
                // Tracking uses the live expression and the evaluated result, so it can only be
                // registered after the value has been read.
                if (track)
                {
                    TrackBindingExpression(exp);
                    TrackCollectionChanges(result);
                }
            }
            else if (value != null && value.GetType() == typeof(StaticResourceExtension))
            {
                result = TypeLoader.FindResource(((StaticResourceExtension)value).ResourceKey);
            }
            else
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Evaluates as above, then converts the result to type through TypeUtils.ConvertObject
        /// using this TypeLoader.
        /// </summary>
        public object EvaluateBinding(object attributeText, object dataContext, bool track, Type type)
        {
            return TypeUtils.ConvertObject(EvaluateBinding(attributeText, dataContext, track), type, TypeLoader);
        }

        private T EvaluateBinding<T>(string attributeText, object dataContext, bool track)
        {
            return (T)TypeUtils.ConvertObject(EvaluateBinding(attributeText, dataContext, track), typeof(T), TypeLoader);
        }

        /// <summary>
        /// Copies every prefix-to-namespace mapping from the TypeLoader into a fresh ParserContext,
        /// so XAML parsed with it resolves the same prefixes as the document.
        /// </summary>
        public ParserContext NewParserContext()
        {
            var result = new ParserContext();
            foreach (object name in TypeLoader.XmlnsDictionary)
                result.XmlnsDictionary.Add(name, TypeLoader.XmlnsDictionary[name]);
            return result;
        }
    }
}
