/*
 * Builds FlowDocument XAML through a single XmlWriter, which writes either to a stream as UTF-8
 * without a byte-order mark or to a StringBuilder. Callers first open the root with BeginDocument
 * and then add any assembly prefixes, because attributes must come before child content. Next they
 * write resources, styles and nested elements, closing each with WriteEndElement, and finish with
 * EndDocument. Element and attribute names are taken from the FlowElement and FlowAttribute enum
 * member names, and every element is placed in the presentation namespace.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace SynoVex.Welnolia.Refonte.ClientLayer
{
    /// <summary>
    /// Writes a FlowDocument as XAML text (read back by XamlReader, e.g. XmlToFlowDocumentConverter), element by element.
    /// </summary>
    public class FlowDocumentXmlBuilder : IDisposable
    {
        /// <summary>
        /// Every element is written in this namespace, so the root declares it as the default
        /// namespace.
        /// </summary>
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        /// <summary>
        /// Bound to the prefix x on the root, so that style keys come out as x:Key without being
        /// redeclared on each Style.
        /// </summary>
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Shared by every method. The XmlWriter tracks nesting and throws
        /// InvalidOperationException when an attribute is written after child content.
        /// </summary>
        private readonly XmlWriter m_Writer;

        /// <summary>The stream is left open (and not rewound) when the builder is disposed.</summary>
        public FlowDocumentXmlBuilder(Stream stream)
            : this(XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = true, CloseOutput = false }))
        {
        }

        /// <summary>
        /// No encoding is set here because the writer appends text straight into the StringBuilder.
        /// </summary>
        public FlowDocumentXmlBuilder(StringBuilder output)
            : this(XmlWriter.Create(output, new XmlWriterSettings { OmitXmlDeclaration = true }))
        {
        }

        /// <summary>
        /// Both public constructors route through here, and the builder owns the writer from then
        /// on.
        /// </summary>
        private FlowDocumentXmlBuilder(XmlWriter writer)
        {
            m_Writer = writer;
        }

        /// <summary>Opens the FlowDocument root; spaces are kept as written (xml:space="preserve").</summary>
        public void BeginDocument()
        {
            m_Writer.WriteStartElement("FlowDocument", PresentationNamespace);
            m_Writer.WriteAttributeString("xmlns", "x", null, XamlNamespace);
            // The xml prefix is predefined, so a null namespace is enough to write xml:space.
            m_Writer.WriteAttributeString("xml", "space", null, "preserve");
        }

        /// <summary>Closes every element still open, the root last, and flushes.</summary>
        public void EndDocument()
        {
            m_Writer.WriteEndDocument();
            // Pushes buffered text to the stream or StringBuilder, so the output can be read
            // before the builder is disposed.
            m_Writer.Flush();
        }

        /// <summary>Maps <paramref name="prefix"/> to the CLR namespace and assembly of <paramref name="type"/>; right after BeginDocument.</summary>
        public void IncludeAssemblyReference(string prefix, Type type)
        {
            // Example: prefix "local" with a type in namespace A.B of assembly C writes
            // xmlns:local="clr-namespace:A.B;assembly=C". The XmlWriter refuses this call once any
            // child element has been written.
            m_Writer.WriteAttributeString("xmlns", prefix, null, string.Format("clr-namespace:{0};assembly={1}", type.Namespace, type.Assembly.GetName().Name));
        }

        public void WriteStartResourceElement()
        {
            // Property-element syntax; it stays open until a WriteEndElement call, and any styles
            // written in between belong to it.
            m_Writer.WriteStartElement("FlowDocument.Resources", PresentationNamespace);
        }

        public void WriteStyleElement(string key)
        {
            WriteStyleElement(key, null);
        }

        /// <summary>Opens a Style; a null key leaves it keyed by its target type.</summary>
        public void WriteStyleElement(string key, string targetType)
        {
            // Left open so that setters can follow, and the caller closes it with WriteEndElement.
            WriteStartElement(FlowElement.Style);
            // Written in the XAML namespace, so it is emitted as x:Key using the prefix declared
            // on the root.
            if (key != null)
                m_Writer.WriteAttributeString("Key", XamlNamespace, key);
            if (targetType != null)
                WriteAttributeString(FlowAttribute.TargetType, targetType);
        }

        public void WriteSetter(string property, string value)
        {
            // A complete self-closing Setter, unlike WriteStyleElement, which leaves its element
            // open.
            WriteStartElement(FlowElement.Setter);
            WriteAttributeString(FlowAttribute.Property, property);
            WriteAttributeString(FlowAttribute.Value, value);
            WriteEndElement();
        }

        public void WriteStartElement(FlowElement element)
        {
            // The enum member's name becomes the element name, so FlowElement members must be
            // spelled exactly as the XAML elements.
            m_Writer.WriteStartElement(element.ToString(), PresentationNamespace);
        }

        public void WriteEndElement()
        {
            m_Writer.WriteEndElement();
        }

        public void WriteAttributeString(FlowAttribute attribute, string value)
        {
            // Written without a namespace and named after the enum member, so FlowAttribute names
            // must match the XAML property names.
            m_Writer.WriteAttributeString(attribute.ToString(), value);
        }

        public void WriteStyleAttribute(string style)
        {
            WriteAttributeString(FlowAttribute.Style, style);
        }

        public void WriteColumnSpan(int span)
        {
            WriteAttributeString(FlowAttribute.ColumnSpan, span.ToString());
        }

        public void WriteTextAlignment(TextAlignment alignment)
        {
            WriteAttributeString(FlowAttribute.TextAlignment, alignment.ToString());
        }

        public void WriteString(string text)
        {
            // The XmlWriter escapes characters such as < and &, so the text is stored literally.
            m_Writer.WriteString(text);
        }

        public void WriteString(string format, params object[] args)
        {
            // string.Format uses the current culture, so numbers and dates are formatted for the
            // user's locale.
            m_Writer.WriteString(string.Format(format, args));
        }

        /// <summary>Writes the text inside an element of its own, e.g. &lt;Bold&gt;text&lt;/Bold&gt;.</summary>
        public void WriteString(FlowElement element, string text)
        {
            WriteStartElement(element);
            WriteString(text);
            WriteEndElement();
        }

        public void WriteLineBreak()
        {
            // Written directly rather than through FlowElement, so it does not depend on that enum
            // having a LineBreak member.
            m_Writer.WriteStartElement("LineBreak", PresentationNamespace);
            m_Writer.WriteEndElement();
        }

        /// <summary>
        /// Disposing the writer flushes and closes it, and the builder cannot be written to
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)m_Writer).Dispose();
        }
    }
}
