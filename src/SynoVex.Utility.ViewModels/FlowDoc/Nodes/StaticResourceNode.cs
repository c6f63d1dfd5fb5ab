using System;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Captures the static resource and finds it at run time
	/// </summary>
	internal class StaticResourceNode : Node
	{
		private string m_ResourceKey;


		public StaticResourceNode(string resourceKey)
		{
			m_ResourceKey = resourceKey;
		}


		public override Type Type
		{
			get
			{
				return typeof(object);
			}
		}


		/// <summary>
		/// The resource is looked up on every generation rather than at parse time, and the data
		/// context plays no part.
		/// </summary>
		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			return new Result(generatorContext.TypeLoader.FindResource(m_ResourceKey));
		}
	}
}
