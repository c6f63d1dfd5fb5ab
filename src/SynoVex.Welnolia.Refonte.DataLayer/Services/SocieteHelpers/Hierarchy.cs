/*
 * Defines two generic node types that attach a caller-chosen payload to an entity reference: one
 * links into a tree through child lists, the other carries ancestor and offspring flags.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
    internal class HierarchyNode<TPayload>
    {
        public EntityBase EntityBase { get; set; }
        public EntiteReference EntiteReference { get; set; }
        public TPayload Payload { get; set; }
        /// <summary>
        /// Starts null, and only code in this assembly can assign it.
        /// </summary>
        public IList<HierarchyNode<TPayload>> Children { get; internal set; }
    }

    internal class HierarchyGraphNode<TNodePayload>
    {
        public EntiteReference EntiteReference { get; private set; }
        /// <summary>
        /// Only the constructor sets these flags, and nothing stops both being true.
        /// </summary>
        public bool IsAncestor { get; private set; }
        public bool IsOffspring { get; private set; }

        public TNodePayload Payload { get; set; }

        public HierarchyGraphNode(EntiteReference entiteReference, bool isAncestor, bool isOffspring)
        {
            EntiteReference = entiteReference;
            IsAncestor = isAncestor;
            IsOffspring = isOffspring;
        }
    }
}
