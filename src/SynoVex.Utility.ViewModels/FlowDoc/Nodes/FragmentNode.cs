using System;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Captures an inline of type Inline, BlockNode or FlowDocument and will create a new object at run time
	/// </summary>
	internal class FragmentNode : Node
	{
		private readonly Type m_Type;
		private readonly string m_XamlText;
		private readonly string m_Key;


		public FragmentNode(Type type, string xamlText, string key)
		{
			m_Type = type;
			m_Key = key;
			m_XamlText = xamlText;
		}


		public override Type Type
		{
			get
			{
				return m_Type;
			}
		}


		/// <summary>
		/// Parses the stored XAML on every call, so each use gets a fresh object instead of sharing
		/// one instance. The data context is not used.
		/// </summary>
		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			ParserContext parserContext = generatorContext.NewParserContext();
			return new Result(XamlReader.Parse(m_XamlText, parserContext), m_Key);
		}
	}
}
