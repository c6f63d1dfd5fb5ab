/*
 * Groups its child nodes without producing an element of its own. Each child is generated against
 * the same data context, and the results are collected into one list that carries this node's key
 * and any single items host.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// This node doesn't nest. It has one set of attributes applicable to all its children
	/// </summary>
	internal class TemplateNode : ElementNode
	{
		public TemplateNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, string key)
			: base(attributes, childNodes, key, null)
		{
		}


		public override Type Type
		{
			get { return GetType(); }
		}


		/// <summary>
		/// Child results that are themselves lists of Results are spliced in, flattening one level,
		/// and null results are skipped.
		/// </summary>
		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			List<Result> result = new List<Result>();

			object itemsHost = null;
			if (ChildNodes != null && ChildNodes.Count > 0)
			{
				foreach (var childNode in ChildNodes)
				{
					Result generatedChildNode = childNode.Generate(generatorContext, dataContext);
					if (generatedChildNode != null)
					{
						// At most one child may supply an items host; a second one throws.
						if (generatedChildNode.ItemsHost != null)
						{
							if (itemsHost == null)
								itemsHost = generatedChildNode.ItemsHost;
							else
								throw new System.Exception("The IsItemsHost attribute specified more than once");
						}
						if (generatedChildNode.Value is IEnumerable<Result>)
							result.AddRange((IEnumerable<Result>)generatedChildNode.Value);
						else
							result.Add(generatedChildNode);
					}
				}
			}

			// An empty result returns null, so a parent sees no child at all rather than an empty
			// list.
			if (result.Count > 0)
				return new Result(result, m_Key) { ItemsHost = itemsHost };
			return null;
		}
	}
}
