/*
 * Non-generic GraphSharp layout for object vertices joined by edges that carry object tags.
 */
using System;
using GraphSharp.Controls;
using QuickGraph;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	public class TaggedGraphLayout : GraphLayout<Object, TaggedEdge<Object, Object>, IBidirectionalGraph<object, TaggedEdge<Object, Object>>>
	{
	}
}
