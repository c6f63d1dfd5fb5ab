/*
 * Exposes a getter-only property returning a list of BlockGestionData entries.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    public interface IGestionBlockGestionDataList
    {
        IList<BlockGestionData> BlockGestionDataList { get; }
    }
}
