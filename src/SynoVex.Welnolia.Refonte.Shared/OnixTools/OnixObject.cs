/*
 * Flattens an ONIX XML string into a map from element name to the text values of the root's direct
 * children that have no child elements, in document order. Deeper or nested elements are not
 * recorded.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.Shared.OnixTools
{
    public class OnixObject
    {
        public Dictionary<string, List<string>> dicNodeValues { get; set; }

        public OnixObject(string pOnixString)
        {
            dicNodeValues = new Dictionary<string, List<string>>();

            XElement xmlRoot = XElement.Parse(pOnixString);
            foreach (XElement xmlElem in xmlRoot.Elements())
            {
                if (!xmlElem.HasElements)
                {
                    // Keys come from XName.ToString, so a namespaced element is stored as
                    // "{namespace}local" and must be looked up in that form.
                    if (!dicNodeValues.ContainsKey(xmlElem.Name.ToString()))
                    {
                        dicNodeValues.Add(xmlElem.Name.ToString(), new List<string>() { xmlElem.Value });
                    }
                    else
                    {
                        dicNodeValues[xmlElem.Name.ToString()].Add(xmlElem.Value);
                    }
                }
            }
        }

        public bool TryGetValue(string pNodeName, out List<string> pNodeValues)
        {
            return dicNodeValues.TryGetValue(pNodeName, out pNodeValues);
        }

        /// <summary>
        /// Same lookup as TryGetValue, but returns null for a missing name.
        /// </summary>
        public List<string> GetValue(string pNodeName)
        {
            List<string> lsNodeValue = null;
            dicNodeValues.TryGetValue(pNodeName, out lsNodeValue);

            return lsNodeValue;
        }
    }
}
