using System;
using System.Linq.Expressions;

namespace SynoVex.Utility.ViewModels
{
    public abstract partial class ObservableObject
    {
        /// <summary>The name of the property the expression reads: ExtractPropertyName&lt;T&gt;(_ => Content) is "Content".</summary>
        protected static string ExtractPropertyName<T>(Expression<Func<T, object>> property)
        {
            var conversion = property.Body as UnaryExpression;
            return ((MemberExpression)(conversion != null ? conversion.Operand : property.Body)).Member.Name;
        }
    }
}
