using System.Collections.Generic;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Writes a language id list in the stored XML form that GlobalTableData.IdLanguesXmlToListString reads:
    /// a root "l" with one "i" child per non-zero id.
    /// </summary>
    public static class IdLanguesXml
    {
        /// <summary>Null stays null; an empty result gives null when nullForEmptyList, else an empty "l".</summary>
        public static XElement FromList(IList<short> idLangues, bool nullForEmptyList)
        {
            if (idLangues == null)
                return null;
            var root = new XElement("l");
            foreach (var id in idLangues)
            {
                if (id != 0)
                    root.Add(new XElement("i", id));
            }
            if (!root.HasElements && nullForEmptyList)
                return null;
            return root;
        }
    }
}
