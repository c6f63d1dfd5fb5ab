/*
 * Checks the LINQ to SQL attribute mapping of RefonteDataContext. It finds each Table<T> property,
 * asks the meta model for its table and checks every association for matching, non-empty key lists
 * whose column types agree once Nullable is removed. Faults, including exceptions thrown while
 * reading the model, are gathered into one list so a single run reports them all.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// Built once for the class from the attributes alone; no connection is involved.
        /// </summary>
        static readonly MetaModel Model = new AttributeMappingSource().GetModel(typeof(RefonteDataContext));

        static IEnumerable<Type> TableTypes()
        {
            return typeof(RefonteDataContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Table<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0]);
        }

        /// <summary>
        /// Removes Nullable&lt;T&gt;, so a nullable foreign key such as int? matches an int primary
        /// key.
        /// </summary>
        static Type Bare(Type t) { return Nullable.GetUnderlyingType(t) ?? t; }

        [Fact]
        public void EveryTableOfTheContextIsMappedWithItsColumnsAndAssociations()
        {
            var faults = new List<string>();
            foreach (var type in TableTypes())
            {
                try
                {
                    var table = Model.GetTable(type);
                    if (table == null) { faults.Add(type.Name + ": no table"); continue; }
                    foreach (var member in table.RowType.PersistentDataMembers)
                        if (member.IsAssociation)
                        {
                            var a = member.Association;
                            // Empty keys or lists of different lengths are recorded. The loop
                            // below then compares only the pairs that ThisKey indexes.
                            if (a.ThisKey.Count == 0 || a.ThisKey.Count != a.OtherKey.Count)
                                faults.Add(type.Name + "." + member.Name + ": keys");
                            for (int i = 0; i < a.ThisKey.Count; i++)
                                if (Bare(a.ThisKey[i].Type) != Bare(a.OtherKey[i].Type))
                                    faults.Add(type.Name + "." + member.Name + ": " + a.ThisKey[i].Name + " / " + a.OtherKey[i].Name);
                        }
                }
                catch (Exception e)
                {
                    // Resolving a table or an association can throw on a bad mapping. The message
                    // is kept with the type name and the loop goes on.
                    faults.Add(type.Name + ": " + e.Message);
                }
            }
            Assert.Empty(faults);
        }
    }
}
