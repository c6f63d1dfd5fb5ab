/*
 * Copies the four subject tables from the service contract, keeping each list as received and
 * indexing it by Id into a label dictionary.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Matiere
{
	/// <summary>
	/// Client-side copy of the subject (matière) tables.
	/// </summary>
	public class InstanceData : MatiereTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Matiere.TableData tableData)
		{
			categorieList = tableData.CategorieList;
			// ToDictionary throws on a duplicate Id, and that exception aborts the whole load.
			categorieDictionary = categorieList.ToDictionary(x => x.Id, x => x.Libelle);
			typeAutoriteList = tableData.TypeAutoriteList;
			typeAutoriteDictionary = typeAutoriteList.ToDictionary(x => x.Id, x => x.Libelle);
			typeEmploiList = tableData.TypeEmploiList;
			typeEmploiDictionary = typeEmploiList.ToDictionary(x => x.Id, x => x.Libelle);
			typeSubGeoList = tableData.TypeSubGeoList;
			typeSubGeoDictionary = typeSubGeoList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
