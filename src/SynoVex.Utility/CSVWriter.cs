/*
 * Writes CSV fields to a StreamWriter, doubling every double quote inside a value; SafeWriteQuoted
 * puts a comma first unless newLine is set, then wraps the value in quotes.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace SynoVex.Utility
{
	public static class CSVWriter
	{
		public static string SafeString(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				// For example, a"b becomes a""b.
				if (c == '"') sb.Append(c);
				sb.Append(c);
			}
			return sb.ToString();
		}
		public static void SafeWriteQuoted(this StreamWriter writer, string s, bool newLine = false)
		{
			if (!newLine) writer.Write(",");
			// A null or empty value still gets its comma, leaving an empty field.
			if (string.IsNullOrEmpty(s)) return;
			writer.Write("\"" + SafeString(s) + "\"");
		}
		public static void SafeWrite(this StreamWriter writer, string s)
		{
			if (string.IsNullOrEmpty(s)) return;
			writer.Write(SafeString(s));
		}
	}
}
