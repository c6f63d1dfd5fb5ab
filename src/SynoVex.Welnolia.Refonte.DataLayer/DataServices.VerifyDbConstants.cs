/*
 * Uses reflection over the data context's assembly to check that each mapped entity's public
 * static constants ending in _DbCanBeNull, _DbLength or _DbMaxLength agree with the Column
 * attributes on its properties. For each type, the constants are first gathered into two
 * dictionaries. Each matching column then checks its entry and removes it, so entries left over
 * have no column and are reported as obsolete. Mismatched values or constants of the wrong field
 * type go to the error list, and either list being non-empty ends in an
 * InvalidServerDataException.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using System.Transactions;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;

#endregion

namespace SynoVex.Welnolia.Refonte.DataLayer
{
	public partial class DataServices : IDisposable
	{
		static void VerifyDbConstants()
		{
			// BaseType is the immediate parent, so only direct subclasses of EntityBase are
			// checked. Ordering by name keeps the messages in a stable order.
			var types = (
				from type in typeof(RefonteDataContext).Assembly.GetTypes()
				where type.BaseType == typeof (EntityBase)
					&& Attribute.GetCustomAttributes(type, typeof(TableAttribute), false).FirstOrDefault() != null
					&& !type.Name.StartsWith("MigrationData_")
					&& !type.Name.StartsWith("Migration_")
				orderby type.Name
				select type);
			var errors = new List<string>();
			var failures = new List<string>();
			var obsolete = new List<string>();
			foreach (var type in types)
			{
				// Keyed by full constant name, such as Title_DbCanBeNull, so column names can be
				// matched by adding the suffix.
				var dbCanBeNulls = new Dictionary<string, bool>();
				var dbLengths = new Dictionary<string, int>();
				foreach (var fi in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField))
				{
					var n = fi.Name;
					var v = fi.GetValue(null);
					if (n.EndsWith("_DbCanBeNull"))
					{
						if (fi.FieldType == typeof (bool))
						{
							dbCanBeNulls[n] = (bool) v;
						}
						else
						{
							errors.Add(type.Name + "." + n + " is of type " + fi.FieldType.Name + " instead of " + (typeof (bool)));
						}
					}
					else if ((n.EndsWith("_DbMaxLength")) || (n.EndsWith("_DbLength")))
					{
						if (fi.FieldType == typeof (int))
						{
							dbLengths[n] = (int) v;
						}
						else
						{
							errors.Add(type.Name + "." + n + " is of type " + fi.FieldType.Name + " instead of " + (typeof (int)));
						}
					}
					else if (n.Contains("_Db"))
					{
						obsolete.Add(type.Name + "." + n + " = " + v);
					}
				}
				foreach (
					var o in
						from pi in type.GetProperties()
						where !pi.Name.StartsWith("Migration_")
						select new {pi, ca = pi.GetCustomAttributes(typeof (ColumnAttribute), false).FirstOrDefault() as ColumnAttribute}
						into a
						where a.ca != null
						orderby a.pi.Name
						select new {a.pi.Name, a.pi.PropertyType, a.ca.DbType, a.ca.CanBeNull})
				{
					var n = o.Name;
					// IsClass is true for reference types such as string but false for
					// Nullable<int>, which is a struct, so only reference-type columns need a
					// _DbCanBeNull constant.
					if (o.PropertyType.IsClass)
					{
						var canBeNullName = n + "_DbCanBeNull";
						bool canBeNull;
						if (dbCanBeNulls.TryGetValue(canBeNullName, out canBeNull))
						{
							if (o.CanBeNull != canBeNull)
							{
								errors.Add(type.Name + "." + canBeNullName + " = " + canBeNull.ToString().ToLowerInvariant() + " instead of " + o.CanBeNull.ToString().ToLowerInvariant());
							}
							dbCanBeNulls.Remove(canBeNullName);
						}
						else
						{
							failures.Add(type.Name + "." + canBeNullName + " = " + o.CanBeNull.ToString().ToLowerInvariant());
						}
					}
					var d = o.DbType;
					// For "NVarChar(50) NOT NULL", i lands on "Char(", r is "50" and the three
					// characters before are "Var", so Name_DbMaxLength must equal 50. For
					// "NChar(10)", i is 1, so _DbLength is expected instead.
					var i = d.IndexOf("char(", StringComparison.InvariantCultureIgnoreCase);
					if (i >= 0)
					{
						var j = d.IndexOf(")", i + 5);
						if (j >= 0)
						{
							var r = d.Substring(i + 5, j - i - 5);
							// A length of "max" maps to int.MaxValue. Any other non-numeric text
							// makes int.Parse throw.
							var s = r.Equals("max", StringComparison.InvariantCultureIgnoreCase) ? int.MaxValue : int.Parse(r);
							var v = (i >= 3) && ((d.Substring(i - 3, 3)).Equals("var", StringComparison.InvariantCultureIgnoreCase));
							var ln = n + (v ? "_DbMaxLength" : "_DbLength");
							int length;
							if (dbLengths.TryGetValue(ln, out length))
							{
								if (s != length)
								{
									errors.Add(type.Name + "." + ln + " = " + length + " instead of " + (s == int.MaxValue ? "int.MaxValue" : s.ToString()));
								}
								dbLengths.Remove(ln);
							}
							else
							{
								failures.Add(type.Name + "." + ln + " = " + (s == int.MaxValue ? "int.MaxValue" : s.ToString()));
							}
						}
					}
				}
				// Whatever is still in either dictionary matched no column of this type.
				obsolete.AddRange(dbLengths.Select(civ => type.Name + "." + civ.Key + " = " + civ.Value));
				obsolete.AddRange(dbCanBeNulls.Select(civ => type.Name + "." + civ.Key + " = " + civ.Value.ToString().ToLowerInvariant()));
			}
			// Errors are checked first, so obsolete constants are only reported once no errors
			// remain.
			if (errors.Count > 0)
			{
				throw new InvalidServerDataException(errors.IdsToString(error => error, 10, ", ..."));
			}
			if (obsolete.Count > 0)
			{
				throw new InvalidServerDataException("Obsolete: " + obsolete.IdsToString(error => error, 10, ", ..."));
			}
		}
	}
}
