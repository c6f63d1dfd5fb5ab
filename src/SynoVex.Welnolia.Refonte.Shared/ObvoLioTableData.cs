/*
 * Holds reference lookup tables and exposes them through properties and through lookups by id or
 * code. The fields are protected and are only read here. The lists and the dictionaries behind the
 * four lookup methods are volatile, so each read fetches the reference most recently stored by any
 * thread.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared
{
	public class ObvoLioTableData
	{
		#region Properties

		/// <summary>
		/// Properties return the stored collections themselves, so changes made through them are
		/// seen by every reader.
		/// </summary>
		public IList<IdLibelle<byte>> EtatMouvementList
		{
			get { return m_EtatMouvementList; }
		}

		public IList<IdLibelle<byte>> TypeEntiteList
		{
			get { return m_TypeEntiteList; }
		}

		public Dictionary<string, short> PersonnageFictifDict
		{
			get { return m_PersonnageFictifDict; }
		}

		public Dictionary<string, short> TitreReligieuxDict
		{
			get { return m_TitreReligieuxDict; }
		}

		public Dictionary<string, short> TitreNobiliaireDict
		{
			get { return m_TitreNobiliaireDict; }
		}

		public Dictionary<string, short> ProfessionDict
		{
			get { return m_ProfessionDict; }
		}

		public Dictionary<string, byte> LigneeDict
		{
			get { return m_LigneeDict; }
		}

		#endregion

		#region Fields

		protected volatile IList<IdLibelle<byte>> m_EtatMouvementList;
		protected volatile IDictionary<byte, string> m_EtatMouvementDictionary;

		protected volatile IList<IdLibelle<byte>> m_TypeEntiteList;
		protected volatile IDictionary<byte, string> m_TypeEntiteDictionary;

		protected volatile IDictionary<string, int> m_IdLocaliteFromCodeIso3166;
		protected volatile Dictionary<string, short> m_IdLangueFromCode;

		protected Dictionary<string, short> m_PersonnageFictifDict;
		protected Dictionary<string, short> m_TitreReligieuxDict;
		protected Dictionary<string, short> m_TitreNobiliaireDict;
		protected Dictionary<string, short> m_ProfessionDict;
		protected Dictionary<string, byte> m_LigneeDict;

		#endregion

		#region Methods

		public string GetEtatMouvement(byte id)
		{
			return CollectionUtils.ItemOrDefault(m_EtatMouvementDictionary, id);
		}

		public string GetTypeEntite(byte id)
		{
			return CollectionUtils.ItemOrDefault(m_TypeEntiteDictionary, id);
		}

		/// <summary>
		/// The code is lowercased with the current culture before lookup, so the keys must be
		/// stored lowercase. A null code throws NullReferenceException, as it does in
		/// GetIdLangueFromCode.
		/// </summary>
		public int GetIdLocaliteFromCodeIso3166(string code)
		{
			return CollectionUtils.ItemOrDefault(m_IdLocaliteFromCodeIso3166, code.ToLower());
		}

		public short GetIdLangueFromCode(string code)
		{
			return CollectionUtils.ItemOrDefault(m_IdLangueFromCode, code.ToLower());
		}

		#endregion
	}
}
