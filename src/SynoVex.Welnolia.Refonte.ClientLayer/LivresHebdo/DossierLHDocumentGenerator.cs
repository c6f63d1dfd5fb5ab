/*
 * Builds a FlowDocument as XML in a memory stream from a tree of groupings for a Livres Hebdo
 * dossier export. Run declares the named paragraph styles, then hands a new generator to
 * DossierLHExportFormatter. The formatter walks the groupings and calls back the IDossierLHExport
 * methods here to write class headers, collection details and records. All those methods write
 * through one shared builder, so each element they open must be closed before the next paragraph
 * starts. A record's paragraph is opened by OutputStartRecord and closed only by OutputEndRecord,
 * with the inline fields written in between.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    /// <summary>
    /// Instances are created only by Run, each bound to that call's writer.
    /// </summary>
    public class DossierLHDocumentGenerator : IDossierLHExport
    {
        public static Stream Run(IEnumerable<GroupingBase> grouping, ExportMode exportMode)
        {
            // The caller owns the returned stream; it is handed back after the builder's using
            // block ends, so generation has finished by then.
            var stream = new MemoryStream();

            using (var writer = new FlowDocumentXmlBuilder(stream))
            {
                // The lambda runs inside the document start and declares the style names that
                // OutputClassHeader refers to; a renamed style must be renamed in both places.
                ISBDGenerator.GenerateBeginDocument(writer, true, w =>
                {
                    w.WriteCommonStyles();

                    // OtherStyle
                    w.WriteStyleElement("OtherStyle");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "White");
                    w.WriteSetter("TextElement.Background", "Black");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();

                    // StyleClass1
                    w.WriteStyleElement("StyleClass1");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.FontWeight", "Bold");
                    w.WriteSetter("TextElement.Foreground", "White");
                    w.WriteSetter("TextElement.Background", "LightGray");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();

                    // StyleClass2
                    w.WriteStyleElement("StyleClass2");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.FontWeight", "Bold");
                    w.WriteSetter("TextElement.Foreground", "Black");
                    w.WriteSetter("TextElement.Background", "White");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    // Thickness order is left, top, right, bottom, so this draws a 10-unit red bar
                    // above the paragraph.
                    w.WriteSetter("Paragraph.BorderThickness", "0 10 0 0");
                    w.WriteSetter("Paragraph.BorderBrush", "Red");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();

                    // StyleClass3
                    w.WriteStyleElement("StyleClass3");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "Red");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();

                    // StyleClass4
                    w.WriteStyleElement("StyleClass4");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "Black");
                    w.WriteSetter("TextElement.Background", "White");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();

                    // StyleClass5
                    w.WriteStyleElement("StyleClass5");
                    w.WriteSetter("TextElement.FontFamily", "Arial");
                    w.WriteSetter("TextElement.FontSize", "11");
                    w.WriteSetter("TextElement.Foreground", "Black");
                    w.WriteSetter("TextElement.Background", "LightGray");
                    w.WriteSetter("Paragraph.TextAlignment", "Center");
                    w.WriteSetter("Block.Margin", "0");
                    w.WriteEndElement();
                });

                var formatter = new DossierLHExportFormatter(new DossierLHDocumentGenerator(writer), exportMode);
                // Visiting must sit between the document start and end so every paragraph lands
                // inside the document.
                formatter.Visit(grouping);

                ISBDGenerator.GenerateEndDocument(writer);
            }
            return stream;
        }

        /// <summary>
        /// Shared by every Output method; the using block in Run disposes it.
        /// </summary>
        private readonly FlowDocumentXmlBuilder m_Writer;

        private DossierLHDocumentGenerator(FlowDocumentXmlBuilder writer)
        {
            m_Writer = writer;
        }

        /// <summary>
        /// Writes one styled paragraph for a grouping header. A null, empty or whitespace value
        /// writes nothing, not even an empty paragraph.
        /// </summary>
        private void OutputClassHeader(int classNumber, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            m_Writer.WriteStartElement(FlowElement.Paragraph);

            string styleClass;
            // Numbers 1 to 4 select the StyleClass of the same number, and numbers outside 1 to 5
            // fall back to OtherStyle.
            switch (classNumber)
            {
                case 1:
                    styleClass = "StyleClass1";
                    break;

                case 2:
                    styleClass = "StyleClass2";
                    break;

                case 3:
                    styleClass = "StyleClass3";
                    break;

                case 4:
                    styleClass = "StyleClass4";
                    break;

                case 5:
                    styleClass = "StyleClass1";
                    break;

                default:
                    styleClass = "OtherStyle";
                    break;
            }

            // The attribute carries XAML markup: class 2 gives {StaticResource StyleClass2},
            // resolved against the styles declared in Run.
            m_Writer.WriteStyleAttribute("{StaticResource " + styleClass + "}");
            m_Writer.WriteString(value);

            m_Writer.WriteEndElement();
        }

        public void OutputClassAuteur(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassDateParution(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassDewey(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassDeweyLH(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        /// <summary>
        /// The spacer paragraph is written even for a blank value, and the header gets a colon
        /// suffix, so Disponible becomes Disponible :. A null or empty value still prints a
        /// paragraph holding only a space and colon, because that text is not whitespace.
        /// </summary>
        public void OutputClassDisponibilite(int classNumber, string value)
        {
            // Ajout d'un saut de ligne avant la valeur du paragraphe de classement "Disponibilité". 
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteLineBreak();
            m_Writer.WriteEndElement();
            OutputClassHeader(classNumber, string.Format("{0} :", value));
        }

        public void OutputClassGenre(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassMarque(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassPublic(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassTheme(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassTitre(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        public void OutputClassCollection(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
        }

        /// <summary>
        /// Splits the text at the first occurrence of dir. followed by a space: what follows
        /// becomes the director line, and what precedes is the creation text. For Créee en X dir.
        /// Y, the output is bold Création : then X with its trailing space, a line break, then bold
        /// Directeur : and Y.
        /// </summary>
        public void OutputCollectionCreation(string creation)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);

            string directeur;
            int i = creation.IndexOf("dir. ");
            if (i >= 0)
            {
                directeur = creation.Substring(i + "dir. ".Length);
                creation = creation.Substring(0, i);
            }
            else
                directeur = null;
            // Text without the Créee en prefix is written unchanged, with no bold label.
            if (creation.StartsWith("Créee en "))
            {
                m_Writer.WriteString(FlowElement.Bold, "Création : ");
                m_Writer.WriteString(creation.Substring("Créee en ".Length));
            }
            else
            {
                m_Writer.WriteString(creation);
            }
            // A text ending in dir. leaves an empty director, so no director line is written.
            if (!string.IsNullOrEmpty(directeur))
            {
                m_Writer.WriteLineBreak();
                m_Writer.WriteString(FlowElement.Bold, "Directeur : ");
                m_Writer.WriteString(directeur);
            }

            m_Writer.WriteEndElement();
        }

        public void OutputCollectionCollation(string collation)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteString(FlowElement.Bold, "Format :");
            m_Writer.WriteString(" {0}", collation);

            m_Writer.WriteEndElement();
        }

        public void OutputCollectionPublic(string publicVisé)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);

            // Only the first colon splits: Public : adultes gives bold Public : followed by plain
            // adultes. Text without a colon is written plain.
            int delimiterIndex = publicVisé.IndexOf(':');
            if (delimiterIndex >= 0)
            {
                m_Writer.WriteString(FlowElement.Bold, publicVisé.Substring(0, delimiterIndex + 1));
                m_Writer.WriteString(publicVisé.Substring(delimiterIndex + 1));
            }
            else
            {
                m_Writer.WriteString(publicVisé);
            }

            m_Writer.WriteEndElement();
        }

        public void OutputCollectionISSN(string issn)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            m_Writer.WriteString(issn);

            m_Writer.WriteEndElement();
        }

        public void OutputCollectionPresentation(string presentation)
        {
            m_Writer.WriteStartElement(FlowElement.Paragraph);
            // The leading break leaves a blank line between the paragraph start and the bold
            // heading.
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(FlowElement.Bold, "Présentation et objectifs:");
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(presentation);

            m_Writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the management-data block through the ISBD generator, then opens the record
        /// paragraph that the following Output calls fill and OutputEndRecord closes.
        /// </summary>
        public void OutputStartRecord(ISBDGenerator generator)
        {
            generator.GenerateRelectureDonneesDeGestion(m_Writer, true);

            m_Writer.WriteStartElement(FlowElement.Paragraph);
        }

        public void OutputOuvrage(string ouvrage)
        {
            // First field of the record, written without a leading break, unlike the fields after
            // it.
            m_Writer.WriteString(FlowElement.Bold, ouvrage);
        }

        public void OutputAuteurs(string auteurs)
        {
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(auteurs);
        }

        public void OutputResume(string resume)
        {
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(resume);
        }

        public void OutputEditeurCollections(string marques, string editeurCollections)
        {
            // Marques and editeurCollections are written back to back in one italic span, with no
            // separator added here.
            m_Writer.WriteLineBreak();
            m_Writer.WriteStartElement(FlowElement.Italic);
            m_Writer.WriteString(marques);
            m_Writer.WriteString(editeurCollections);
            m_Writer.WriteEndElement();
        }

        public void OutputPrixParution(string prixParution)
        {
            m_Writer.WriteLineBreak();
            m_Writer.WriteString(FlowElement.Bold, prixParution);
        }

        /// <summary>
        /// Writes nothing, so the identifier never reaches this document.
        /// </summary>
        public void OutputIdWelnolia(string idWelnolia)
        { }

        /// <summary>
        /// Closes the paragraph opened by OutputStartRecord after a final line break.
        /// </summary>
        public void OutputEndRecord(ISBDGenerator generator)
        {
            m_Writer.WriteLineBreak();
            m_Writer.WriteEndElement();
        }
    }
}
