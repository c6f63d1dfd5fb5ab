/*
 * Freezable with a single dependency property, Data, of any type and null by default;
 * CreateInstanceCore, which Freezable calls when cloning, returns a new empty BindingProxy.
 */
using System.Windows;

namespace SynoVex.Utility.ViewModels
{
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
