using System;
using System.Collections.Generic;
using System.Windows;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Represents any node in the tree. Can have attributes and children nodes
	/// </summary>
	internal abstract class ElementNode : NodeWithChildren
	{
		private const string IsItemsHostAttributeName = "IsItemsHost";
		private const string VisibilityAttributeName = "Visibility";

		protected readonly string m_Key;
		protected readonly IDictionary<string, object> Attributes;
		protected readonly bool m_IsItemsHost;
		private readonly Type m_Type;
		private readonly object m_VisibilityDefinition;

		/// <summary>
		/// Takes over the attributes dictionary: IsItemsHost is always removed from it, and
		/// Visibility is removed when kept aside, so later property reflection never sees them. A
		/// null type means the node builds no object of its own.
		/// </summary>
		protected ElementNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, string key, Type type)
			: base(childNodes)
		{
			m_Key = key;
			m_Type = type;

			// we grab the IsItemsHost and Visibility attributes from the attributes collection
			// and remove them, so reflection doesn't look for properties named IsItemsHost and Visibility
			object value;
			// Convert.ToBoolean accepts a bool or a string such as "True"; any other string throws
			// a FormatException.
			if (attributes.TryGetValue(IsItemsHostAttributeName, out value))
			{
				m_IsItemsHost = Convert.ToBoolean(value);
				attributes.Remove(IsItemsHostAttributeName);
			}

			// We temporarily save the visibility definition and we will set it after construction of the object.
			// But we don't remvoe the attribute because we want to be able to do dynamic visibility which is implemeted with
			// generation of a visible element.
			if (attributes.TryGetValue(VisibilityAttributeName, out value))
			{
				// the visibility attribute is used if the object we want to generate doesn't have the Visibility property
				// for example conditional node, which is a template node
				if (type == null || type.GetProperty(VisibilityAttributeName) == null)
				{
					m_VisibilityDefinition = value;
					attributes.Remove(VisibilityAttributeName);
				}
			}

			Attributes = attributes;
		}


		public override Type Type
		{
			get
			{
				return m_Type;
			}
		}


		/// <summary>
		/// Attribute values are either nested nodes, generated in the same data context, or binding
		/// definitions that the generator context resolves to the requested type. Nested nodes
		/// ignore the track flag.
		/// </summary>
		protected static Result EvaluateValue(object value, Type type, GeneratorContext generatorContext, object dataContext, bool track)
		{
			Result result;

			if (value is Node) // the attribute is another node
				result = ((Node)value).Generate(generatorContext, dataContext);
			else
				result = new Result(generatorContext.EvaluateBinding(value, dataContext, track, type));

			return result;
		}


		/// <summary>
		/// Should this element be generated
		/// </summary>
		protected bool IsVisible(GeneratorContext generatorContext, object dataContext)
		{
			// do we have a definition for the visibility
			if (m_VisibilityDefinition != null)
			{
				// A null result counts as hidden, so an unresolved binding suppresses the element
				// instead of showing it. Hidden and Collapsed are treated alike.
				Result result = EvaluateValue(m_VisibilityDefinition, typeof(Visibility), generatorContext, dataContext, true);
				if (result.Value == null)
					return false;

				// we don't need to set the visibility property - we simply don't generate the entity
				return (((Visibility)result.Value) == Visibility.Visible);
			}

			return true;
		}


		protected bool HasVisibilityDefinition
		{
			get
			{
				return m_VisibilityDefinition != null;
			}
		}
	}
}
