/*
 * Generates content from a template chosen at run time. The Template attribute is evaluated
 * against the data context and turned into a Node, and that node is generated, optionally against
 * a separate data context taken from TemplateDataContext. The parsed node is cached together with
 * the template value it came from, so parsing happens again only when the evaluated value is a
 * different instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// This is a node that takes an xml template and binds a definition to it
	/// </summary>
	internal class FlowDocumentTemplateNode : ElementNode
	{
		private readonly object m_TemplateDefinition;
		private readonly object m_TemplateDataContextDefinition;
		/// <summary>
		/// Compared by reference with each newly evaluated template value; a new instance with
		/// equal content still causes a reparse.
		/// </summary>
		private object m_PreviousTemplateValue;
		private Node m_ParsedTemplate;


		public FlowDocumentTemplateNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, string key)
			: base(attributes, childNodes, key, null)
		{
			if (!Attributes.TryGetValue("Template", out m_TemplateDefinition))
				throw new System.Exception("FlowDocumentTemplate should define the property 'Template'");

			Attributes.TryGetValue("TemplateDataContext", out m_TemplateDataContextDefinition);
		}


		public override Type Type
		{
			get
			{
				return GetType();
			}
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			if (!IsVisible(generatorContext, dataContext))
				return null;

			Result templateResult = EvaluateValue(m_TemplateDefinition, typeof(object), generatorContext, dataContext, true);
			if (templateResult == null)
				return null;
			object templateValue = templateResult.Value;

			// check to see if our template has changed
			if (templateValue != m_PreviousTemplateValue)
			{
				// and parse it again
				if (templateValue == null)
					m_ParsedTemplate = null;
				else
				if (templateValue is Node)
					m_ParsedTemplate = (Node)templateValue;
				else
				if (templateValue is XmlNode)
					m_ParsedTemplate = new Parser(generatorContext.TypeLoader).Parse((XmlNode)templateValue);
				else
				if (templateValue is IEnumerable<XmlNode>)
				{
					// SingleOrDefault yields null for an empty sequence, which makes Generate
					// return null, and it throws when there is more than one node.
					XmlNode singleNode = ((IEnumerable<XmlNode>)templateValue).SingleOrDefault();
					m_ParsedTemplate = (singleNode == null) ? null : new Parser(generatorContext.TypeLoader).Parse(singleNode);
				}
				else
					throw new System.Exception("Unexpected type " + templateValue.GetType() + " for template");

				m_PreviousTemplateValue = templateValue;
			}

			if (m_ParsedTemplate == null)
				return null;

			// When TemplateDataContext is given, its evaluated value replaces the incoming data
			// context for the whole template.
			if (m_TemplateDataContextDefinition != null)
				dataContext = EvaluateValue(m_TemplateDataContextDefinition, typeof(object), generatorContext, dataContext, true).Value;

			return m_ParsedTemplate.Generate(generatorContext, dataContext);
		}
	}
}
