/*
 * Writes a Livres Hebdo export as indented XML: a root element carrying the issue date and
 * parution attributes, a corpus filled record by record, optional title and author indexes, and a
 * list of addresses. The static Run overloads own the XmlWriter. The corpus is produced by handing
 * LDSLDMExportFormatter an LDSLDMExport instance that wraps that writer; the formatter calls the
 * instance's Output methods as it walks the grouping. Those calls must come in matched start/end
 * pairs, because each end call simply closes whatever element is currently open. Price and ISBN
 * are held in fields between OutputStartRecord and OutputEndRecord and written last inside the
 * record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using System.Xml;
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.Factories;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class LDSLDMExport : ILDSLDMExport
	{
		#region Export to file

		/// <summary>
		/// Creates or truncates the file with exclusive access and wraps it in a text writer using
		/// the export mode's encoding. It then hands off to the stream overload; the using blocks
		/// dispose the writer and the file stream on return.
		/// </summary>
		public static void Run(string fileName, string exportType, DateTime sortie, string monthParution, string numParution, int numeroLH, ExportMode exportMode, IEnumerable<GroupingBase> grouping, IList<string> newMarques)
		{
			using (var fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				using (var streamWriter = LHExportUtils.GetTextWriter(fileStream, exportMode.ExportEncoding))
				{
					Run(exportType, sortie, monthParution, numParution, numeroLH, exportMode, grouping, newMarques, streamWriter);
				}
			}
		}

		#endregion

		#region Export to Stream

		public static void Run(string exportType, DateTime sortie, string monthParution, string numParution, int numeroLH, ExportMode exportMode, IEnumerable<GroupingBase> grouping, IList<string> newMarques, TextWriter stream)
		{
			var output = stream;
			// Indentation uses tabs and bare line feeds, whatever the platform's newline is.
			var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t", NewLineChars = "\n" };

			using (var writer = XmlWriter.Create(output, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("root");
				// The date is written with the day without a leading zero, the French month name
				// and a four-digit year.
				writer.WriteAttributeString("date", sortie.ToString("d MMMM yyyy", FrenchCulture.CultureInfo));
				writer.WriteAttributeString("month-parution", monthParution);
				writer.WriteAttributeString("num-parution", numParution);
				writer.WriteAttributeString("parution", numeroLH.ToString());
				writer.WriteAttributeString("type", exportType);
				writer.WriteStartElement("corpus");

				// The formatter visits the groupings and calls back into this wrapper, so every
				// element it writes lands inside corpus.
				var formatter = new LDSLDMExportFormatter(new LDSLDMExport(writer));

				formatter.Visit(grouping);

				// Index data comes from the same groupings, built after the corpus is written. The
				// same two flags go to the builder and decide below which indexes are emitted.
				var indexBuilder = IndexBuilder.Run(grouping, exportMode.HasAuteurIndex, exportMode.HasTitleIndex);

				// corpus must be closed before the indexes, because they are its siblings under
				// root.
				writer.WriteEndElement(); //corpus;
				if (exportMode.HasTitleIndex)
				{
					ExportTitles(writer, indexBuilder);
				}
				if (exportMode.HasAuteurIndex)
				{
					ExportAuteurs(writer, indexBuilder);
				}

				// The adresses element is always written; it stays empty when newMarques is null
				// or has no items.
				writer.WriteStartElement("adresses");
				if (newMarques != null && newMarques.Count > 0)
				{
					foreach (var item in newMarques)
					{
						writer.SafeWriteElementString("adress", item);
					}
				}
				writer.WriteEndElement();
				writer.WriteEndElement(); //root
				writer.WriteEndDocument();
			}
		}
		/// <summary>
		/// enleve les repetitions dans une liste d'entier et renvoie la liste
		/// </summary>
		public static List<int> RemoveDuplicats(List<int> list)
		{
			// The first occurrence of each value is kept, in order: [3, 1, 3, 2, 1] gives [3, 1,
			// 2]. Contains is a linear scan, so the cost grows quadratically with list length.
			var i = 0;
			var ret = new List<int>();
			for (; i < list.Count; i++)
			{
				if (!ret.Contains(list[i]))
				{
					ret.Add(list[i]);
				}
			}
			return ret;
		}

		/// <summary>
		/// Writes one codeDeweyRef element whose text is the indices as five-digit zero-padded
		/// numbers separated by single spaces, with duplicates removed. For example, [12, 340, 12]
		/// becomes "00012 00340".
		/// </summary>
		private static void ExportIndices(XmlWriter writer, IList<int> indices)
		{
			writer.WriteStartElement("codeDeweyRef");
			// Becomes true once the first number is written, so a separator goes only between
			// numbers and never before the first.
			var first = false;
			var indexList = new List<int>();
			foreach (int i in indices)
			{
				indexList.Add(i);
			}

			if (indexList.Count > 1) //on ecreme la liste s'il y a plusieurs dewey pour le livre
			{
				indexList = RemoveDuplicats(indexList);
			}

			foreach (var i in indexList)
			{
				if (!first)
				{
					first = true;
				}
				else
				{
					writer.WriteString(" ");
				}
				writer.WriteString(string.Format("{0:00000}", i));
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Entries are grouped by consecutive runs of IndexLetter: a new letter element opens
		/// whenever an entry's letter differs from the previous entry's. A letter that shows up in
		/// two separate runs therefore gets two letter elements.
		/// </summary>
		private static void ExportAuteurs(XmlWriter writer, IndexBuilder indexBuilder)
		{
			writer.WriteStartElement("index");
			writer.WriteAttributeString("type", "author");
			// Holds the letter of the currently open letter element. Null means none is open yet,
			// so the first entry opens one without closing anything.
			char? letquinejamaisexister = null;
			// Le tuple1 correspond à IndexBuilder.AuteurInfo et le tuple2 correspond à la liste des index Dewey
			foreach (Tuple<IndexBuilder.AuteurInfo, IList<int>> auteur in indexBuilder.GetAuteurs())
			{
				var c = auteur.Item1.IndexLetter;

				if (letquinejamaisexister != c)
				{
					if (letquinejamaisexister != null)
					{
						writer.WriteEndElement(); // letter
					}
					writer.WriteStartElement("letter");
					writer.WriteElementString("lettervalue", c.ToString());
					letquinejamaisexister = c;
				}

				writer.WriteStartElement("entry");

				// Physical persons and corporate authors get different element names, the same
				// tags used in the corpus records.
				if (auteur.Item1.IsPersonnePhysique)
				{
					writer.WriteElementString("physauthors", auteur.Item1.FormeAutorite);
				}
				else
				{
					writer.WriteElementString("moralauthors", auteur.Item1.FormeAutorite);
				}

				ExportIndices(writer, auteur.Item2);
				writer.WriteEndElement(); // entry
			}
			// The last letter is closed only if at least one entry was written; with no entries
			// the index element stays empty.
			if (letquinejamaisexister != null)
			{
				writer.WriteEndElement(); // letter
			}
			writer.WriteEndElement(); // index
		}

		/// <summary>
		/// Uses the same letter-run grouping as ExportAuteurs; each entry holds the ListTitre text
		/// and its Dewey references.
		/// </summary>
		private static void ExportTitles(XmlWriter writer, IndexBuilder indexBuilder)
		{
			writer.WriteStartElement("index");
			writer.WriteAttributeString("type", "title");
			char? letquinejamaisexister = null;
			foreach (var titre in indexBuilder.GetTitres())
			{
				var c = titre.Item1.IndexLetter;

				if (letquinejamaisexister != c)
				{
					if (letquinejamaisexister != null)
					{
						writer.WriteEndElement(); // letter
					}
					writer.WriteStartElement("letter");
					writer.WriteElementString("lettervalue", c.ToString());

					letquinejamaisexister = c;
				}

				writer.WriteStartElement("entry");
				writer.WriteElementString("title", titre.Item1.ListTitre);

				ExportIndices(writer, titre.Item2);
				writer.WriteEndElement(); // entry
			}

			if (letquinejamaisexister != null)
			{
				writer.WriteEndElement(); // letter
			}

			writer.WriteEndElement(); // index
		}

		#endregion

		#region ExportService contracts methods

		/// <summary>
		/// Opens a dewey element and leaves it open, so the formatter's records nest inside it
		/// until EndOutputDewey.
		/// </summary>
		public void StartOutputDewey(string code, string libelle)
		{
			m_Writer.WriteStartElement("dewey");
			m_Writer.WriteElementString("codedewey", code);
			m_Writer.WriteElementString("libdewey", libelle);
		}

		public void EndOutputDewey()
		{
			m_Writer.WriteEndElement();
		}

		/// <summary>
		/// Opens the record element that OutputEndRecord closes. It also clears the buffered price
		/// and ISBN so values from the previous record cannot leak into this one.
		/// </summary>
		public void OutputStartRecord(ISBDGenerator generator, string index)
		{
			m_Writer.WriteStartElement("record");
			if (generator.IsPoche())
			{
				m_Writer.WriteElementString("pocket", "1");
			}
			m_Writer.WriteElementString("num", index);
			m_Prix = m_Isbn = m_PrixDeLancement = null;
		}

		public void OutputPhysAuthors(string auteurs)
		{
			m_Writer.WriteElementString("physauthors", auteurs);
		}

		public void OutputMoralAuthors(string auteurs)
		{
			m_Writer.WriteElementString("moralauthors", auteurs);
		}

		public void OutputStartTitle()
		{
			m_Writer.WriteStartElement("title");
		}

		public void OutputTitleMain(string titleMain)
		{
			m_Writer.WriteElementString("titlemain", titleMain);
		}

		public void OutputStartTitleInfo()
		{
			m_Writer.WriteStartElement("titleinfo");
		}

		/// <summary>
		/// Title info, edition mentions, marques, collation and zone 6 all write raw text into the
		/// one open titleinfo element, concatenated in call order.
		/// </summary>
		public void OutputTitleInfo(string titleInfo)
		{
			this.m_Writer.WriteString(titleInfo);
		}

		public void OutputMentionsEdition(string mentions)
		{
			m_Writer.WriteString(mentions);
		}

		public void OutputMarque(string marque)
		{
			m_Writer.SafeWriteString(marque);
		}

		/// <summary>
		/// Called with true to open an italic element and with false to close it. Calls must
		/// alternate so that the end closes the i element rather than titleinfo.
		/// </summary>
		public void SwitchMarqueItalic(bool italics)
		{
			if (italics)
			{
				m_Writer.WriteStartElement(ItalicsTag);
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
			m_Writer.WriteEndElement();
		}

		public void OutputEndTitle()
		{
			m_Writer.WriteEndElement();
		}

		public void OutputPublisher(string publisher)
		{
			m_Writer.SafeWriteElementString("publisher", publisher);
		}

		public void OutputStartAbstract()
		{
			m_Writer.WriteStartElement("abstract");
		}

		/// <summary>
		/// Each call writes one segment of the abstract; italic segments get their own i element.
		/// </summary>
		public void OutputAbstractPart(string @abstract, bool italics)
		{
			if (italics)
			{
				m_Writer.WriteStartElement(ItalicsTag);
				m_Writer.SafeWriteString(@abstract);
				m_Writer.WriteEndElement();
			}
			else
			{
				m_Writer.SafeWriteString(@abstract);
			}
		}

		/// <summary>
		/// The prefix is written as plain text, then the audience label in italics.
		/// </summary>
		public void OutputPublic(string prefix, string @public)
		{
			m_Writer.WriteString(prefix);
			m_Writer.WriteStartElement(ItalicsTag);
			m_Writer.WriteString(@public);
			m_Writer.WriteEndElement();
		}

		public void OutputEndAbstract()
		{
			m_Writer.WriteEndElement();
		}

		/// <summary>
		/// Only buffered here; OutputEndRecord writes it.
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

		#endregion

		private const string ItalicsTag = "i";
		private readonly XmlWriter m_Writer;
		private string m_Prix;
		private string m_PrixDeLancement;
		private string m_Isbn;

		private LDSLDMExport(XmlWriter writer)
		{
			this.m_Writer = writer;
		}

		/// <summary>
		/// Combines the buffered prices. If only one is non-empty it is used alone; if both are,
		/// they are joined with a space, so "12 €" and "9 €" give "12 € 9 €". The isbn element is
		/// written only if OutputISBN was called for this record, and the final end element closes
		/// the record opened by OutputStartRecord.
		/// </summary>
		public void OutputEndRecord(ISBDGenerator generator)
		{
			string price;
			if (string.IsNullOrEmpty(m_Prix))
			{
				price = m_PrixDeLancement;
			}
			else if (string.IsNullOrEmpty(m_PrixDeLancement))
			{
				price = m_Prix;
			}
			else
			{
				price = m_Prix + " " + m_PrixDeLancement;
			}

			m_Writer.WriteElementString("price", price);
			if (m_Isbn != null)
			{
				m_Writer.WriteElementString("isbn", m_Isbn);
			}
			m_Writer.WriteEndElement();
		}
	}
}
