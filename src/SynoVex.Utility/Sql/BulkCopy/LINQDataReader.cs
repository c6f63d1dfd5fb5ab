/*
 * Reads LINQ to SQL entities as rows for bulk copy. The first construction for an entity type
 * reflects over its TableAttribute and ColumnAttribute properties and caches the table name,
 * column names and value getters in static fields, which exist once per closed generic type. Each
 * instance then walks its own enumerator, and GetValue turns a property of the current entity into
 * a column value.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace SynoVex.Utility.Sql.BulkCopy
{
    public class LINQDataReader<TEntity> : DataReader
        where TEntity : class
    {
        #region Statics

        private static string s_TableName;

        private static Dictionary<int, string> s_ColumnNameDict;
        private static Dictionary<int, Func<object, object>> s_ColumnValueFuncDict;

        #endregion

        private readonly IEnumerator<TEntity> m_Enumerator;

        public LINQDataReader()
        {
            if (s_ColumnNameDict == null)
            {
                s_ColumnNameDict = new Dictionary<int, string>();
                s_ColumnValueFuncDict = new Dictionary<int, Func<object, object>>();

                var type = typeof(TEntity);

                var tableAttributes = (TableAttribute[])type.GetCustomAttributes(typeof(TableAttribute), false);
                if (tableAttributes.Length == 0)
                    throw new Exception(string.Format("{0} does not have a TableAttribute: are you sure it's an entity?", type));

                s_TableName = tableAttributes[0].Name;

                var properties = type.GetProperties();
                var columnIx = 0;

                foreach (var propertyInfo in properties)
                {
                    var propertyAttributes = (ColumnAttribute[])propertyInfo.GetCustomAttributes(typeof(ColumnAttribute), false);
                    // IDENTITY columns, database-generated columns and version columns are left
                    // out. For example, properties Id (IsDbGenerated), Name and Data give Name at
                    // ordinal 0 and Data at ordinal 1.
                    foreach (var attr in propertyAttributes.Where(ca => !((ca.DbType != null && ca.DbType.Contains("IDENTITY")) || ca.IsDbGenerated || ca.IsVersion)))
                    {
                        var localPropInfo = propertyInfo;

                        // The attribute's Name takes precedence over the property name, and
                        // ordinals follow the order in which GetProperties returns the properties.
                        s_ColumnNameDict.Add(columnIx, attr.Name ?? propertyInfo.Name);
                        s_ColumnValueFuncDict.Add(columnIx, row => localPropInfo.GetValue(row, null));

                        columnIx++;
                    }
                }
            }
        }

        public LINQDataReader(IEnumerable<TEntity> entities)
            : this()
        {
            // Read needs an enumerator, so only this constructor yields a reader that can return
            // rows.
            m_Enumerator = entities.GetEnumerator();
        }

        // ReSharper disable once MemberHidesStaticFromOuterClass
        public string TableName
        {
            get { return s_TableName; }
        }

        public Dictionary<int, string> ColumnNameDict
        {
            get { return s_ColumnNameDict; }
        }

        public override bool Read()
        {
            return m_Enumerator.MoveNext();
        }

        public override int FieldCount
        {
            get { return s_ColumnValueFuncDict.Count; }
        }

        public override object GetValue(int i)
        {
            var value = s_ColumnValueFuncDict[i](m_Enumerator.Current);

            if (value != null)
            {
                var type = value.GetType();

                // A Binary becomes a plain byte array and an XElement its XML text; other values,
                // including null, pass through unchanged.
                if (type == typeof(Binary))
                    value = ((Binary)value).ToArray();
                else if (type == typeof(XElement))
                    value = ((XElement)value).ToString();
            }

            return value;
        }
    }
}
