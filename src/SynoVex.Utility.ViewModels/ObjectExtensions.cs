using System;

namespace SynoVex.Utility.ViewModels
{
    public static class ObjectExtensions
    {
        /// <summary>Converts a boxed value to T; an enum T also takes its underlying number.</summary>
        public static T ConvertTo<T>(this object value)
        {
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
