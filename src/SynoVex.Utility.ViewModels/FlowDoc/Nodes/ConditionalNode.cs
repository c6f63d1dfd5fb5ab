/*
 * A template node that generates its children only while its Visibility attribute evaluates to
 * Visible, and returns null otherwise.
 */
using System.Collections.Generic;
using System.Windows;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Conditional node
	/// </summary>
	internal class ConditionalNode : TemplateNode
	{
		/// <summary>
		/// ElementNode is given a null type here, so it keeps any Visibility attribute as the
		/// definition; the check fails only when that attribute is absent.
		/// </summary>
		public ConditionalNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, string key)
			: base(attributes, childNodes, key)
		{
			if (!HasVisibilityDefinition)
				throw new System.Exception("Conditional node needs Visibility attribute");
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			if (!IsVisible(generatorContext, dataContext))
				return null;

			return base.Generate(generatorContext, dataContext);
		}
	}
}
