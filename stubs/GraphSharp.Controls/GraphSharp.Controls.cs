// Stand-in for GraphSharp.Controls: the members the client uses, as plain WPF controls; no layout algorithm or renderer.
using System.Windows;
using System.Windows.Controls;

namespace GraphSharp.Controls
{
    /// <summary>Holds the graph to show.</summary>
    public class GraphLayout<TVertex, TEdge, TGraph> : Control
        where TVertex : class
        where TEdge : QuikGraph.IEdge<TVertex>
        where TGraph : class, QuickGraph.IBidirectionalGraph<TVertex, TEdge>
    {
        public static readonly DependencyProperty GraphProperty =
            DependencyProperty.Register("Graph", typeof(TGraph), typeof(GraphLayout<TVertex, TEdge, TGraph>));

        public TGraph Graph
        {
            get { return (TGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }
    }

    /// <summary>Position of a vertex: X and Y of its centre.</summary>
    public static class GraphCanvas
    {
        public static readonly DependencyProperty XProperty =
            DependencyProperty.RegisterAttached("X", typeof(double), typeof(GraphCanvas), new FrameworkPropertyMetadata(double.NaN));

        public static readonly DependencyProperty YProperty =
            DependencyProperty.RegisterAttached("Y", typeof(double), typeof(GraphCanvas), new FrameworkPropertyMetadata(double.NaN));

        public static double GetX(DependencyObject obj) { return (double)obj.GetValue(XProperty); }
        public static double GetY(DependencyObject obj) { return (double)obj.GetValue(YProperty); }
    }

    public class VertexControl : Control
    {
    }

    /// <summary>An edge between two vertex controls, through its route points if any.</summary>
    public class EdgeControl : Control
    {
        public VertexControl Source { get; set; }
        public VertexControl Target { get; set; }
        public Point[] RoutePoints { get; set; }
    }
}
