/*
 * Writes an export file of tagged text lines, one line per heading or record field. Run opens the
 * target file, writes a fixed first line, then wraps a writer in this class and hands it to
 * DossierLHExportFormatter, which walks the groupings and calls back into the Output methods
 * below. Each Output method formats its arguments onto a single line of the shared TextWriter.
 * Class headings are skipped when their label is blank. The record start and end hooks write
 * nothing, so records follow one another with no separator line.
 */
using System.Collections.Generic;
using System.IO;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class DossierLHExport : IDossierLHExport
    {
        /// <summary>
        /// The writer is supplied from outside and this class never disposes it; in Run the
        /// enclosing using block closes it.
        /// </summary>
        private readonly TextWriter m_Writer;

        public DossierLHExport(TextWriter writer)
        {
            m_Writer = writer;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, and FileShare.None keeps others from
        /// opening it until the export ends. The using blocks dispose the text writer before the
        /// file stream, so buffered text reaches the file before the stream closes.
        /// </summary>
        public static void Run(string fileName, ExportMode exportMode, IEnumerable<GroupingBase> grouping)
        {
            using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            using (TextWriter writer = LHExportUtils.GetTextWriter(fs, exportMode.ExportEncoding))
            {
                // This line is written before any grouping is visited, so it is always the first
                // line of the file, even when grouping is empty.
                writer.WriteLine("<v7.31><e8>@txt courant:");
                GroupingBaseVisitor dossierLhExportFormatter = new DossierLHExportFormatter(new DossierLHExport(writer), exportMode);
                dossierLhExportFormatter.Visit(grouping);
            }
        }

        private void OutputClassHeader(int classNumber, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            m_Writer.WriteLine(@"@BB Class. {0}:{1}", classNumber, value);
        }

        #region IDossierLHExport implementation 

        /// <summary>
        /// All the class heading methods share one line format; only the number, which is the
        /// nesting depth from the formatter, tells the levels apart.
        /// </summary>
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

        public void OutputClassDisponibilite(int classNumber, string value)
        {
            OutputClassHeader(classNumber, value);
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
        /// The collection description lines use the same TEXTE tag as the summary. None of them
        /// checks for a blank value, so an empty string still writes a tag-only line.
        /// </summary>
        public void OutputCollectionCreation(string creation)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", creation);
        }

        public void OutputCollectionCollation(string collation)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", collation);
        }

        public void OutputCollectionPublic(string publicVisé)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", publicVisé);
        }

        public void OutputCollectionISSN(string issn)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", issn);
        }

        public void OutputCollectionPresentation(string presentation)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", presentation);
        }

        /// <summary>
        /// Intentionally empty: this format has no record opening line, and the generator is not
        /// used here.
        /// </summary>
        public void OutputStartRecord(ISBDGenerator generator)
        {}

        public void OutputOuvrage(string ouvrage)
        {
            m_Writer.WriteLine(@"@BB Ouvrage:{0}", ouvrage);
        }

        public void OutputAuteurs(string auteurs)
        {
            // The author text is followed by a fixed trailing tag on the same line.
            m_Writer.WriteLine(@"@BB Auteur:{0}<><@$p>", auteurs);
        }

        public void OutputResume(string resume)
        {
            m_Writer.WriteLine(@"@BB TEXTE:{0}", resume);
        }

        public void OutputEditeurCollections(string marques, string editeurCollections)
        {
            // The marques text sits between two fixed tags ahead of the rest. With empty marques,
            // which is what the formatter passes when the Marque filter is set, both tags are
            // still written.
            m_Writer.WriteLine(@"@BB Editeur-Collection:<a$$>{0}<@$p>{1}", marques, editeurCollections);
        }

        public void OutputPrixParution(string prixParution)
        {
            m_Writer.WriteLine(@"@BB Prix-Parution:{0}", prixParution);
        }

        public void OutputIdWelnolia(string idWelnolia)
        {
            m_Writer.WriteLine(@"@BB IDWELNOLIA:{0}", idWelnolia);
        }

        public void OutputEndRecord(ISBDGenerator generator)
        {}
        #endregion IDossierLHExport Implementation
    }



}
