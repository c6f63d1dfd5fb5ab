/*
 * Pushes a toggle button's IsChecked value into its data context by hand: the click handler passes
 * the button to a static helper that reads the property name from the IsChecked binding path and
 * writes the value through reflection, falling back to TypeDescriptor properties when the type has
 * no such CLR property. The helper is public and static, so other views can call it with their own
 * toggle buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Reflection;
using System.Windows.Data;
using System.Windows;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour CommonListView.xaml
    /// </summary>
    public partial class CommonListView : UserControl
    {
        #region Constructeurs

        public CommonListView()
        {
            InitializeComponent();
        }

        #endregion

        #region Méthodes publiques

        private void ToggleButton_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateToggleButtonIsCheckedBinding(sender);
        }


        /// <summary>
        /// Met à jour la propriété liée à IsChecked de la ToggleButton cliquée.
        /// </summary>
        /// <param name="sender"></param>
        public static void UpdateToggleButtonIsCheckedBinding(object sender)
        {
            // The cast throws InvalidCastException if sender is not a ToggleButton.
            ToggleButton button = (ToggleButton)sender;

            // binding
            string propertyName;
            Binding binding = BindingOperations.GetBinding(button, ToggleButton.IsCheckedProperty);
            if (binding != null && binding.Path != null)
            {
                // The whole path string is used as one property name, so only a plain name on the
                // DataContext itself can match; a dotted path finds nothing.
                propertyName = binding.Path.Path;
            }
            else
            {
                throw new ArgumentException(string.Format("IsChecked for {0} doesn't have a binding with a Path", button.GetType()));
            }
            // Read after the binding check; a three-state button may give null here.
            bool? isChecked = button.IsChecked;

            // dataContext
            object dataContext = button.DataContext;
            // A null DataContext makes the call do nothing.
            if (dataContext != null)
            {
				PropertyInfo property = dataContext.GetType().GetProperty(propertyName);
                if (property != null)
                {
                    Type propertyType = property.PropertyType;
                    if (propertyType == (typeof(bool)))
                    {
                        // A null (indeterminate) state is stored as false for a plain bool
                        // property.
                        property.SetValue(dataContext, isChecked.GetValueOrDefault(), null);
                    }
                    else if (propertyType == typeof(bool?))
                    {
                        property.SetValue(dataContext, isChecked, null);
                    }
                    else
                    {
						throw new Exception(string.Format("Property {0} needs to be bool or bool?, but is {1}", propertyName, propertyType));
                    }
                }
                else
                {
                    // Fallback for properties exposed only through a type descriptor; the first
                    // name match is set and the loop breaks. If no property matches either way,
                    // the call silently does nothing.
                    foreach (PropertyDescriptor subProperty in TypeDescriptor.GetProperties(dataContext))
                    {
                        if (subProperty.Name == propertyName)
                        {
                            Type propertyType = subProperty.PropertyType;
                            if (subProperty.PropertyType == (typeof(bool)))
                            {
                                subProperty.SetValue(dataContext, isChecked.GetValueOrDefault());
                            }
                            else if (propertyType == typeof(bool?))
                            {
                                subProperty.SetValue(dataContext, isChecked);
                            }
                            else
                            {
                                throw new Exception(string.Format("Property {0} needs to be bool or bool?, but is {1}", propertyName, propertyType));
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
