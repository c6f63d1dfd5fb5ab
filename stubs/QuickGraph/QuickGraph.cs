// Stand-in for QuickGraph: the graph types the client uses, under QuickGraph's names, built on QuikGraph.
namespace QuickGraph
{
    public interface IBidirectionalGraph<TVertex, TEdge> : QuikGraph.IBidirectionalGraph<TVertex, TEdge>
        where TEdge : QuikGraph.IEdge<TVertex>
    {
    }

    public class BidirectionalGraph<TVertex, TEdge> : QuikGraph.BidirectionalGraph<TVertex, TEdge>, IBidirectionalGraph<TVertex, TEdge>
        where TEdge : QuikGraph.IEdge<TVertex>
    {
    }

    public class TaggedEdge<TVertex, TTag> : QuikGraph.TaggedEdge<TVertex, TTag>
    {
        public TaggedEdge(TVertex source, TVertex target, TTag tag) : base(source, target, tag)
        {
        }
    }
}
