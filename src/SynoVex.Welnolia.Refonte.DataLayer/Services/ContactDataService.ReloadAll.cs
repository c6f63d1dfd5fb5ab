/*
 * Refills the contact functions, roles and link types, each sorted by Rang in SQL and paired with
 * an Id-to-label dictionary built from its new list. ToDictionary throws if two rows share an Id.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class ContactDataService
	{
		/// <summary>Loads the contact functions, roles and link types (with their reciprocal labels) from the database.</summary>
		public void ReloadAll(RefonteDataContext rdc)
		{
			fonctionList = rdc.Contact_Fonction.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			fonctionDictionary = fonctionList.ToDictionary(x => x.Id, x => x.Libelle);
			roleList = rdc.Contact_Role.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			roleDictionary = roleList.ToDictionary(x => x.Id, x => x.Libelle);
			// Link types are read once. The same rows feed two list-and-dictionary pairs, one with
			// LibelleFr and one with LibelleReciproqueFr, so both pairs share the same Ids and
			// order.
			var typesLien = rdc.Contact_TypeLienContact.OrderBy(t => t.Rang).ToList();
			typeLienContactList = typesLien.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			typeLienContactDictionary = typeLienContactList.ToDictionary(x => x.Id, x => x.Libelle);
			typeLienReciproqueContactList = typesLien.Select(t => IdLibelle.New(t.Id, t.LibelleReciproqueFr)).ToList();
			typeLienReciproqueContactDictionary = typeLienReciproqueContactList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
