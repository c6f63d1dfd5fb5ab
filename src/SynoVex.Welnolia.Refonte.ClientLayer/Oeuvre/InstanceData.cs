/*
 * Copies the work tables from the service contract. Each list is kept and indexed by Id, and the
 * category and type dictionaries hold whole entries while the others hold labels.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Oeuvre
{
	/// <summary>
	/// Client-side copy of the work (oeuvre) tables.
	/// </summary>
	public class InstanceData : OeuvreTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Oeuvre.TableData tableData)
		{
			categorieAndCodeList = tableData.CategorieAndCodeList;
			// Maps each Id to the whole entry so that callers get its code as well as its label.
			categorieAndCodeDictionary = categorieAndCodeList.ToDictionary(x => x.Id, x => x);
			genreList = tableData.GenreList;
			genreDictionary = genreList.ToDictionary(x => x.Id, x => x.Libelle);
			typeAndCodeList = tableData.TypeAndCodeList;
			typeAndCodeDictionary = typeAndCodeList.ToDictionary(x => x.Id, x => x);
			mediaList = tableData.MediaList;
			mediaDictionary = mediaList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
