using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur
{
    /// <summary>A node of a ventilation tree: a facet header, a value with its count, or a step of the path already chosen.</summary>
    public class VentilateurNodeBase
    {
        private readonly List<VentilateurNodeBase> m_Children = new List<VentilateurNodeBase>();

        public string Text { get; set; }

        public int Count { get; set; }

        public bool IsExpanded { get; set; }

        /// <summary>True where choosing the node would narrow the results.</summary>
        public bool HasEffect { get; set; }

        /// <summary>Position of a chosen step in the path (0: the full list); null on the other nodes.</summary>
        public int? PathIndex { get; set; }

        public IList<VentilateurNodeBase> Children
        {
            get { return m_Children; }
        }

        public void Add(VentilateurNodeBase node)
        {
            m_Children.Add(node);
        }
    }

    public class VentilateurNode<T> : VentilateurNodeBase
    {
        public VentilateurNodeId<T> NodeId { get; set; }
    }
}
