/*
 * Exposes a single section-type label table whose protected volatile field starts null and is
 * never assigned in this class.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using Const = SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public abstract class LivresHebdoTableData
    {
        protected volatile LibelleData<byte> m_TypeRubrique = null;
        public LibelleData<byte> TypeRubrique
        {
            get { return m_TypeRubrique; }
        }
    }
}
