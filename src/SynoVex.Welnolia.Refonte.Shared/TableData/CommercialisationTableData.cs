/*
 * Lookup tables for ReseauDeVente and Type entries. Each is an ordered list of id/label pairs,
 * exposed as-is or through GetListWithEmptyLibelle, plus a dictionary by id filled by a subclass.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{

	public abstract class CommercialisationTableData
	{

		protected volatile IList<IdLibelle<short>> m_ReseauDeVenteList;
		public IList<IdLibelle<short>> ReseauDeVenteList { get { return m_ReseauDeVenteList; } }
		protected volatile IDictionary<short, string> m_ReseauDeVenteDictionary;

		protected volatile IList<IdLibelle<byte>> m_TypeList;
		public IList<IdLibelle<byte>> TypeList { get { return m_TypeList; } }
		protected volatile IDictionary<byte, string> m_TypeDictionary;

		public string GetReseauDeVente(short id)
		{
			return m_ReseauDeVenteDictionary.ItemOrDefault(id);
		}

		public string GetReseauDeVente(short? id)
		{
			return m_ReseauDeVenteDictionary.ItemOrDefault(id);
		}

		public IList<IdLibelle<short>> GetReseauDeVenteList(string emptyLibelle)
		{
			return m_ReseauDeVenteList.GetListWithEmptyLibelle(emptyLibelle);
		}


		/// <summary>
		/// These GetType overloads take an id, so they sit beside object.GetType() rather than
		/// hiding it; a call with no argument still returns the runtime type.
		/// </summary>
		public string GetType(byte id)
		{
			return m_TypeDictionary.ItemOrDefault(id);
		}

		public string GetType(byte? id)
		{
			return m_TypeDictionary.ItemOrDefault(id);
		}

		public IList<IdLibelle<byte>> GetTypeList(string emptyLibelle)
		{
			return m_TypeList.GetListWithEmptyLibelle(emptyLibelle);
		}
	}
}
