/*
 * Dictionary lookups that return the Code or the Libelle of an IdCodeLibelle entry from its id,
 * giving null instead of throwing when the key is missing.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions
{
	public static class IdCodeLibelleExtensions
	{
		public static string CodeOrDefault<T, U>(this IDictionary<T, U> dictionary, T key) where U : IdCodeLibelle<T>
		{
			U data;

			// On a miss, TryGetValue leaves data at its default value, so the null-conditional
			// below returns null.
			dictionary.TryGetValue(key, out data);

			return data?.Code;
		}

		public static string LibelleOrDefault<T, U>(this IDictionary<T, U> dictionary, T key) where U : IdCodeLibelle<T>
		{
			U data;

			dictionary.TryGetValue(key, out data);

			return data?.Libelle;
		}

		/// <summary>
		/// The nullable-key overloads return null for a key with no value, without reading the
		/// dictionary. They accept only a dictionary typed exactly with IdCodeLibelle&lt;T&gt;
		/// values.
		/// </summary>
		public static string CodeOrDefault<T>(this IDictionary<T, IdCodeLibelle<T>> dictionary, T? key) where T : struct
		{
			if (!key.HasValue)
			{
				return null;
			}

			IdCodeLibelle<T> data;

			dictionary.TryGetValue(key.Value, out data);

			return data?.Code;
		}

		public static string LibelleOrDefault<T>(this IDictionary<T, IdCodeLibelle<T>> dictionary, T? key) where T : struct
		{
			if (!key.HasValue)
			{
				return null;
			}

			IdCodeLibelle<T> data;

			dictionary.TryGetValue(key.Value, out data);

			return data?.Libelle;
		}
	}
}
