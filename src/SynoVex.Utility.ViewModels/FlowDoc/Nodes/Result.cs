/*
 * Carries one generated value between nodes during generation, with an optional key and an
 * optional items host.
 */
using System;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	internal class Result
	{
		private readonly object m_Value;
		/// <summary>
		/// Not readonly because the Key getter fills it in on first use.
		/// </summary>
		private object m_Key;


		public Result(object value, object key)
		{
			m_Value = value;
			m_Key = key;
		}


		public Result(object value)
			: this(value, null)
		{
		}


		public object Value
		{
			get
			{
				return m_Value;
			}
		}


		/// <summary>
		/// When no key was given, the key is read from the property named by the value type's
		/// DictionaryKeyPropertyAttribute and cached. For example, a type declaring
		/// DictionaryKeyProperty Name yields its Name value. A missing attribute, a missing
		/// property or a null key throws.
		/// </summary>
		public object Key
		{
			get
			{
				if (m_Key == null)
				{
					var type = Value.GetType();
					var attributes = (DictionaryKeyPropertyAttribute[])type.GetCustomAttributes(typeof(DictionaryKeyPropertyAttribute), true);
					if (attributes.Length == 0)
						throw new System.Exception($"No key attribute found for {type}");
					var attribute = attributes[0];
					var keyProperty = type.GetProperty(attribute.Name);
					if (keyProperty == null)
						throw new System.Exception($"Cannot find key property {attribute.Name} on type {type}");
					m_Key = keyProperty.GetValue(Value, null);
					if (m_Key == null)
						throw new System.Exception($"Key property {attribute.Name} of type {type} is null");
				}

				return m_Key;
			}
		}


		public object ItemsHost
		{
			get;
			set;
		}


		/// <summary>
		/// A null array maps to null, so a caller with no constructor parameters passes no
		/// arguments.
		/// </summary>
		public static object[] GetValues(Result[] result)
		{
			if (result == null)
				return null;
			var values = new object[result.Length];
			for (int i = 0; i < result.Length; i++)
				values[i] = result[i].Value;
			return values;
		}
	}
}
