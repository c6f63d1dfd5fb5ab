/*
 * Generates every child and returns their Results packed as an array, the form FlowElementNode
 * expects when filling list and dictionary properties.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	internal class ValueNode : NodeWithChildren
	{
		public ValueNode(ICollection<Node> childNodes)
			: base(childNodes)
		{
		}


		public override Type Type
		{
			get
			{
				return typeof(Array);
			}
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			// A null child collection yields null rather than an empty array.
			if (ChildNodes == null)
				return null;
			var result = new Result[ChildNodes.Count];
			int i = 0;
			foreach (Node node in ChildNodes)
				result[i++] = node.Generate(generatorContext, dataContext);
			return new Result(result);
		}
	}
}
