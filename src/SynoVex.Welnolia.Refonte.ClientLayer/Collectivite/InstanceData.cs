/*
 * Holds the organisation genre and qualifier-type lists with id-to-label dictionaries. Load
 * replaces them all from one table data contract.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Collectivite
{
	/// <summary>
	/// Client-side copy of the organisation (collectivité) tables.
	/// </summary>
	public class InstanceData : CollectiviteTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Collectivite.TableData tableData)
		{
			genreList = tableData.GenreList;
			// ToDictionary throws on a duplicate Id.
			genreDictionary = genreList.ToDictionary(x => x.Id, x => x.Libelle);
			typeQualificatifList = tableData.TypeQualificatifList;
			typeQualificatifDictionary = typeQualificatifList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
