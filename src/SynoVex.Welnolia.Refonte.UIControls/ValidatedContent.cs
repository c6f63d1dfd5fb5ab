/*
 * A decorator that works on the logical tree under its single Child, walking it breadth-first with
 * a shared queue helper. When it loads, each Control marked with the attached IsRequired flag
 * receives RequiredControlStyle, if one is set. Validate walks the same tree on demand, runs each
 * validation rule of each binding found on each element against the element's current property
 * value, and records the outcome in the read-only IsContentValid and ErrorMessages properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup.Primitives;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class ValidatedContent : Decorator
    {
        /// <summary>
        /// Registered without metadata, so the default is null; the constructor gives each instance
        /// its own collection, which keeps error lists from being shared between instances.
        /// </summary>
        private static readonly DependencyPropertyKey ErrorMessagesPropertyKey =
            DependencyProperty.RegisterReadOnly("ErrorMessages",
                typeof (ObservableCollection<string>), typeof (ValidatedContent), null);

        private static readonly DependencyProperty ErrorMessagesProperty = ErrorMessagesPropertyKey.DependencyProperty;

        /// <summary>
        /// Only this class can change it, through the key; it stays at the bool default of false
        /// until Validate first runs.
        /// </summary>
        private static readonly DependencyPropertyKey IsContentValidPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsContentValid", typeof (bool), typeof (ValidatedContent), null);

        private static readonly DependencyProperty IsContentValidProperty = IsContentValidPropertyKey.DependencyProperty;

        /// <summary>
        /// Attached flag placed on controls inside the content; it is read only during the Loaded
        /// walk, so setting it afterwards does not restyle a control.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.RegisterAttached(
                "IsRequired", typeof (bool), typeof (ValidatedContent), new UIPropertyMetadata(false));

        public static readonly DependencyProperty RequiredControlStyleProperty =
            DependencyProperty.Register(
                "RequiredControlStyle", typeof (Style), typeof (ValidatedContent), new UIPropertyMetadata(null));

        public ValidatedContent()
        {
            ErrorMessages = new ObservableCollection<string>();
            // Styling waits for Loaded so that the child tree exists when it is walked.
            Loaded += OnValidatedContentLoaded;
        }

        [ReadOnly(true)]
        public ObservableCollection<string> ErrorMessages
        {
            get { return (ObservableCollection<string>) GetValue(ErrorMessagesProperty); }
            private set { SetValue(ErrorMessagesPropertyKey, value); }
        }

        [ReadOnly(true)]
        public bool IsContentValid
        {
            get { return (bool) GetValue(IsContentValidProperty); }
            private set { SetValue(IsContentValidPropertyKey, value); }
        }

        public Style RequiredControlStyle
        {
            get { return (Style) GetValue(RequiredControlStyleProperty); }
            set { SetValue(RequiredControlStyleProperty, value); }
        }

        public static bool GetIsRequired(DependencyObject obj)
        {
            return (bool) obj.GetValue(IsRequiredProperty);
        }

        public static void SetIsRequired(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRequiredProperty, value);
        }

        private static void EnqueueChildren(Queue<DependencyObject> queue, DependencyObject current)
        {
            // Logical children can include objects that are not DependencyObjects, such as plain
            // strings from text content, so only DependencyObjects are queued.
            foreach (var element in LogicalTreeHelper.GetChildren(current))
            {
                if (element is DependencyObject)
                {
                    queue.Enqueue((DependencyObject)element);
                }
            }
        }

        /// <summary>
        /// Breadth-first walk from Child. If Child is null, nothing is visited.
        /// </summary>
        private void OnValidatedContentLoaded(object sender, RoutedEventArgs e)
        {
            var queue = new Queue<DependencyObject>();
            if (Child != null) queue.Enqueue(Child);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                EnqueueChildren(queue, current);
                var control = current as Control;
                // Any style the control already had is replaced, and since Loaded can fire again
                // when the element is reloaded, the style is assigned again each time.
                if (control != null && GetIsRequired(current) && RequiredControlStyle != null)
                {
                    control.SetValue(StyleProperty, RequiredControlStyle);
                }
            }
        }

        /// <summary>
        /// State is reset before the walk so the results describe only this run; for example two
        /// failing rules on one TextBox leave two messages and IsContentValid false.
        /// </summary>
        public void Validate()
        {
            IsContentValid = true;
            ErrorMessages.Clear();
            var queue = new Queue<DependencyObject>();
            if (Child != null) queue.Enqueue(Child);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                EnqueueChildren(queue, current);
                ValidateBindings(current);
            }
        }

        private static List<DependencyProperty> GetDependencyProperties(DependencyObject element)
        {
            var list = new List<DependencyProperty>();
            // Only the properties MarkupWriter reports for the element are collected, so a binding
            // on a property it does not list is not checked.
            var markupObject = MarkupWriter.GetMarkupObjectFor(element);
            if (markupObject != null)
            {
                foreach (var property in markupObject.Properties)
                {
                    if (property.DependencyProperty != null)
                    {
                        list.Add(property.DependencyProperty);
                    }
                }
            }

            return list;
        }

        private void ValidateBindings(DependencyObject element)
        {
            var dependencyProperties = GetDependencyProperties(element);

            foreach (var dependencyProperty in dependencyProperties)
            {
                var bindingExpression = BindingOperations.GetBinding(element, dependencyProperty);
                // A null result means the property carries no Binding and is skipped.
                if (bindingExpression != null)
                {
                    foreach (var rule in bindingExpression.ValidationRules)
                    {
                        // Each rule gets the value currently held on the element, not the bound
                        // source, under the thread's current culture.
                        var result = rule.Validate(element.GetValue(dependencyProperty), CultureInfo.CurrentCulture);
                        if (!result.IsValid)
                        {
                            ErrorMessages.Add(result.ErrorContent.ToString());
                        }
                        // The &= keeps the flag false once any rule has failed during this run.
                        IsContentValid &= result.IsValid;
                    }
                }
            }
        }
    }
}
