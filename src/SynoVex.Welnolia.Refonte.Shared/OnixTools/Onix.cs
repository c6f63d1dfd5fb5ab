/*
 * Wraps an ONIX XML string and builds ONIX 3.0 messages from mapped field rows. The constructor
 * that takes a string parses it at once into an OnixObject, which `GetNodeValues` then reads.
 * `GetXDocument` writes an ONIXMessage root with a Header and then one Product per row. Each field
 * value is written at its destination path through `AddElement`. `AddElement` uses `SplitXPath` to
 * turn the path into steps and `FindOrCreateElement` to walk or build each step. When the target
 * already holds a value, it places the new value in a copied sibling instead of overwriting the
 * old one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.Shared.OnixTools
{
    public class Onix
    {
        public string OnixString { get; set; }

        public OnixObject OnixObj { get; set; }

        /// <summary>
        /// Parsing happens here, so malformed XML fails at construction rather than at the first
        /// lookup.
        /// </summary>
        public Onix(string pOnixString)
        {
            OnixString = pOnixString;
            OnixObj = getOnixObject(pOnixString);
        }

        /// <summary>
        /// OnixObj stays null here until something assigns it through the property.
        /// </summary>
        public Onix()
        {
            OnixString = "";
            OnixObj = null;
        }

        private OnixObject getOnixObject(string pOnixString)
        {
            return new OnixObject(pOnixString);
        }

        /// <summary>
        /// Returns the stored list of values for a leaf element name, or null when the parsed
        /// message had no such element.
        /// </summary>
        public List<string> GetNodeValues(string pNodeName)
        {
            List<string> lsNodeValue = null;
            OnixObj.TryGetValue(pNodeName, out lsNodeValue);

            return lsNodeValue;
        }

        public XDocument GetXDocument(string pSenderName, List<Dictionary<ConversionField, string>> lsRow)
        {
            var xDocument = new XDocument();

            XElement xRoot = new XElement("ONIXMessage");
            xRoot.Add(new XAttribute("release", "3.0"));

            XElement xHeader = new XElement("Header");

            xDocument.Add(xRoot);
            xRoot.Add(xHeader);

            XElement xSender = new XElement("Sender");
            xHeader.Add(xSender);
            xSender.Add(new XElement("SenderName", pSenderName));
            // Local clock time with a literal T between date and time, as yyyyMMddTHHmmss.
            xHeader.Add(new XElement("SentDateTime", DateTime.Now.ToString("yyyyMMdd'T'HHmmss")));

            // Each row becomes one Product. Fields are written in the dictionary's enumeration
            // order, which fixes sibling order and which existing element a repeated value is
            // copied from.
            foreach (var record in lsRow)
            {
                var product = new XElement("Product");

                foreach (KeyValuePair<ConversionField, string> field in record)
                {
                    var xpath = field.Key.DestinationXpath;
                    var value = field.Value;

                    // For a SPLIT operation, only the first character of the operation's value is
                    // the separator, and each piece is written separately to the same path. For
                    // example, "A;B" with ";" makes two writes.
                    if (field.Key.Operation?.Value != null && field.Key.Operation?.Key == ConversionField.operationType.SPLIT)
                    {
                        var seperator = field.Key.Operation.Value.Value[0];
                        foreach (var val in value.Split(seperator))
                        {
                            AddElement(product, xpath, val);
                        }
                    }
                    else
                    {
                        AddElement(product, xpath, value);
                    }
                }

                xRoot.Add(product);

            }

            return xDocument;
        }


        /// <summary>
        /// Walks the path from the Product, reusing or creating one element per step, then writes
        /// the value into the last element reached.
        /// </summary>
        static void AddElement(XElement product, string xpath, string value)
        {
            // Split the XPath into components, handling conditions
            var xpathComponents = SplitXPath(xpath);
            XElement currentElement = product;

            foreach (var component in xpathComponents)
            {
                string elementName = component.Item1;
                var conditions = component.Item2;
                currentElement = FindOrCreateElement(currentElement, elementName, conditions);
            }

            // XElement.IsEmpty is true only for an element with no content, which here means one
            // just created by the walk; anything else already carries a value or children.
            if(!currentElement.IsEmpty)
            {
                XElement parent = currentElement.Parent;
                if (parent == product)
                {
                    // A single-step path adds the repeated value as a sibling leaf.
                    parent.Add(new XElement(currentElement.Name, value));
                    return;
                }
                // The copy brings along the parent's other children, and only the leaf named by
                // the path gets the new value. For example, writing "Subject/SubjectCode" with "A"
                // then "B" yields two Subject elements, the second copied from the first.
                var parentclone = new XElement(parent);
                FindOrCreateElement(parentclone, currentElement.Name.ToString(), null).SetValue(value);

                // This needs a grandparent; single-step paths are handled above.
                parent.Parent.Add(parentclone);
            }
            else
            { 
                currentElement.SetValue(value);

            }
        }

        /// <summary>
        /// Turns a path into (element name, conditions) steps. For example,
        /// "ProductIdentifier[ProductIDType='03']/IDValue" gives ("ProductIdentifier",
        /// {ProductIDType: "03"}) and then ("IDValue", {}).
        /// </summary>
        static List<Tuple<string, Dictionary<string, string>>> SplitXPath(string xpath)
        {
            var components = new List<Tuple<string, Dictionary<string, string>>>();
            var regex = new System.Text.RegularExpressions.Regex(@"(?<element>[^[\]/]+)(?:\[(?<condition>[^\]]+)\])?");
            var matches = regex.Matches(xpath);

            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                string elementName = match.Groups["element"].Value;
                string condition = match.Groups["condition"].Value;
                var conditions = new Dictionary<string, string>();

                if (!string.IsNullOrEmpty(condition))
                {
                    // Only one Key='Value' test per step is understood; text that splits into
                    // anything other than two parts adds no condition at all.
                    var parts = condition.Split('=');
                    if (parts.Length == 2)
                    {
                        conditions.Add(parts[0].Trim(), parts[1].Trim('\''));
                    }
                }

                components.Add(new Tuple<string, Dictionary<string, string>>(elementName, conditions));
            }

            return components;
        }

        /// <summary>
        /// Returns the first child of that name whose named sub-elements have every condition's
        /// value. When none matches, a new child is appended.
        /// </summary>
        static XElement FindOrCreateElement(XElement parent, string elementName, Dictionary<string, string> conditions)
        {
            XElement child;

            if (conditions != null)
            {
                // An empty conditions dictionary matches the first child of that name, because All
                // over no items is true.
                child = parent.Elements(elementName)
                                     .FirstOrDefault(e => conditions.All(c => e.Element(c.Key)?.Value == c.Value));
            }
            else
            {
                child = parent.Elements(elementName).FirstOrDefault();
            }

            if (child == null)
            {
                // The new element gets one child per condition so that a later write with the same
                // condition finds it again instead of creating another.
                child = new XElement(elementName);
                parent.Add(child);
                foreach (var condition in conditions)
                {
                    child.Add(new XElement(condition.Key, condition.Value));
                }
            }

            return child;
        }


    }
}
