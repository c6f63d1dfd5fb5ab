using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    /// <summary>
    /// Reads an id/label list by name and puts an "undefined" entry, with the default id, in front of it.
    /// </summary>
    public class ListDataWithUndefined
    {
        /// <param name="typeName">Full name of the type the path starts from, e.g. "...ClientLayer.InstanceData".</param>
        /// <param name="propertyPath">Dotted property path, its first step static, e.g. "Instance.Global.LangueList".</param>
        public IEnumerable GetListWithUndefined(string typeName, string propertyPath, string undefinedLibelle)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
            object value = null;
            foreach (string name in propertyPath.Split('.'))
            {
                value = type.GetProperty(name).GetValue(value, null);
                type = value.GetType();
            }
            Type itemType = type.GetInterfaces().First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            Type idType = itemType.GetGenericArguments()[0];
            var result = new ArrayList { Activator.CreateInstance(itemType, idType.IsValueType ? Activator.CreateInstance(idType) : null, undefinedLibelle) };
            foreach (object item in (IEnumerable)value)
                result.Add(item);
            return result;
        }
    }
}
