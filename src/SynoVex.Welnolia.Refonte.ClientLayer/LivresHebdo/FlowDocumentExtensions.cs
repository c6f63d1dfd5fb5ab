/*
 * Adds named style definitions to a FlowDocumentXmlBuilder. Each method opens a style element,
 * writes its setters and closes it with WriteEndElement, so the open and close must stay paired.
 * WriteCommonStyles writes the marque style, then the date style.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public static class FlowDocumentExtensions
    {
        public static void WriteDateStyle(this FlowDocumentXmlBuilder writer)
        {
            writer.WriteStyleElement("DateStyle");
            writer.WriteSetter("TextElement.FontFamily", "Arial");
            writer.WriteSetter("TextElement.FontWeight", "Bold");
            writer.WriteSetter("TextElement.FontSize", "13");
            writer.WriteSetter("TextElement.Foreground", "Blue");
            writer.WriteSetter("Block.Margin", "0");
            writer.WriteEndElement();
        }

        public static void WriteMarqueStyle(this FlowDocumentXmlBuilder writer)
        {
            writer.WriteStyleElement("MarqueStyle");
            writer.WriteSetter("TextElement.FontFamily", "Arial");
            writer.WriteSetter("TextElement.FontWeight", "Bold");
            writer.WriteSetter("TextElement.FontSize", "15");
            writer.WriteSetter("Block.Margin", "0");
            writer.WriteEndElement();
        }

        public static void WriteCommonStyles(this FlowDocumentXmlBuilder writer)
        {
            writer.WriteMarqueStyle();
            writer.WriteDateStyle();
        }
    }
}
