/*
 * Holds the contact function, role, link-type and reciprocal link-type lists, each with an
 * id-to-label dictionary. Load replaces all of them from one table data contract.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Contact
{
	/// <summary>
	/// Client-side copy of the contact tables.
	/// </summary>
	public class InstanceData : ContactTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Contact.TableData tableData)
		{
			fonctionList = tableData.FonctionList;
			fonctionDictionary = fonctionList.ToDictionary(x => x.Id, x => x.Libelle);
			roleList = tableData.RoleList;
			roleDictionary = roleList.ToDictionary(x => x.Id, x => x.Libelle);
			typeLienContactList = tableData.TypeLienContactList;
			typeLienContactDictionary = typeLienContactList.ToDictionary(x => x.Id, x => x.Libelle);
			// The reciprocal list is read from TypeLienContactReciproqueList. As with the others,
			// a duplicate Id throws.
			typeLienReciproqueContactList = tableData.TypeLienContactReciproqueList;
			typeLienReciproqueContactDictionary = typeLienReciproqueContactList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
