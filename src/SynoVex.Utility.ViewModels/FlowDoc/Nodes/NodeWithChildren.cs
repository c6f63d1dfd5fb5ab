/*
 * Base for nodes that carry child nodes; it stores the collection given at construction, which can
 * be null.
 */
using System.Collections.Generic;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	internal abstract class NodeWithChildren : Node
	{
		public readonly ICollection<Node> ChildNodes;


		protected NodeWithChildren(ICollection<Node> childNodes)
		{
			ChildNodes = childNodes;
		}
	}
}
