/*
 * Gathers validation messages from an IDataErrorInfo into one newline-separated string, either for
 * the given column names or for every public property of the object's runtime type except Error.
 * Blank messages are skipped, and null is returned when none remain or when the object itself is
 * null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace SynoVex.Utility.Extensions
{
    public static class IDataErrorInfoExtensions
    {
        public static string ConcatenatedColumnErrors(this IDataErrorInfo dataErrorInfo, params string[] columnNames)
        {
            if (dataErrorInfo == null)
                return null;

            if (columnNames == null)
                throw new ArgumentNullException("columnNames");

            // The builder is created lazily, so a call with no errors returns null rather than an
            // empty string; for example, errors "Required", "" and "Invalid" give "Required", a
            // line break, then "Invalid".
            StringBuilder sb = null;

            foreach (var columnName in columnNames)
            {
                var currentError = dataErrorInfo[columnName];

                if (!string.IsNullOrWhiteSpace(currentError))
                {
                    if (sb == null)
                    {
                        sb = new StringBuilder(currentError);
                    }
                    else
                    {
                        sb.AppendLine().Append(currentError);
                    }
                }
            }

            return sb != null ? sb.ToString() : null;
        }

        public static string ConcatenatedColumnErrors(this IDataErrorInfo dataErrorInfo)
        {
            if (dataErrorInfo == null)
                return null;

            return ConcatenatedColumnErrors(dataErrorInfo, dataErrorInfo.GetType().GetProperties().Select(p => p.Name).Where(n => n != "Error").ToArray());
        }
    }
}
