using System;
using System.Linq.Expressions;

namespace SynoVex.Utility.ViewModels
{
    public abstract partial class ObservableObject
    {
        /// <summary>Raises PropertyChanged for the property the expression reads: OnPropertyChanged(() => Content).</summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName(property));
        }
    }
}
