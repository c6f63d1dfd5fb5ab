/*
 * Copies the ObvoLio movement states and entity types from the service contract, keeping each list
 * and building an Id-to-label dictionary from it.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio
{
	/// <summary>
	/// Client-side copy of the ObvoLio movement states and entity types.
	/// </summary>
	public class InstanceData : ObvoLioTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.ObvoLio.TableData tableData)
		{
			m_EtatMouvementList = tableData.EtatMouvementList;
			m_EtatMouvementDictionary = m_EtatMouvementList.ToDictionary(x => x.Id, x => x.Libelle);
			m_TypeEntiteList = tableData.TypeEntiteList;
			m_TypeEntiteDictionary = m_TypeEntiteList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
