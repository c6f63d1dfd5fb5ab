/*
 * Lookup tables for Congres genres and qualifier types, with the same list-plus-dictionary layout
 * as CollectiviteTableData; a subclass fills the protected volatile fields.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{

	public abstract class CongresTableData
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

		public IList<IdLibelle<byte>> GetGenreList(string emptyLibelle)
		{
			return genreList.GetListWithEmptyLibelle(emptyLibelle);
		}

		/// <summary>
		/// Ids are returned in genreList order; no sort is applied here.
		/// </summary>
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
