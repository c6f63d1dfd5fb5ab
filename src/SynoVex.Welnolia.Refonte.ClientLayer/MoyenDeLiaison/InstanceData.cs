/*
 * Copies the address, service, telecommunication and street-type lists from the service contract,
 * keeping each as received and indexing it by Id into a label dictionary for lookups.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.MoyenDeLiaison
{
	/// <summary>
	/// Client-side copy of the address and telecommunication types.
	/// </summary>
	public class InstanceData : MoyenDeLiaisonTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.MoyenDeLiaison.TableData tableData)
		{
			typeAdresseList = tableData.TypeAdresseList;
			// A duplicate Id in any list makes ToDictionary throw and stops the load.
			typeAdresseDictionary = typeAdresseList.ToDictionary(x => x.Id, x => x.Libelle);
			typeServiceList = tableData.TypeServiceList;
			typeServiceDictionary = typeServiceList.ToDictionary(x => x.Id, x => x.Libelle);
			typeTelecoordonneeList = tableData.TypeTelecoordonneeList;
			typeTelecoordonneeDictionary = typeTelecoordonneeList.ToDictionary(x => x.Id, x => x.Libelle);
			typeVoieList = tableData.TypeVoieList;
			typeVoieDictionary = typeVoieList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
