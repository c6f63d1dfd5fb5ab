/*
 * Lookup tables for Collectivite genres and qualifier types, each an ordered list of id/label
 * pairs plus a dictionary by id, filled by a subclass through the protected volatile fields.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{

	public abstract class CollectiviteTableData
	{

		protected volatile IList<IdLibelle<byte>> genreList;
		public IList<IdLibelle<byte>> GenreList { get { return genreList; } }
		protected volatile IDictionary<byte, string> genreDictionary;

		protected volatile IList<IdLibelle<byte>> typeQualificatifList;
		public IList<IdLibelle<byte>> TypeQualificatifList { get { return typeQualificatifList; } }
		protected volatile IDictionary<byte, string> typeQualificatifDictionary;

		public string GetGenre(byte id)
		{
			return genreDictionary.ItemOrDefault(id);
		}

		/// <summary>
		/// The If variants pass 0 to ItemOrDefaultIf alongside the id; the byte? overload lets a
		/// caller hand over a nullable id without unwrapping it.
		/// </summary>
		public string GetGenreIf(byte id)
		{
			return genreDictionary.ItemOrDefaultIf(id, (byte)0);
		}

		public string GetGenreIf(byte? id)
		{
			return genreDictionary.ItemOrDefaultIf(id, (byte)0);
		}

		public IList<IdLibelle<byte>> GetGenreList(string emptyLibelle)
		{
			return genreList.GetListWithEmptyLibelle(emptyLibelle);
		}

		public byte[] GetGenreSortedIds()
		{
			return genreList.Select(x => x.Id).ToArray();
		}

		public IList<IdLibelle<byte>> GetTypeQualificatifList(string emptyLibelle)
		{
			return typeQualificatifList.GetListWithEmptyLibelle(emptyLibelle);
		}
	}
}
