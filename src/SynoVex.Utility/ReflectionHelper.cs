using System;
using System.Linq.Expressions;

namespace SynoVex.Utility
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// The name of the property read by the expression: GetPropertyName(() => this.Libelle) is "Libelle".
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
