/*
 * Renders grouped records as a flow-document XML stream held in memory. Run opens the document
 * with shared styles plus a DeweyLHStyle definition, then lets APExportFormatter walk the
 * groupings and call back into a fresh generator, which writes each header as its own styled
 * paragraph. Each record needs OutputStartRecord, then its field calls, then OutputEndRecord: the
 * start call opens the paragraph that the field calls append to, and the end call closes it.
 * GenerateEndDocument runs only after the whole visit, so the closing markup follows the last
 * record.
 */
#region

using System.IO;

using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

#endregion

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
  public class APDocumentGenerator : IAPExport
  {
    private readonly FlowDocumentXmlBuilder m_Writer;

    /// <summary>
    /// Counts the records of one Run. It is pre-incremented, so the first record is numbered 1 and
    /// the second 2.
    /// </summary>
    private int m_Index;

    private APDocumentGenerator(FlowDocumentXmlBuilder writer)
    {
      m_Writer = writer;
    }

    public static Stream Run(System.Collections.Generic.IEnumerable<GroupingBase> grouping)
    {
      MemoryStream stream = new MemoryStream();

      using (FlowDocumentXmlBuilder writer = new FlowDocumentXmlBuilder(stream))
      {
        ISBDGenerator.GenerateBeginDocument(writer, true, w =>
        {
          w.WriteCommonStyles();
          w.WriteStyleElement("DeweyLHStyle");
          w.WriteSetter("TextElement.FontFamily", "Arial");
          w.WriteSetter("TextElement.FontSize", "10");
          w.WriteSetter("TextElement.Foreground", "Blue");
          w.WriteSetter("Block.Margin", "0");
          // Closes the style element opened by WriteStyleElement, so the four setters above become
          // its children.
          w.WriteEndElement();
        });

        // A new generator is made on each call, so record numbering starts again at 1 for every
        // Run.
        APExportFormatter formatter = new APExportFormatter(new APDocumentGenerator(writer));
        formatter.Visit(grouping);
        ISBDGenerator.GenerateEndDocument(writer);
      }

      return stream;
    }

    public void OutputEditeurHeader(string editeur)
    {
      m_Writer.WriteStartElement(FlowElement.Paragraph);
      m_Writer.WriteStyleAttribute("{StaticResource MarqueStyle}");
      m_Writer.WriteString(FlowElement.Underline, editeur);
      m_Writer.WriteEndElement();
    }

    public void OutputDateHeader(string date)
    {
      m_Writer.WriteStartElement(FlowElement.Paragraph);
      m_Writer.WriteStyleAttribute("{StaticResource DateStyle}");
      m_Writer.WriteString(date);
      m_Writer.WriteEndElement();
    }

    public void OutputClassificationHeader(string classification)
    {
      m_Writer.WriteStartElement(FlowElement.Paragraph);
      // Uses the DeweyLHStyle defined in the document header that Run writes.
      m_Writer.WriteStyleAttribute("{StaticResource DeweyLHStyle}");
      m_Writer.WriteString(classification);
      m_Writer.WriteEndElement();
    }

    public void OutputStartRecord(EnregistrementISBDData enregistrement)
    {
      ISBDGenerator generator = new ISBDGenerator(enregistrement, ++m_Index);
      generator.GenerateRelectureDonneesDeGestion(m_Writer, true);

      // This paragraph is left open for the field outputs, and OutputEndRecord closes it.
      m_Writer.WriteStartElement(FlowElement.Paragraph);
    }

    public void OutputOuvrage(string ouvrage)
    {
      m_Writer.WriteString(FlowElement.Bold, ouvrage);
    }

    public void OutputAuteurs(string auteurs)
    {
      m_Writer.WriteString(auteurs);
    }

    public void OutputMentions(string mentions)
    {
      m_Writer.WriteString(mentions);
    }

    public void OutputCollections(string collections)
    {
      m_Writer.WriteString(FlowElement.Italic, collections);
    }

    public void OutputISBN(string isbn)
    {
      // The space keeps the number apart from the text already written into the same record
      // paragraph.
      m_Writer.WriteString(" ");
      m_Writer.WriteString(isbn);
    }

    public void OutputEAN(string ean)
    {
      m_Writer.WriteString(" ");
      m_Writer.WriteString(ean);
    }

    public void OutputReliure(string reliure)
    {
      m_Writer.WriteString(reliure);
    }

    public void OutputPrix(string prix)
    {
      m_Writer.WriteString(prix);
    }

    public void OutputEndRecord(EnregistrementISBDData enregistrement)
    {
      m_Writer.WriteEndElement();
    }
  }
}
