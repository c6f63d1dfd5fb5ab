/*
 * Produces a flow document as XML in a memory stream. Run first writes the document start with its
 * styles. It then lets LDSLDMExportFormatter walk the groupings and call back the ILDSLDMExport
 * methods on one generator, and finally appends the title index, the author index and, when given,
 * the list of new marques. For each record, OutputStartRecord opens a paragraph and resets the
 * buffers. The Output methods either write text directly or buffer the abstract, audience, prices
 * and ISBN, which OutputEndRecord writes in one of two orders before closing the paragraph.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class LDSLDMDocumentGenerator : ILDSLDMExport
    {
        private readonly FlowDocumentXmlBuilder m_Writer;
        private readonly bool m_LDMOrder;
        /// <summary>
        /// Per-record buffers filled between OutputStartRecord and OutputEndRecord: abstract parts
        /// with their italic flag, and audience entries as prefix and value pairs.
        /// </summary>
        private readonly List<Tuple<string, bool>> m_Abstract;
        private readonly List<Tuple<string, string>> m_Public;
        /// <summary>
        /// Last price, launch price and ISBN given for the current record; null means that line is
        /// left out.
        /// </summary>
        private string m_Prix;
        private string m_PrixDeLancement;
        private string m_Isbn;
        /// <summary>
        /// Set once any author text is written, so the title starts on a new line instead of after
        /// a space.
        /// </summary>
        private bool m_AuteursWritten;

        private LDSLDMDocumentGenerator(FlowDocumentXmlBuilder writer, bool ldmOrder)
        {
            m_Writer = writer;
            m_LDMOrder = ldmOrder;
            m_Abstract = new List<Tuple<string, bool>>();
            m_Public = new List<Tuple<string, string>>();
        }

        /// <summary>
        /// The grouping sequence is walked twice, by the formatter and by IndexBuilder, so it must
        /// support repeated enumeration. Authors are always indexed, but titles only when
        /// indexTitres is true; otherwise the title index is empty and writes nothing.
        /// </summary>
        public static Stream Run(IEnumerable<GroupingBase> grouping, IList<string> newMarques, bool indexTitres, bool ldmOrder)
        {
            MemoryStream zipOutputStream = new MemoryStream();
            using (FlowDocumentXmlBuilder writer = new FlowDocumentXmlBuilder(zipOutputStream))
            {
                // Styles defined here are referenced by name later. DeweyLHStyle1 and
                // DeweyLHStyle2 serve both Dewey headings and index letter rows, and
                // IndexDesAuteurs serves both index headings. IndexDesMarques is defined under the
                // same condition as the block that later uses it.
                ISBDGenerator.GenerateBeginDocument(writer, true, w => {
                    w.WriteCommonStyles();
                    w.WriteStyleElement("DeweyLHStyle1");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "White");
                    w.WriteSetter("TextElement.Background", "Black");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();
                    w.WriteStyleElement("DeweyLHStyle2");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "Black");
                    w.WriteSetter("TextElement.Background", "LightGray");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();
                    w.WriteStyleElement("IndexDesAuteurs");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "15");
                    w.WriteSetter("TextElement.Foreground", "White");
                    w.WriteSetter("TextElement.Background", "Black");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();
                    if (newMarques != null && newMarques.Count > 0)
                    {
                        w.WriteStyleElement("IndexDesMarques");
                        w.WriteSetter("TextElement.FontFamily", "Arial");
                        w.WriteSetter("TextElement.FontSize", "15");
                        w.WriteSetter("TextElement.Foreground", "White");
                        w.WriteSetter("TextElement.Background", "Black");
                        w.WriteSetter("Block.Margin", "0");
                        w.WriteEndElement();
                    }
                });
                LDSLDMExportFormatter formatter = new LDSLDMExportFormatter(new LDSLDMDocumentGenerator(writer, ldmOrder));
                formatter.Visit(grouping);
                var indexBuilder = IndexBuilder.Run(grouping, true, indexTitres);
                GenerateTitles(writer, indexBuilder);
                GenerateAuteurIndex(writer, indexBuilder);
                if(newMarques != null && newMarques.Count > 0)
                {
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource IndexDesMarques}");
                    writer.WriteString("Adresses à noter");
                    writer.WriteLineBreak();
                    writer.WriteString("Editeurs nouvellement recensés");
                    writer.WriteEndElement();
                    writer.WriteStartElement(FlowElement.Paragraph);
                    foreach (string s in newMarques)
                    {
                        // Each entry is split at its first colon: the part before it is bold, and
                        // the colon with the rest stays plain. For example, "A:b" gives a bold "A"
                        // then ":b". Entries without a colon are written plain, and each entry
                        // ends with a line break.
                        int nextColon = s.IndexOf(':');
                        if(nextColon < 0)
                        {
                            writer.WriteString(s);
                        }
                        else
                        {
                            writer.WriteString(FlowElement.Bold, s.Substring(0, nextColon));
                            writer.WriteString(s.Substring(nextColon));
                        }

                        writer.WriteLineBreak();
                    }
                    writer.WriteEndElement();
                }
                ISBDGenerator.GenerateEndDocument(writer);
            }
            return zipOutputStream;
        }
        // Remove duplicates from a sorted List
        public static List<int> RemoveDuplicats(List<int> list)
        {
            // Keeps the first occurrence of each value in input order and does not rely on the
            // input being sorted. For example, [3, 3, 7, 3] gives [3, 7], and an empty list gives
            // an empty list.
            int i = 0;
            List<int> r = new List<int>();
            while (i < list.Count)
            {
                if (!r.Contains(list[i]))
                    r.Add(list[i]);
                i++;
            }
            return r;
        }
        /// <summary>
        /// Writes the author index: one heading before the first author (none if there are no
        /// authors), then a table for each run of authors sharing an index letter. Each row holds
        /// the authority form and its record numbers. lastletter and tableopened track the open
        /// table, so its row group and table are closed before a new one starts and after the loop.
        /// </summary>
        private static void GenerateAuteurIndex(FlowDocumentXmlBuilder writer, IndexBuilder indexBuilder)
        {
            char? lastletter = null;
            bool tableopened = false;
            bool insertauteurindextitle = true;
            foreach (var g in indexBuilder.GetAuteurs())
            {
                if (insertauteurindextitle)
                {
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource IndexDesAuteurs}");
                    writer.WriteString("INDEX DES AUTEURS");
                    writer.WriteEndElement();
                    insertauteurindextitle = false;
                }

                // New letter ?
                char indexLetter = g.Item1.IndexLetter;
                // On a letter change, the current table's TableRowGroup and Table are closed. A
                // new table then starts with a blank DeweyLHStyle1 row and a DeweyLHStyle2 row
                // showing the letter, both spanning the two columns.
                if (lastletter != indexLetter)
                {
                    lastletter = indexLetter;
                    if (tableopened)
                    {
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteStartElement(FlowElement.Table);
                    writer.WriteStartElement(FlowElement.TableRowGroup);
                    tableopened = true;
                    writer.WriteStartElement(FlowElement.TableRow);
                    writer.WriteStartElement(FlowElement.TableCell);
                    writer.WriteColumnSpan(2);
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource DeweyLHStyle1}");
                    writer.WriteString(" ");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(FlowElement.TableRow);
                    writer.WriteStartElement(FlowElement.TableCell);
                    writer.WriteColumnSpan(2);
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource DeweyLHStyle2}");
                    if (lastletter != null)
                        writer.WriteString((lastletter ?? ' ').ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                // Add a row
                writer.WriteStartElement(FlowElement.TableRow);
                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                // Authors that are not natural persons, including every title-form link, are shown
                // in italics.
                if (!g.Item1.IsPersonnePhysique) writer.WriteStartElement(FlowElement.Italic);
                writer.WriteString(g.Item1.FormeAutorite);
                if (!g.Item1.IsPersonnePhysique) writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteTextAlignment(TextAlignment.Right);
                bool needsSpace = false;

                // The numbers are copied so duplicates can be dropped without touching the
                // builder's list. Without this step, a record that yielded the same authority form
                // twice would be listed twice.
                var linesSet = new List<int>();
                foreach (var lineNum in g.Item2)
                {
                    linesSet.Add(lineNum);
                }

                if (linesSet.Count > 1)
                    linesSet = RemoveDuplicats(linesSet);

                foreach (var lineNum in linesSet)
                {
                    if (needsSpace)
                    {
                        writer.WriteString("  ");
                    }
                    else
                    {
                        needsSpace = true;
                    }
                    // Each number becomes a hyperlink to the record's anchor, written as five
                    // zero-padded digits, e.g. 42 as 00042, with two spaces between numbers.
                    writer.WriteStartElement(FlowElement.Hyperlink);
                    writer.WriteAttributeString(FlowAttribute.NavigateUri, ISBDGenerator.GetIndexAnchorUri(lineNum));
                    writer.WriteString("{0:00000}", lineNum);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // Closes the last letter's row group and table; there is nothing to close when no
            // author was written.
            if (tableopened)
            {
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the title index with the same table-per-letter layout as the author index, using
        /// the IndexDesAuteurs style for its heading and ListTitre as the row text. Unlike the
        /// author index, record numbers are written as stored, repeats included.
        /// </summary>
        private static void GenerateTitles(FlowDocumentXmlBuilder writer, IndexBuilder indexBuilder)
        {
            char? lastletter = null;
            bool tableopened = false;
            bool insertauteurindextitle = true;
            foreach (var g in indexBuilder.GetTitres())
            {
                if (insertauteurindextitle)
                {
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource IndexDesAuteurs}");
                    writer.WriteString("INDEX DES TITRES");
                    writer.WriteEndElement();
                    insertauteurindextitle = false;
                }

                // New letter ?
                char indexLetter = g.Item1.IndexLetter;
                if (lastletter != indexLetter)
                {
                    lastletter = indexLetter;
                    if (tableopened)
                    {
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteStartElement(FlowElement.Table);
                    writer.WriteStartElement(FlowElement.TableRowGroup);
                    tableopened = true;
                    writer.WriteStartElement(FlowElement.TableRow);
                    writer.WriteStartElement(FlowElement.TableCell);
                    writer.WriteColumnSpan(2);
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource DeweyLHStyle1}");
                    writer.WriteString(" ");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(FlowElement.TableRow);
                    writer.WriteStartElement(FlowElement.TableCell);
                    writer.WriteColumnSpan(2);
                    writer.WriteStartElement(FlowElement.Paragraph);
                    writer.WriteStyleAttribute("{StaticResource DeweyLHStyle2}");
                    writer.WriteString((lastletter ?? ' ').ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                // Add a row
                writer.WriteStartElement(FlowElement.TableRow);
                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteString(g.Item1.ListTitre);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteTextAlignment(TextAlignment.Right);
                bool needsSpace = false;
                foreach (var lineNum in g.Item2)
                {
                    if (needsSpace)
                    {
                        writer.WriteString("  ");
                    }
                    else
                    {
                        needsSpace = true;
                    }
                    writer.WriteStartElement(FlowElement.Hyperlink);
                    writer.WriteAttributeString(FlowAttribute.NavigateUri, ISBDGenerator.GetIndexAnchorUri(lineNum));
                    writer.WriteString("{0:00000}", lineNum);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            if (tableopened)
            {
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes a Dewey heading between records as two stand-alone paragraphs, code then label,
        /// so EndOutputDewey has nothing to close.
        /// </summary>
        public void StartOutputDewey(string code, string libelle)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteStyleAttribute("{StaticResource DeweyLHStyle1}");
            m_Writer.WriteString(code);
            m_Writer.WriteEndElement();
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteStyleAttribute("{StaticResource DeweyLHStyle2}");
            m_Writer.WriteString(libelle);
            m_Writer.WriteEndElement();
        }

        public void EndOutputDewey()
        {
        }

        /// <summary>
        /// Calls the generator's GenerateRelectureDonneesDeGestion with false before opening the
        /// record paragraph, which stays open until OutputEndRecord. It also clears every
        /// per-record buffer so nothing carries over from the previous record.
        /// </summary>
        public void OutputStartRecord(ISBDGenerator generator, string index)
        {
            generator.GenerateRelectureDonneesDeGestion(m_Writer, false);
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteString(index);
            m_AuteursWritten = false;
            m_Abstract.Clear();
            m_Public.Clear();
            m_Isbn = m_PrixDeLancement = m_Prix = null;
        }

        /// <summary>
        /// Authors are appended to the open paragraph after a space; both author kinds set the same
        /// flag.
        /// </summary>
        public void OutputPhysAuthors(string auteurs)
        {
            m_Writer.WriteString(" "); m_Writer.WriteString(auteurs);
            m_AuteursWritten = true;
        }

        public void OutputMoralAuthors(string auteurs)
        {
            m_Writer.WriteString(" "); m_Writer.WriteString(auteurs);
            m_AuteursWritten = true;
        }

        /// <summary>
        /// The title goes on a new line under the authors, or follows the index after a space when
        /// no author was written.
        /// </summary>
        public void OutputStartTitle()
        {
            if (m_AuteursWritten)
                m_Writer.WriteLineBreak();
            else
                m_Writer.WriteString(" ");
        }

        public void OutputTitleMain(string titleMain)
        {
            m_Writer.WriteString(FlowElement.Bold, titleMain);
        }

        public void OutputStartTitleInfo()
        {
        }

        public void OutputTitleInfo(string titleInfo)
        {
            if (string.IsNullOrEmpty(titleInfo)) return;
            m_Writer.WriteString(" ");
            m_Writer.WriteString(titleInfo);
        }

        public void OutputMentionsEdition(string mentions)
        {
            m_Writer.WriteString(mentions);
        }

        public void OutputMarque(string marque)
        {
            m_Writer.WriteString(marque);
        }

        /// <summary>
        /// Calls must come in pairs: true opens an Italic element, and false closes whatever
        /// element is open. A false without a prior true would therefore close the record
        /// paragraph.
        /// </summary>
        public void SwitchMarqueItalic(bool italics)
        {
            if (italics)
            {
                m_Writer.WriteStartElement(FlowElement.Italic);
            }
            else
            {
                m_Writer.WriteEndElement();
            }
        }

        public void OutputCollation(string collation)
        {
            m_Writer.WriteString(collation);
        }

        public void OutputElementsContenusAndZone6(string zone6)
        {
            m_Writer.WriteString(zone6);
        }

        public void OutputEndTitleInfo()
        {
        }

        public void OutputEndTitle()
        {
        }

        /// <summary>
        /// The publisher always starts a new line inside the record paragraph.
        /// </summary>
        public void OutputPublisher(string publisher)
        {
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(publisher);
        }

        public void OutputStartAbstract()
        {
        }

        /// <summary>
        /// Abstract parts and audience entries are only buffered here; OutputAbstract writes them
        /// at the end of the record.
        /// </summary>
        public void OutputAbstractPart(string @abstract, bool italics)
        {
            m_Abstract.Add(Tuple.Create(@abstract, italics));
        }

        public void OutputPublic(string prefix, string @public)
        {
            m_Public.Add(Tuple.Create(prefix, @public));
        }

        public void OutputEndAbstract()
        {
        }

        /// <summary>
        /// A later call replaces the stored value, and nothing is written until OutputEndRecord.
        /// </summary>
        public void OutputPrix(string prix)
        {
            m_Prix = prix;
        }

        public void OutputPrixDeLancement(string prixDeLancement)
        {
            m_PrixDeLancement = prixDeLancement;
        }

        public void OutputISBN(string isbn)
        {
            m_Isbn = isbn;
        }
        /// <summary>
        /// Writes one line break, then all abstract parts in call order (italic where flagged),
        /// then each audience entry as a plain prefix followed by an italic value. It writes
        /// nothing if both buffers are empty.
        /// </summary>
        void OutputAbstract()
        {
            if (m_Abstract.Count > 0 || m_Public.Count > 0)
            {
                m_Writer.WriteLineBreak();
                foreach (var a in m_Abstract)
                {
                    if (a.Item2)
                        m_Writer.WriteString(FlowElement.Italic, a.Item1);
                    else
                        m_Writer.WriteString(a.Item1);
                }
                foreach (var p in m_Public)
                {
                    m_Writer.WriteString(p.Item1);
                    m_Writer.WriteString(FlowElement.Italic, p.Item2);
                }
            }
        }
        /// <summary>
        /// The price and the launch price each get their own bold line when set.
        /// </summary>
        void OutputPrix()
        {
            if (m_Prix != null)
            {
                m_Writer.WriteLineBreak();
                m_Writer.WriteString(FlowElement.Bold, m_Prix);
            }

            if (m_PrixDeLancement != null)
            {
                m_Writer.WriteLineBreak();
                m_Writer.WriteString(FlowElement.Bold, m_PrixDeLancement);
            }
        }
        /// <summary>
        /// The ISBN gets its own plain line when set.
        /// </summary>
        void OutputISBN()
        {
            if (m_Isbn != null)
            {
                m_Writer.WriteLineBreak();
                m_Writer.WriteString(m_Isbn);
            }
        }

        /// <summary>
        /// With m_LDMOrder the record ends with ISBN, prices, then abstract; otherwise with
        /// abstract, prices, then ISBN. The final WriteEndElement closes the paragraph opened by
        /// OutputStartRecord.
        /// </summary>
        public void OutputEndRecord(ISBDGenerator generator)
        {
            if (m_LDMOrder)
            {
                OutputISBN();
                OutputPrix();
                OutputAbstract();
            }
            else
            {
                OutputAbstract();
                OutputPrix();
                OutputISBN();
            }
            m_Writer.WriteEndElement();
        }        

    }
}
