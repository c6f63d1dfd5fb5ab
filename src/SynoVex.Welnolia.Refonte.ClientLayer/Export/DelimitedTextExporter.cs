/*
 * Writes rows as separator-joined text, with an optional header of column names. ExportList writes
 * the header, then runs the base loop, which calls ExportItem per record; ExportItem writes each
 * cell through ExportField and ends the line. Values are turned into strings and wrapped in the
 * delimiter only when needed, and subclasses write the string itself through ExportString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Export
{
	public abstract class DelimitedTextExporter : TextExporter
	{
		protected readonly string m_FieldSeparator;
		protected readonly string m_FieldDelimiter;
		protected readonly bool m_GenerateHeader;

		protected DelimitedTextExporter(Stream stream, Encoding encoding, IEnumerable<ExportColumn> columns, string fieldSeparator, string fieldDelimiter, bool generateHeader)
			: base(stream, encoding, columns)
		{
			m_FieldDelimiter = fieldDelimiter;
			m_FieldSeparator = fieldSeparator;
			m_GenerateHeader = generateHeader;
		}

		/// <summary>
		/// Column names pass through ExportField as strings, so they get the same separators and
		/// wrapping as data.
		/// </summary>
		void GenerateHeader()
		{
			int columnNumber = 0;

			foreach (var exportColumn in m_Columns)
			{
				ExportField(columnNumber++, typeof(string), exportColumn.Name);
			}

			m_Writer.WriteLine();
		}

        public override bool ExportList(System.Collections.IEnumerable list, Func<int, bool> progress)
		{
			if (m_GenerateHeader)
			{
				GenerateHeader();
			}

			return base.ExportList(list, progress);
		}

        public override void ExportItem(int recordNumber, object item)
		{
			base.ExportItem(recordNumber, item);

			m_Writer.WriteLine();
		}

		/// <summary>
		/// With separator ";" and delimiter a double quote, A;B is written inside quotes while AB
		/// is written bare; a null string is never wrapped.
		/// </summary>
		void ExportStringWithDelimiter(string s)
		{
			// Sur les bases arbres, le séparateur choisi peut également être un caractère contenu dans le nom certains laboratoires.
			// On écrit donc le texte entre guillemets dans ce cas.
			bool hasDelimiter = m_FieldDelimiter != null && s != null && (s.IndexOf(m_FieldDelimiter) >= 0
																		  || m_FieldSeparator != null && s.IndexOf(m_FieldSeparator) >= 0);
			if (hasDelimiter)
				m_Writer.Write(m_FieldDelimiter);

			ExportString(s);

			if (hasDelimiter)
				m_Writer.Write(m_FieldDelimiter);
		}

		protected override void ExportField(int columnNumber, Type type, object value)
		{
			// The separator goes before every field but the first, even when the value is null, so
			// a null cell stays an empty column.
			if (columnNumber > 0 && m_FieldSeparator != null)
				m_Writer.Write(m_FieldSeparator);

			// On ne traite que les types simples alias scalaire
			if (type == typeof(string))
			{
				ExportStringWithDelimiter((string)value);
				return;
			}

			if (value != null)
			{
				// This test must come before IConvertible, since bool implements IConvertible and
				// would otherwise be written as True or False.
				if (value is bool)
				{
					ExportStringWithDelimiter((bool)value ? "Oui" : "Non");
					return;
				}

				// Numbers use the French culture here, so 3.5 is written as 3,5.
				if (value is IConvertible)
				{
					ExportStringWithDelimiter(((IConvertible)value).ToString(Refonte.Shared.FrenchCulture.CultureInfo));
					return;
				}

				if (value is IFormattable)
				{
					ExportStringWithDelimiter(((IFormattable)value).ToString(null, Refonte.Shared.FrenchCulture.CultureInfo));
					return;
				}

				ExportStringWithDelimiter(value.ToString());
			}
		}

		protected abstract void ExportString(string s);
	}
}
