/*
 * Writes a small FlowDocument through FlowDocumentXmlBuilder into a MemoryStream, then parses the
 * UTF-8 bytes back. It checks the root element and its namespace mapping, the two common styles,
 * and that paragraph text keeps its spaces and escaped characters. Calls run BeginDocument, then
 * resources, then body elements, then EndDocument, before the builder is disposed.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Tests
{
    public class FlowDocumentXmlBuilderTests
    {
        private static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        [Fact]
        public void Document_IsFlowDocumentXamlWithStylesAndTextKeptAsWritten()
        {
            var stream = new MemoryStream();
            using (var writer = new FlowDocumentXmlBuilder(stream))
            {
                writer.BeginDocument();
                // Maps prefix s to the namespace and assembly of the given type, which is checked
                // below as a clr-namespace value.
                writer.IncludeAssemblyReference("s", typeof(FlowDocumentXmlBuilder));
                writer.WriteStartResourceElement();
                writer.WriteCommonStyles();
                writer.WriteEndElement();
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteStyleAttribute("{StaticResource DateStyle}");
                // The format " {0:00000} " with 7 gives " 00007 "; its outer spaces survive
                // because the root declares xml:space preserve.
                writer.WriteString(" {0:00000} ", 7);
                writer.WriteString(FlowElement.Bold, "Vol de nuit");
                writer.WriteLineBreak();
                // The < has to be escaped for the document to parse, and it reads back as written.
                writer.WriteString("a < b");
                writer.EndDocument();
            }
            Assert.True(stream.CanWrite); // left open for the caller to rewind and read

            var root = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray())).Root;
            Assert.Equal(Wpf + "FlowDocument", root.Name);
            Assert.Equal("preserve", (string)root.Attribute(XNamespace.Xml + "space"));
            Assert.Equal("clr-namespace:SynoVex.Welnolia.Refonte.ClientLayer;assembly=SynoVex.Welnolia.Refonte.ClientLayer", (string)root.Attribute(XNamespace.Xmlns + "s"));
            var styles = root.Element(Wpf + "FlowDocument.Resources").Elements(Wpf + "Style").ToList();
            Assert.Equal(new[] { "MarqueStyle", "DateStyle" }, styles.Select(s => (string)s.Attribute(X + "Key")));
            Assert.Equal("Blue", styles[1].Elements(Wpf + "Setter").Single(s => (string)s.Attribute("Property") == "TextElement.Foreground").Attribute("Value").Value);
            var paragraph = root.Element(Wpf + "Paragraph");
            Assert.Equal("{StaticResource DateStyle}", (string)paragraph.Attribute("Style"));
            // This is the text of the paragraph and its children in order. The LineBreak adds no
            // text, so the title runs straight into "a < b".
            Assert.Equal(" 00007 Vol de nuita < b", paragraph.Value);
            Assert.Equal(new[] { "Bold", "LineBreak" }, paragraph.Elements().Select(e => e.Name.LocalName));
        }
    }
}
