using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    /// <summary>Conversions of template text and bound values to the types that properties and constructors expect.</summary>
    internal static class TypeUtils
    {
        /// <summary>Null and values already of the type pass through; type names go through the type loader; text is read as XAML reads it.</summary>
        public static object ConvertObject(object value, Type type, TypeLoader typeLoader)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(Type) && value is string)
            {
                return typeLoader.FindType((string)value, null, false);
            }
            var converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Builds the object with the first public constructor of that arity whose parameters accept the values; null if none.</summary>
        public static object InvokeConstructor(Type type, ICollection<object> parameters)
        {
            foreach (var constructor in type.GetConstructors())
            {
                var parameterInfos = constructor.GetParameters();
                if (parameterInfos.Length != parameters.Count)
                {
                    continue;
                }
                object[] values;
                try
                {
                    values = parameters.Select((p, i) => ConvertObject(p, parameterInfos[i].ParameterType, null)).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                return constructor.Invoke(values);
            }
            return null;
        }
    }
}
