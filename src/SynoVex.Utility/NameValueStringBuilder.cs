/*
 * Collects text in one StringBuilder and writes Separator before an item only once the buffer
 * already holds text. The "If" methods drop null or empty values entirely, while the "OrDefault"
 * methods swap in a default and always write the item. Object overloads turn the value into a
 * string with ToString and pass it to the string forms. Clear and the append methods return the
 * same instance, so calls can be chained, and ToString returns the accumulated text.
 */
namespace SynoVex.Utility
{
	using System.Linq;
	using System.Text;
	
	/// <summary>
	/// Builds "name value" lists joined by Separator; NameValueSeparator starts as null, which
	/// appends nothing.
	/// </summary>
	public class NameValueStringBuilder
	{
		/// <summary>
		/// Shared by every append; its Length alone decides whether a separator is needed.
		/// </summary>
		StringBuilder m_StringBuilder;
		public NameValueStringBuilder()
		{
			m_StringBuilder = new StringBuilder();
			this.Separator = ", ";
		}
		public NameValueStringBuilder(int capacity)
		{
			m_StringBuilder = new StringBuilder(capacity);
			this.Separator = ", ";
		}
		public NameValueStringBuilder(string value)
		{
			m_StringBuilder = new StringBuilder(value);
			this.Separator = ", ";
		}
		public NameValueStringBuilder(string value, int capacity)
		{
			m_StringBuilder = new StringBuilder(value, capacity);
			this.Separator = ", ";
		}

		public string Separator { get; set; }
		public string NameValueSeparator { get; set; }

		public NameValueStringBuilder Clear()
		{
			// Setting Length to zero keeps both separators, so the next item after Clear gets no
			// leading separator.
			m_StringBuilder.Length = 0;
			return this;
		}

		/// <summary>
		/// Writes with no separator, yet it makes the buffer non-empty, so the next conditional
		/// append adds one.
		/// </summary>
		public NameValueStringBuilder Append(string value)
		{
			m_StringBuilder.Append(value);
			return this;
		}

		/// <summary>
		/// Null or empty values are skipped with their name, so no separator is written for them.
		/// </summary>
		public NameValueStringBuilder AppendNameValueIf(string name, string value)
		{
			// Example with NameValueSeparator "=": pairs ("a","1"), ("b",""), ("c","3") give "a=1,
			// c=3".
			if (string.IsNullOrEmpty(value))
			{
				return this;
			}

			// The separator is only written when there is existing text, including text passed to
			// the constructor.
			if (m_StringBuilder.Length != 0)
			{
				m_StringBuilder.Append(this.Separator);
			}

			m_StringBuilder.Append(name).Append(this.NameValueSeparator).Append(value);
			return this;
		}

		public NameValueStringBuilder AppendNameValueIf(string name, object value)
		{
			if (value == null)
			{
				return this;
			}
			// A value whose ToString returns empty text is also skipped by the string overload.
			return AppendNameValueIf(name, value.ToString());
		}

		public NameValueStringBuilder AppendValueIf(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return this;
			}

			if (m_StringBuilder.Length != 0)
			{
				m_StringBuilder.Append(this.Separator);
			}

			m_StringBuilder.Append(value);
			return this;
		}

		public NameValueStringBuilder AppendValueIf(object value)
		{
			if (value == null)
			{
				return this;
			}
			return AppendValueIf(value.ToString());
		}

		/// <summary>
		/// The pair is always written; an empty value falls back to the default.
		/// </summary>
		public NameValueStringBuilder AppendNameValueOrDefault(string name, string value, string @default)
		{
			if (string.IsNullOrEmpty(value))
			{
				// If the default is null or empty too, the separator and name are still written,
				// e.g. "a=1, b=".
				value = @default;
			}

			if (m_StringBuilder.Length != 0)
			{
				m_StringBuilder.Append(this.Separator);
			}

			m_StringBuilder.Append(name).Append(this.NameValueSeparator).Append(value);
			return this;
		}

		public NameValueStringBuilder AppendNameValueOrDefault(string name, object value, string @default)
		{
			if (value == null)
			{
				// Null is forwarded so the string overload applies the default.
				return AppendNameValueOrDefault(name, null, @default);
			}
			return AppendNameValueOrDefault(name, value.ToString(), @default);
		}

		public NameValueStringBuilder AppendValueOrDefault(string value, string @default)
		{
			if (string.IsNullOrEmpty(value))
			{
				value = @default;
			}

			if (m_StringBuilder.Length != 0)
			{
				m_StringBuilder.Append(this.Separator);
			}

			m_StringBuilder.Append(value);
			return this;
		}

		public NameValueStringBuilder AppendValueOrDefault(object value, string @default)
		{
			if (value == null)
			{
				return AppendValueOrDefault(null, @default);
			}
			return AppendValueOrDefault(value.ToString(), @default);
		}

		public override string ToString()
		{
			return m_StringBuilder.ToString();
		}
	}
}
