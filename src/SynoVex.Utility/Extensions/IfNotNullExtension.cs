/*
 * Null-conditional helpers: the function or action runs only on a non-null target; otherwise the
 * result is default(TResult) or the supplied fallback, and no delegate is called.
 */
using System;

namespace SynoVex.Utility.Extensions
{
    public static class IfNotNullExtension
    {
        public static TResult IfNotNull<T, TResult>(this T target, Func<T, TResult> func) where T : class
        {
            return target == null ? default(TResult) : func(target);
        }

        public static TResult IfNotNull<T, TResult>(this T target, Func<T, TResult> func, TResult defaultValue) where T : class
        {
            return target == null ? defaultValue : func(target);
        }

        public static void IfNotNull<T>(this T target, Action<T> action) where T : class
        {
            if (target != null)
                action(target);
        }
    }
}
