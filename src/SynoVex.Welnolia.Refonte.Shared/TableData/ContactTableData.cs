/*
 * Lookup tables for contact fonctions, roles, link types and reciprocal link types. Each table is
 * an ordered list of id/label pairs, exposed directly or through GetListWithEmptyLibelle, plus a
 * dictionary keyed by short id for single-label lookups. A subclass fills the protected volatile
 * fields, so readers see whichever table reference was stored last.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
	public abstract class ContactTableData
	{

		protected volatile IList<IdLibelle<short>> fonctionList;
		public IList<IdLibelle<short>> FonctionList { get { return fonctionList; } }
		protected volatile IDictionary<short, string> fonctionDictionary;

		protected volatile IList<IdLibelle<short>> roleList;
		public IList<IdLibelle<short>> RoleList { get { return roleList; } }
		protected volatile IDictionary<short, string> roleDictionary;

		protected volatile IList<IdLibelle<short>> typeLienContactList;
		public IList<IdLibelle<short>> TypeLienContactList { get { return typeLienContactList; } }
		protected volatile IDictionary<short, string> typeLienContactDictionary;

		/// <summary>
		/// The reciprocal table is a separate list and dictionary, not derived from
		/// typeLienContactList, so a subclass must fill both pairs itself.
		/// </summary>
		protected volatile IList<IdLibelle<short>> typeLienReciproqueContactList;
		public IList<IdLibelle<short>> TypeLienContactReciproqueList { get { return typeLienReciproqueContactList; } }
		protected volatile IDictionary<short, string> typeLienReciproqueContactDictionary;

		public string GetFonction(short id)
		{
			return fonctionDictionary.ItemOrDefault(id);
		}

		/// <summary>
		/// GetFonctionIf and GetRoleIf differ from the plain getters only by the 0 passed to
		/// ItemOrDefaultIf.
		/// </summary>
		public string GetFonctionIf(short id)
		{
			return fonctionDictionary.ItemOrDefaultIf(id, (short)0);
		}

		public IList<IdLibelle<short>> GetFonctionList(string emptyLibelle)
		{
			return fonctionList.GetListWithEmptyLibelle(emptyLibelle);
		}

		public string GetRole(short id)
		{
			return roleDictionary.ItemOrDefault(id);
		}

		public string GetRoleIf(short id)
		{
			return roleDictionary.ItemOrDefaultIf(id, (short)0);
		}

		public IList<IdLibelle<short>> GetRoleList(string emptyLibelle)
		{
			return roleList.GetListWithEmptyLibelle(emptyLibelle);
		}



		public string GetTypeLienContact(short id)
		{
			return typeLienContactDictionary.ItemOrDefault(id);
		}

		public IList<IdLibelle<short>> GetTypeLienContactList(string emptyLibelle)
		{
			return typeLienContactList.GetListWithEmptyLibelle(emptyLibelle);
		}

		/// <summary>
		/// Looks up the label in the reciprocal dictionary, using the same short id type as
		/// GetTypeLienContact.
		/// </summary>
		public string GetTypeLienContactReciproque(short id)
		{
			return typeLienReciproqueContactDictionary.ItemOrDefault(id);
		}

		public IList<IdLibelle<short>> GetTypeLienContactReciproqueList(string emptyLibelle)
		{
			return typeLienReciproqueContactList.GetListWithEmptyLibelle(emptyLibelle);
		}
	}
}
