using System;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Base node class
	/// </summary>
	internal abstract class Node
	{
		/// <summary>
		/// The type this node produces. It is matched against constructor parameter types when a
		/// constructor is selected.
		/// </summary>
		public abstract Type Type
		{
			get;
		}


		/// <summary>
		/// Generates the object type corresponding to this node
		/// </summary>
		public abstract Result Generate(GeneratorContext generatorContext, object dataContext);
	}
}
