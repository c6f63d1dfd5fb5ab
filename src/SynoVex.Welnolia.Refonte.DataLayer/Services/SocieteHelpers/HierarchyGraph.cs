/*
 * Holds a hierarchy as a graph. Nodes are stored in six dictionaries keyed by int id, one per
 * entity kind, and parent-to-child relations are kept in a single flat edge list.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
	/// <summary>
	/// The constructor creates every collection empty, so none of them is null. Filling them is
	/// left to the caller.
	/// </summary>
	internal class HierarchyGraph<TNodePayload, TEdgePayload>
	{
		public Dictionary<int, HierarchyGraphNode<TNodePayload>> AJNodeDictionary { get; private set; }

		public Dictionary<int, HierarchyGraphNode<TNodePayload>> DCNodeDictionary { get; private set; }

		public Dictionary<int, HierarchyGraphNode<TNodePayload>> DENodeDictionary { get; private set; }

		public Dictionary<int, HierarchyGraphNode<TNodePayload>> MNodeDictionary { get; private set; }

		public Dictionary<int, HierarchyGraphNode<TNodePayload>> SNodeDictionary { get; private set; }

		public Dictionary<int, HierarchyGraphNode<TNodePayload>> ENodeDictionary { get; private set; }

		public List<HierarchyGraphEdge<TEdgePayload>> EdgeList { get; private set; }

		public HierarchyGraph()
		{
			AJNodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			DCNodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			DENodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			MNodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			SNodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			ENodeDictionary = new Dictionary<int, HierarchyGraphNode<TNodePayload>>();
			EdgeList = new List<HierarchyGraphEdge<TEdgePayload>>();
		}
	}//class

	/// <summary>
	/// A parent-to-child relation between two entity references. The endpoints and the owner flag
	/// are fixed at construction.
	/// </summary>
	internal class HierarchyGraphEdge<TEdgePayload>
	{
		public EntiteReference Parent { get; private set; }
		public EntiteReference Enfant { get; private set; }
		public bool IsProprietaire { get; private set; }

		/// <summary>
		/// Unlike the other members, the payload can be set after the edge is created.
		/// </summary>
		public TEdgePayload Payload { get; set; }

		public HierarchyGraphEdge(EntiteReference parent, EntiteReference enfant, bool isProprietaire)
		{
			Parent = parent;
			Enfant = enfant;
			IsProprietaire = isProprietaire;
		}
	}
}
