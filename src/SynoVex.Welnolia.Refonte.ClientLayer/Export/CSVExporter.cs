using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Export
{
	/// <summary>
	/// CSV as French spreadsheets read it: ';' between fields, '"' around a value holding ';' or '"', inner '"' doubled.
	/// </summary>
	public class CSVExporter : DelimitedTextExporter
	{
		public CSVExporter(Stream stream, Encoding encoding, IEnumerable<ExportColumn> columns, bool generateHeader)
			: base(stream, encoding, columns, ";", "\"", generateHeader)
		{ }

		protected override void ExportString(string s)
		{
			if (s != null)
				m_Writer.Write(s.Replace(m_FieldDelimiter, m_FieldDelimiter + m_FieldDelimiter));
		}
	}
}
