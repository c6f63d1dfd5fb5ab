/*
 * Exposes the movement-state and rejection-type tables for ONIX import. Each table is kept as a
 * list for display order and as a dictionary for id-to-label lookup. The four protected volatile
 * fields start null and nothing here assigns them, so the list properties return null until they
 * are filled.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using Const = SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public class ImportONIXTableData
    {
        protected volatile IList<IdLibelle<byte>> m_EtatMouvementList = null;

        protected volatile IDictionary<byte, string> m_EtatMouvementDictionary = null;

        protected volatile IList<IdLibelle<byte>> m_TypeRejetList = null;

        protected volatile IDictionary<byte, string> m_TypeRejetDictionary = null;

        public string GetEtatMouvement(byte id)
        {
            return m_EtatMouvementDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> EtatMouvementList
        {
            get { return m_EtatMouvementList; }
        }

        public string GetTypeRejet(byte id)
        {
            return m_TypeRejetDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<byte>> TypeRejetList
        {
            get { return m_TypeRejetList; }
        }
    }
}
