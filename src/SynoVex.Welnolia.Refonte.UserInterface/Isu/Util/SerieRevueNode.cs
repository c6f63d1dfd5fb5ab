/*
 * Wraps a series/review node of a search-control result tree so it can serve as a tree view
 * header, keeping the data for binding and match checks.
 */
using SerieRevueNodeData = SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree.SerieRevueNode;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu.Util
{
    public class SerieRevueNode
    {
        #region Public properties
        public SerieRevueNodeData Data { get; private set; }
        #endregion Public properties

        #region Constructor
        internal SerieRevueNode(SerieRevueNodeData data)
        {
            Data = data;
        }
        #endregion Constructor
    }
}
