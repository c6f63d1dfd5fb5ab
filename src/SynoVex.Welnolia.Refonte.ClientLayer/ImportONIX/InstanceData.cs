/*
 * Fills the inherited ImportONIX lookup fields from one service call, keeping each list and
 * building an Id-to-Libelle dictionary from it.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX
{
	public class InstanceData : ImportONIXTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(IListDataService dataService)
		{
			var data = dataService.GetImportONIXTableData();
			m_EtatMouvementList = data.EtatMouvementList;
			// ToDictionary throws on a repeated Id, so a duplicate in the list aborts the load.
			m_EtatMouvementDictionary = data.EtatMouvementList.ToDictionary(item => item.Id, item => item.Libelle);
			m_TypeRejetList = data.TypeRejetList;
			m_TypeRejetDictionary = data.TypeRejetList.ToDictionary(item => item.Id, item => item.Libelle);
		}
	}
}
