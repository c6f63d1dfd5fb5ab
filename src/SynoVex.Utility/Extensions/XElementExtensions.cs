/*
 * Rebuilds an element tree under local names only, recursing through every child element.
 */
using System.Linq;
using System.Xml.Linq;

namespace SynoVex.Utility.Extensions
{
    public static class XElementExtensions
    {
        // source: http://stackoverflow.com/questions/1147231/xml-comparison-join-two-xmls-in-c-sharp
        public static XElement RemoveNameSpace(this XElement element)
        {
            // Namespace declaration attributes are dropped while other attributes keep their own
            // names; comments become null, which the XElement constructor ignores; text and other
            // nodes are passed on unchanged.
            return new XElement(element.Name.LocalName,
                                element.Attributes().Where(a => !a.IsNamespaceDeclaration),
                                element.Nodes().Select(n =>
                                                           {
                                                               if (n is XComment)
                                                                   return null;

                                                               var xElement = n as XElement;
                                                               return xElement != null ? xElement.RemoveNameSpace() : n;
                                                           }));
        }
    }
}
