/*
 * Base class for a forward-only reader that exposes rows through IDataReader, with a subclass
 * supplying only Read, FieldCount and GetValue. Close and Dispose are empty virtual hooks, and
 * every other member throws NotSupportedException. It therefore suits only consumers that walk
 * rows with Read and fetch each column by ordinal through GetValue.
 */
using System;
using System.Data;

namespace SynoVex.Utility.Sql.BulkCopy
{
    // source: http://stackoverflow.com/questions/2161919/sqlbulkcopy-from-different-sources-using-idatareader-how-to-implement-a-idatar
    public abstract class DataReader : IDataReader
    {
        /// <summary>
        /// Advances to the next row and returns false once the rows run out; GetValue reads from
        /// the row reached here.
        /// </summary>
        public abstract bool Read();
        /// <summary>
        /// Number of columns; valid ordinals for GetValue run from 0 to FieldCount - 1.
        /// </summary>
        public abstract int FieldCount { get; }
        /// <summary>
        /// Returns column i of the current row as an object; the typed getters below do not
        /// delegate to it and throw instead.
        /// </summary>
        public abstract object GetValue(int i);

        /// <summary>
        /// Empty by default; override it to release resources the subclass holds.
        /// </summary>
        public virtual void Close()
        {
        }

        public int Depth
        {
            // Nesting depth, schema, further result sets, affected counts and closed state are not
            // tracked, so these members throw.
            get { throw new NotSupportedException(); }
        }

        public DataTable GetSchemaTable()
        {
            throw new NotSupportedException();
        }

        public bool IsClosed
        {
            get { throw new NotSupportedException(); }
        }

        public bool NextResult()
        {
            throw new NotSupportedException();
        }

        public int RecordsAffected
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Empty by default, so disposing a reader does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Typed access is not offered; callers must use GetValue and convert the object
        /// themselves.
        /// </summary>
        public bool GetBoolean(int i)
        {
            throw new NotSupportedException();
        }

        public byte GetByte(int i)
        {
            throw new NotSupportedException();
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public char GetChar(int i)
        {
            throw new NotSupportedException();
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public string GetDataTypeName(int i)
        {
            throw new NotSupportedException();
        }

        public DateTime GetDateTime(int i)
        {
            throw new NotSupportedException();
        }

        public decimal GetDecimal(int i)
        {
            throw new NotSupportedException();
        }

        public double GetDouble(int i)
        {
            throw new NotSupportedException();
        }

        public Type GetFieldType(int i)
        {
            throw new NotSupportedException();
        }

        public float GetFloat(int i)
        {
            throw new NotSupportedException();
        }

        public Guid GetGuid(int i)
        {
            throw new NotSupportedException();
        }

        public short GetInt16(int i)
        {
            throw new NotSupportedException();
        }

        public int GetInt32(int i)
        {
            throw new NotSupportedException();
        }

        public long GetInt64(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Names and ordinals cannot be looked up through the reader; LINQDataReader publishes its
        /// column names separately through ColumnNameDict.
        /// </summary>
        public string GetName(int i)
        {
            throw new NotSupportedException();
        }

        public int GetOrdinal(string name)
        {
            throw new NotSupportedException();
        }

        public string GetString(int i)
        {
            throw new NotSupportedException();
        }

        public int GetValues(object[] values)
        {
            throw new NotSupportedException();
        }

        public bool IsDBNull(int i)
        {
            throw new NotSupportedException();
        }

        public object this[string name]
        {
            get { throw new NotSupportedException(); }
        }

        public object this[int i]
        {
            get { throw new NotSupportedException(); }
        }
    }
}
