using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    /// <summary>Resolves template tags to types through the registered xmlns prefixes, and resources through the parent element.</summary>
    internal class TypeLoader
    {
        private static readonly System.Xaml.XamlSchemaContext SchemaContext = XamlReader.GetWpfSchemaContext();
        public readonly XmlnsDictionary XmlnsDictionary = new XmlnsDictionary();
        private readonly FrameworkElement m_Parent;

        public TypeLoader(FrameworkElement parent)
        {
            m_Parent = parent;
        }

        public void AddPrefix(string prefix, string xmlNamespace)
        {
            XmlnsDictionary.Add(prefix ?? string.Empty, xmlNamespace);
        }

        /// <summary>
        /// A "prefix:" in the name wins over the prefix given; a null prefix searches every registered
        /// namespace, the default one first. An extension name tries the "Extension" suffix first.
        /// </summary>
        public Type FindType(string name, string prefix, bool isExtension)
        {
            var colon = name.IndexOf(':');
            if (colon >= 0)
            {
                prefix = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }
            var prefixes = prefix != null ? new[] { prefix } : new[] { string.Empty }.Concat(XmlnsDictionary.Keys.Cast<string>());
            foreach (var p in prefixes)
            {
                var xmlNamespace = XmlnsDictionary.LookupNamespace(p);
                if (xmlNamespace == null)
                {
                    continue;
                }
                var type = (isExtension ? GetType(xmlNamespace, name + "Extension") : null) ?? GetType(xmlNamespace, name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        private static Type GetType(string xmlNamespace, string name)
        {
            var xamlType = SchemaContext.GetXamlType(new System.Xaml.Schema.XamlTypeName(xmlNamespace, name));
            return xamlType == null ? null : xamlType.UnderlyingType;
        }

        public object FindResource(object key)
        {
            return m_Parent.FindResource(key);
        }
    }
}
