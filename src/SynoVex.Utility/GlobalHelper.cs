using System;
using System.Linq.Expressions;

namespace SynoVex.Utility
{
    public static class GlobalHelper
    {
        /// <summary>
        /// The name of the member read by the expression: NameOf&lt;T&gt;(vm =&gt; vm.IsValid) is "IsValid".
        /// </summary>
        public static string NameOf<T>(Expression<Func<T, object>> member)
        {
            var body = member.Body as UnaryExpression;
            return ((MemberExpression)(body != null ? body.Operand : member.Body)).Member.Name;
        }
    }
}
