/*
 * Writes a list as a dBase III file. The constructor turns each column into a field with an ASCII
 * name of ten characters at most, unique in the table, and a byte offset in the record. ExportList
 * writes the header, lets the base class call ExportItem for each item, then ends the file with
 * 0x1A. ExportItem blanks a record buffer and lets ExportField fill each field's slot before
 * writing it. WriteHeader must run before any ExportItem, since it allocates that buffer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Export
{
	/// <summary>
	/// dBase III table (Windows-1252 text): strings as C fields (254 characters at most), numbers as N, booleans as L, dates as D.
	/// NumItems is written in the header; on a seekable stream it is corrected to the count actually written.
	/// </summary>
	public class DBFExporter : Exporter
	{
		private static readonly Encoding s_Encoding = Encoding.GetEncoding(1252);
		private readonly List<Field> m_Fields;
		private byte[] m_Record;
		private int m_Written;

		public int NumItems { get; set; }

		private class Field
		{
			public string Name;
			public char Type;
			public int Length;
			public int Decimals;
			public int Offset;
		}

		public DBFExporter(Stream stream, IEnumerable<ExportColumn> columns)
			: base(stream, columns)
		{
			m_Fields = new List<Field>();
			var names = new HashSet<string>();
			// Offsets start at 1 because byte 0 of each record is the deletion flag, left as a
			// space by ExportItem.
			int offset = 1;
			foreach (var column in columns)
			{
				var field = GetField(column);
				string name = field.Name;
				// A clash is resolved by cutting the name to leave room for a counter. A second
				// TITRE becomes TITRE1, and a second ABCDEFGHIJ becomes ABCDEFGHI1.
				for (int i = 1; !names.Add(name); i++)
					name = field.Name.Substring(0, Math.Min(field.Name.Length, 10 - i.ToString().Length)) + i;
				field.Name = name;
				field.Offset = offset;
				offset += field.Length;
				m_Fields.Add(field);
			}
		}

		private static Field GetField(ExportColumn column)
		{
			// FormD splits accented letters into base letter and mark, and the filter keeps only
			// ASCII letters and digits, so "Année" gives ANNEE. "2e titre" gives 2ETITRE, which
			// becomes F2ETITRE below.
			string name = new string(column.Name.Normalize(NormalizationForm.FormD).Where(c => c < 128 && char.IsLetterOrDigit(c)).ToArray()).ToUpperInvariant();
			if (name.Length == 0 || char.IsDigit(name[0]))
				name = "F" + name;
			var field = new Field { Name = name.Length > 10 ? name.Substring(0, 10) : name };
			Type type = Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType;
			if (type == typeof(bool))
			{
				field.Type = 'L';
				field.Length = 1;
			}
			else if (type == typeof(DateTime))
			{
				field.Type = 'D';
				field.Length = 8;
			}
			else if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(sbyte) || type == typeof(ushort) || type == typeof(uint))
			{
				field.Type = 'N';
				field.Length = 20;
			}
			else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
			{
				field.Type = 'N';
				field.Length = 20;
				// Two decimals are used when the column gives none.
				field.Decimals = column.DecimalCount ?? 2;
			}
			else
			{
				field.Type = 'C';
				// MaxWidth is clamped to 1..254 so the length fits the descriptor's single byte.
				field.Length = Math.Max(1, Math.Min(254, column.MaxWidth ?? 254));
			}
			return field;
		}

		public override bool ExportList(System.Collections.IEnumerable list, Func<int, bool> progress)
		{
			WriteHeader(NumItems);
			bool ok = base.ExportList(list, progress);
			m_Stream.WriteByte(0x1A);
			// The count written up front was NumItems. When fewer or more records went out and the
			// stream can seek, bytes 4 to 7 are overwritten with the real count and the position
			// is moved back to the end.
			if (m_Written != NumItems && m_Stream.CanSeek)
			{
				m_Stream.Seek(4, SeekOrigin.Begin);
				m_Stream.Write(BitConverter.GetBytes(m_Written), 0, 4);
				m_Stream.Seek(0, SeekOrigin.End);
			}
			m_Stream.Flush();
			return ok;
		}

		private void WriteHeader(int count)
		{
			// 32 header bytes, 32 per field descriptor and one terminator byte; with 3 fields that
			// is 129.
			int headerLength = 32 + 32 * m_Fields.Count + 1;
			int recordLength = 1 + m_Fields.Sum(f => f.Length);
			var header = new byte[headerLength];
			DateTime today = DateTime.Today;
			header[0] = 0x03;
			// The year is stored as an offset from 1900, so 2024 is 124.
			header[1] = (byte)(today.Year - 1900);
			header[2] = (byte)today.Month;
			header[3] = (byte)today.Day;
			// BitConverter writes in the machine's byte order.
			BitConverter.GetBytes(count).CopyTo(header, 4);
			BitConverter.GetBytes((short)headerLength).CopyTo(header, 8);
			BitConverter.GetBytes((short)recordLength).CopyTo(header, 10);
			header[29] = 0x57;
			for (int i = 0; i < m_Fields.Count; i++)
			{
				Field field = m_Fields[i];
				int at = 32 + 32 * i;
				Encoding.ASCII.GetBytes(field.Name).CopyTo(header, at);
				header[at + 11] = (byte)field.Type;
				header[at + 16] = (byte)field.Length;
				header[at + 17] = (byte)field.Decimals;
			}
			header[headerLength - 1] = 0x0D;
			m_Stream.Write(header, 0, headerLength);
			m_Record = new byte[recordLength];
		}

		public override void ExportItem(int recordNumber, object item)
		{
			// Filling with spaces clears the previous record, so a null value leaves a blank field
			// and the flag byte marks the record as not deleted.
			for (int i = 0; i < m_Record.Length; i++)
				m_Record[i] = (byte)' ';
			base.ExportItem(recordNumber, item);
			m_Stream.Write(m_Record, 0, m_Record.Length);
			m_Written++;
		}

		protected override void ExportField(int columnNumber, Type type, object value)
		{
			Field field = m_Fields[columnNumber];
			if (value == null)
				return;
			string text;
			switch (field.Type)
			{
				case 'L':
					text = (bool)value ? "T" : "F";
					break;
				case 'D':
					text = ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
					break;
				case 'N':
					text = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("F" + field.Decimals, CultureInfo.InvariantCulture);
					// A value too wide for the field becomes all asterisks instead of a cut
					// number. With 2 decimals, 3.14159 gives "3.14", padded left to 20 characters.
					text = text.Length > field.Length ? new string('*', field.Length) : text.PadLeft(field.Length);
					break;
				default:
					text = value.ToString();
					break;
			}
			byte[] bytes = s_Encoding.GetBytes(text);
			// Text longer than the field is cut at its length; the bytes are 1252-encoded.
			Array.Copy(bytes, 0, m_Record, field.Offset, Math.Min(bytes.Length, field.Length));
		}
	}
}
