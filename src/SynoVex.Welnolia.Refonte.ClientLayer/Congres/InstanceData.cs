/*
 * Holds the conference genre and qualifier-type lists with id-to-label dictionaries. Load replaces
 * them from one table data contract.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Congres
{
	/// <summary>
	/// Client-side copy of the conference (congrès) tables.
	/// </summary>
	public class InstanceData : CongresTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Congres.TableData tableData)
		{
			genreList = tableData.GenreList;
			// A duplicate Id in either list makes ToDictionary throw.
			genreDictionary = genreList.ToDictionary(x => x.Id, x => x.Libelle);
			typeQualificatifList = tableData.TypeQualificatifList;
			typeQualificatifDictionary = typeQualificatifList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
