/*
 * Writes grouped records to a tagged text file. Run creates or truncates the file with exclusive
 * access and writes one document header line. It then lets APExportFormatter walk the groupings
 * and call back into an instance that shares the same writer. Each header takes a full line, while
 * a record's fields are written with Write so they share one line, which OutputEndRecord ends.
 */
#region

using System.IO;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

#endregion

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
  public class APExport : IAPExport
  {
    private readonly TextWriter m_Writer;

    public APExport(TextWriter writer)
    {
      m_Writer = writer;
    }

    public static void Run(string fileName, ExportMode exportMode, System.Collections.Generic.IEnumerable<GroupingBase> grouping)
    {
      using (// ReSharper disable once AssignNullToNotNullAttribute
        FileStream stream = File.Open(fileName, FileMode.Create,
          FileAccess.Write, FileShare.None))
      using (TextWriter writer = LHExportUtils.GetTextWriter(stream, exportMode.ExportEncoding))
      {
        // Must only appended once as it impacts all following objects.
        writer.WriteLine("<v7.31><e8>@txt courant:");
        // No need to eat up allocations with anonymous implementation of interface
        APExportFormatter formatter = new APExportFormatter(new APExport(writer));
        // The nested using blocks unwind in reverse order, so the writer is disposed before the
        // file stream.
        formatter.Visit(grouping);
      }
    }

    public void OutputEditeurHeader(string editeur)
    {
      // For an editor "X" this writes the line "@AP1 Editeur:X".
      m_Writer.WriteLine("@AP1 Editeur:{0}", editeur);
    }

    public void OutputDateHeader(string date)
    {
      m_Writer.WriteLine("@AP2 Date:{0}", date);
    }

    public void OutputClassificationHeader(string classification)
    {
      m_Writer.WriteLine("@AP3 Classification:{0}", classification);
    }

    public void OutputStartRecord(EnregistrementISBDData enregistrement)
    {
    }

    public void OutputOuvrage(string ouvrage)
    {
      m_Writer.Write("@AP4 Ouvrage:{0}", ouvrage);
    }

    public void OutputAuteurs(string auteurs)
    {
      m_Writer.Write("<@AP Auteur>{0}<><@$p>", auteurs);
    }

    public void OutputMentions(string mentions)
    {
      // Mentions are written raw with no tag, unlike the tagged fields around them on the record
      // line.
      m_Writer.Write(mentions);
    }

    public void OutputCollections(string collections)
    {
      m_Writer.Write("<@AP Collection>{0}", collections);
    }

    public void OutputISBN(string isbn)
    {
      m_Writer.Write("<@AP ISBN>{0}", isbn);
    }

    public void OutputEAN(string ean)
    {
      m_Writer.Write("<@AP EAN>{0}", ean);
    }

    public void OutputReliure(string reliure)
    {
      m_Writer.Write(reliure);
    }

    public void OutputPrix(string prix)
    {
      m_Writer.Write("<@AP Prix>{0}", prix);
    }
    
    public void OutputEndRecord(EnregistrementISBDData enregistrement)
    {
      // Ends the single line that all of this record's field writes shared.
      m_Writer.WriteLine();
    }
  }
}
