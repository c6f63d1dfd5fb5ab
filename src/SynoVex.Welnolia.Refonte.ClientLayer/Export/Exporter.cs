/*
 * Defines export columns and the exporter chain that writes a list of objects through them. An
 * ExportColumn reads one property of each item through a PropertyDescriptor, Exporter loops over
 * the items and columns calling ExportField for each cell, and subclasses turn cells into output.
 * TextExporter wraps the stream in a StreamWriter and flushes it after each list. Disposing an
 * exporter disposes the writer, then the stream it was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Export
{
	public class ExportColumn
	{
		readonly string m_Name;
		readonly PropertyDescriptor m_PropertyDescriptor;

		int? m_MaxWidth;
		int? m_DecimalCount;
        bool m_IsSelected;

		/// <summary>
		/// Copies name, descriptor, MaxWidth and DecimalCount; IsSelected starts false in the copy.
		/// </summary>
		public ExportColumn(ExportColumn exportColumn)
			: this(exportColumn.Name, exportColumn.m_PropertyDescriptor)
		{
			m_MaxWidth = exportColumn.m_MaxWidth;
			m_DecimalCount = exportColumn.DecimalCount;
		}

		public ExportColumn(string name, PropertyDescriptor propertyDescriptor)
		{
			m_Name = name;
			m_PropertyDescriptor = propertyDescriptor;
			// Width is unlimited by default, though the setter still accepts null.
			m_MaxWidth = Int32.MaxValue;
		}

		public ExportColumn(string name, Type componentType, string propertyName)
			: this(name, GetPropertyDescriptor(componentType, propertyName))
		{
		}

		static PropertyDescriptor GetPropertyDescriptor(Type componentType, string propertyName)
		{
			// Matches the exact, case-sensitive property name and throws ArgumentException when
			// none exists, so a wrong name fails when the column is built rather than during
			// export.
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(componentType))
			{
				if (pd.Name == propertyName)
					return pd;
			}

			throw new ArgumentException(string.Format("Property descriptor for {0}.{1} not found", componentType, propertyName), propertyName);
		}

		public string Name { get { return m_Name; } }

		public Type PropertyType { get { return m_PropertyDescriptor.PropertyType; } }

		public int? MaxWidth
		{
			get { return m_MaxWidth; }
			set { m_MaxWidth = value; }
		}

		public int? DecimalCount
		{
			get { return m_DecimalCount; }
			set { m_DecimalCount = value; }
		}

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; }
        }

		public object GetValue(object component)
		{
			return m_PropertyDescriptor.GetValue(component);
		}

		public static ExportColumn New<T>(string name, string propertyName = null)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			// Without propertyName the column name doubles as the property name, so
			// New<T>("Libelle") reads property Libelle.
			return new ExportColumn(name, typeof(T), propertyName ?? name);
		}
	}

	public abstract class Exporter : IDisposable
	{
		protected readonly Stream m_Stream;
		protected readonly IEnumerable<ExportColumn> m_Columns;
		bool m_Disposed;

		public Exporter(Stream stream, IEnumerable<ExportColumn> columns)
		{
			m_Stream = stream;
			m_Columns = columns;
		}
        /// <summary>
        /// The progress callback gets the count written so far, 1 after the first item; returning
        /// false stops at once and returns false, leaving earlier rows written. An empty list
        /// returns true.
        /// </summary>
        public virtual bool ExportList(System.Collections.IEnumerable list, Func<int, bool> progress)
		{
			int recordNumber = 0;

			foreach (object item in list)
			{
				ExportItem(recordNumber++, item);

				if (progress != null && !progress(recordNumber))
					return false;
			}

			return true;
		}

		public virtual void ExportItem(int recordNumber, object item)
		{
			int columnNumber = 0;

			foreach (ExportColumn column in m_Columns)
			{
				// The position in m_Columns becomes the column number, which ExportField uses to
				// decide on separators.
				ExportField(columnNumber++, column.PropertyType, column.GetValue(item));
			}
		}

		protected abstract void ExportField(int columnNumber, Type type, object value);

		public void Dispose()
		{
			Dispose(true);
			// Keeps the finalizer from running once resources are released.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				// The stream is only disposed on an explicit Dispose, not from the finalizer.
				if (disposing)
					m_Stream.Dispose();

				m_Disposed = true;
			}
		}
	}

	public class TabDelimintedExporter : DelimitedTextExporter
	{
		public TabDelimintedExporter(Stream stream, Encoding encoding, IEnumerable<ExportColumn> columns, bool generateHeader)
			: base(stream, encoding, columns, "\t", "", generateHeader)
		{ }

		protected override void ExportString(string s)
		{
			if (s != null)
			{
				if (string.IsNullOrEmpty(m_FieldDelimiter))
				{
					m_Writer.Write(s);
					return;
				}

				// Writes each occurrence of the delimiter as the two characters backslash and t,
				// copying the text between occurrences as is.
				for (int startIndex = 0; startIndex < s.Length; )
				{
					int delimIndex = s.IndexOf(m_FieldDelimiter, startIndex);
					if (delimIndex < 0)
					{
						m_Writer.Write(s.Substring(startIndex));
						break;
					}

					int afterDelimIndex = delimIndex + m_FieldDelimiter.Length;
					m_Writer.Write(s.Substring(startIndex, delimIndex - startIndex));

					m_Writer.Write(@"\t");

					startIndex = afterDelimIndex;
				}
			}
		}
	}

	public abstract class TextExporter : Exporter
	{
		protected readonly TextWriter m_Writer;
		bool m_Disposed;

		public TextExporter(Stream stream, Encoding encoding, IEnumerable<ExportColumn> columns)
			: base(stream, columns)
		{
			m_Writer = new StreamWriter(stream, encoding);
		}

        public override bool ExportList(System.Collections.IEnumerable list, Func<int, bool> progress)
		{
			bool ok = base.ExportList(list, progress);

			m_Writer.Flush();

			return ok;
		}

		protected override void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				if (disposing)
				{
					try
					{
						// Errors from the writer while it is disposed are swallowed so
						// base.Dispose still releases the stream.
						m_Writer.Dispose();
					}
					catch (Exception)
					{
					}
				}

				m_Disposed = true;
			}

			base.Dispose(disposing);
		}

		~TextExporter()
		{
			// Finalizer path: with disposing false it only marks the object disposed.
			Dispose(false);
		}
	}
}
