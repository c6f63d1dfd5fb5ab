/*
 * Builds a tree of generator nodes from an XML template by recursing over XML nodes. TypeLoader
 * turns tag names into types and also stores namespace prefixes as NSPrefix elements are reached.
 * For each element, the attributes become a name-to-value map, with markup-extension strings
 * parsed in advance. Child elements become either property values or ordinary child nodes.
 * Template tags such as Conditional or ItemsContent map to their own node types, and every other
 * tag must resolve to a type and becomes a flow element node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;
using SynoVex.Utility.ViewModels.FlowDoc.Nodes;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    /// <summary>
    /// Turns an XML template into a tree of generator nodes, handling special template tags before
    /// normal element types.
    /// </summary>
    internal class Parser
    {
        /// <summary>
        /// Tag names treated as flow-document content elements.
        /// </summary>
        private static ICollection<string> m_ContentElementTags = new HashSet<string>(new[]
        {
            "ColumnDefinition", "RowDefinition", "FlowDocument", "TableColumn", "BlockUIContainer", "List", "Paragraph",
            "Section", "Table", "Figure", "Floater", "InlineUIContainer", "LineBreak", "Run", "Span", "Bold", "Hyperlink",
            "Italic", "Underline", "ListItem", "TableCell", "TableRow", "TableRowGroup"
        });

        public readonly TypeLoader TypeLoader;

        /// <summary>
        /// Prefixes that NSPrefix elements add during parsing are written into this loader, so they
        /// stay in it after Parse returns.
        /// </summary>
        public Parser(TypeLoader typeLoader)
        {
            TypeLoader = typeLoader;
        }
        private static bool IsFlowDocumentElement(string tag)
        {
            return m_ContentElementTags.Contains(tag);
        }

        /// <summary>
        /// Splits property-element syntax such as "Table.Columns" at the first dot into type and
        /// property.
        /// </summary>
        private static bool IsPropertyName(string name, out string type, out string propertyName)
        {
            // Worked example: "Table.Columns" gives dotIndex 5, type "Table" and propertyName
            // "Columns"; "A.B.C" splits into "A" and "B.C", since only the first dot counts.
            var dotIndex = name.IndexOf('.');
            if (dotIndex < 0)
            {
                type = propertyName = null;
                return false;
            }
            type = name.Substring(0, dotIndex);
            propertyName = name.Substring(dotIndex + 1);
            return true;
        }

        /// <summary>
        /// Returns null for comments and NSPrefix elements, so each loop that collects child nodes
        /// drops nulls; unexpected node types throw rather than being skipped.
        /// </summary>
        public Node Parse(XmlNode n)
        {
            var nodeType = n.NodeType;
            switch (nodeType)
            {
                case XmlNodeType.Document:
                    // Only the root element of a document is parsed, so comments or processing
                    // instructions beside the root are never visited.
                    return Parse(((XmlDocument)n).DocumentElement);

                case XmlNodeType.Element:
                    // The local name is used, so a namespace prefix on the tag plays no part in
                    // the special-tag switch or the first type lookup.
                    var tag = n.LocalName;

                    var attributeValues = new Dictionary<string, object>();
                    string key = null;
                    // The type is looked up before attributes are read so Style elements can be
                    // handled early; null is allowed here, since template tags need no type.
                    var type = TypeLoader.FindType(tag, null, false);

                    // Style elements are kept as raw XML with an optional key rather than parsed
                    // attribute by attribute.
                    if (type != null && typeof(Style).IsAssignableFrom(type))
                    {
                        var x = n.Attributes.Cast<XmlAttribute>().FirstOrDefault(a => a.LocalName == "Key");
                        if (x != null)
                        {
                            key = x.Value;
                        }

                        // Returning here skips the attribute and child loops, so nothing inside a
                        // Style becomes a node and no NSPrefix inside it is registered.
                        return new FragmentNode(type, n.OuterXml, key);
                    }

                    foreach (XmlAttribute attr in n.Attributes)
                    {
                        if (attr.Name == "xmlns")
                        {
                            continue;
                        }

                        // The attribute's local name "Key" is checked, so both "Key" and any
                        // prefixed form like "x:Key" match.
                        if (attr.LocalName == "Key")
                        {
                            key = attr.Value;
                            continue;
                        }

                        var val = attr.Value;
                        if (MarkupExtensionParser.IsMarkupExtension(val))
                        {
                            // Markup-extension attributes are parsed once here, not on every
                            // generation.
                            attributeValues.Add(attr.Name, new MarkupExtensionParser(TypeLoader, attr.Value).Parse());
                        }
                        else
                        {
                            attributeValues.Add(attr.Name, val);
                        }
                    }
                    var childNodes = new List<Node>();
                    foreach (XmlNode child in n.ChildNodes)
                    {
                        String propertyType;
                        String propertyName;
                        // Only element children are tested for property syntax; a text child
                        // containing a dot is parsed as plain text.
                        if (child.NodeType == XmlNodeType.Element && IsPropertyName(child.Name, out propertyType, out propertyName))
                        {
                            // A property element must name the enclosing tag, e.g. "Table.Columns"
                            // inside Table.
                            if (propertyType != tag)
                                throw new Exception(string.Format("Type {0} does not match the existing {1}", propertyType, tag));

                            // The property value goes into the same map as the attributes, so a
                            // property element that repeats an attribute name, or appears twice,
                            // makes Dictionary.Add throw; an empty property element yields a
                            // ValueNode over an empty list.
                            var subChildNodes = new List<Node>();
                            foreach (XmlNode c in child.ChildNodes)
                            {
                                // Property-element contents go through the same recursion, so
                                // special tags and NSPrefix also work inside them.
                                var cgen = Parse(c);
                                if (cgen != null)
                                {
                                    subChildNodes.Add(cgen);
                                }
                            }
                            // A single child becomes the property value directly; several are
                            // wrapped in a ValueNode.
                            attributeValues.Add(propertyName, subChildNodes.Count == 1 ? subChildNodes[0] : new ValueNode(subChildNodes));
                            continue;
                        }

                        var gen = Parse(child);
                        if (gen != null)
                        {
                            childNodes.Add(gen);
                        }
                    }
                    // This switch runs only after all attributes and children have been parsed, so
                    // a special tag's children and markup extensions are processed before its own
                    // node is created.
                    switch (tag)
                    {
                        case "NSPrefix":
                            // The prefix comes from the lowercase "value" attribute and the name
                            // from Key; a markup extension in "value" was parsed into a non-string
                            // object, so the cast gives null and the exception is thrown.
                            var prefix = CollectionUtils.ItemOrDefault(attributeValues, "value") as string;
                            if (string.IsNullOrEmpty(prefix))
                            {
                                throw new Exception("NSPrefix needs a value");
                            }
                            // NSPrefix registers a namespace during parsing, so it affects only
                            // elements after it, and yields no node.
                            TypeLoader.AddPrefix(key, prefix);
                            return null;
                        case "ItemsContent":
                            return new ItemsContentNode(attributeValues, childNodes, key);
                        case "Conditional":
                            return new ConditionalNode(attributeValues, childNodes, key);
                        case "FlowDocumentTemplate":
                            return new FlowDocumentTemplateNode(attributeValues, childNodes, key);
                        case "Template":
                            return new TemplateNode(attributeValues, childNodes, key);
                        case "StaticResource":
                            // ResourceKey must likewise be a plain string; a "{...}" value was
                            // already parsed into an object and triggers the exception.
                            var resourceKey = CollectionUtils.ItemOrDefault(attributeValues, "ResourceKey") as string;
                            if (string.IsNullOrEmpty(resourceKey))
                            {
                                throw new Exception("StaticResource needs ResourceKey attribute");
                            }
                            return new StaticResourceNode(resourceKey);
                    }
                    if (type == null)
                    {
                        // This second lookup runs after the children have been parsed, and with
                        // them any NSPrefix among the children.
                        type = TypeLoader.FindType(tag, null, false);
                        if (type == null)
                        {
                            throw new Exception(string.Format("Cannot find type {0}", tag));
                        }
                    }
                    ICollection<Node> contentElements;
                    // Types without IAddChild get their children as content elements instead of
                    // added children.
                    if (!typeof(IAddChild).IsAssignableFrom(type))
                    {
                        // Only one of contentElements and childNodes is non-null when passed on,
                        // depending on whether the type implements IAddChild.
                        contentElements = childNodes;
                        childNodes = null;
                    }
                    else
                    {
                        contentElements = null;
                    }

                    // The types are compared exactly, so a subclass of Hyperlink is built as a
                    // FlowElementNode.
                    if (type == typeof(Hyperlink))
                    {
                        return new HyperlinkNode(attributeValues, childNodes, type, contentElements, key);
                    }

                    return new FlowElementNode(attributeValues, childNodes, type, contentElements, key);

                case XmlNodeType.Text:
                    // The text node's value is kept as it stands, including any leading or
                    // trailing whitespace inside it.
                    return new TextNode(n.Value);

                // Comments produce no node; any other node type such as CDATA or processing
                // instructions throws.
                case XmlNodeType.Comment:
                    return null;

                // Whitespace nodes, if the loaded XmlDocument keeps them, also reach this branch
                // and throw.
                default:
                    throw new Exception(string.Format("Unexpected node {0} of type {1}", n.Name, n.NodeType));
            }
        }
    }
}
