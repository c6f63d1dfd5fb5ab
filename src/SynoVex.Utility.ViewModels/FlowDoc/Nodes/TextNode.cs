/*
 * Holds literal text. FlowElementNode passes it straight to AddText, and Generate otherwise
 * returns the text as a plain value.
 */
using System;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Captures a TextElement
	/// </summary>
	internal class TextNode : Node
	{
		public readonly string Text;


		public TextNode(string text)
		{
			Text = text;
		}


		public override Type Type
		{
			get
			{
				return typeof(string);
			}
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			return new Result(Text);
		}
	}
}
