/*
 * Generates one piece of content per item of a collection, in the manner of an ItemsControl. The
 * ItemsSource attribute is evaluated to an IEnumerable. On the first item, the node decides where
 * results go: into the IsItemsHost element of a generated ItemsPanel, or into a private list of
 * Results. It also picks the template, either the ItemTemplate attribute or the single child node.
 * Each item is then generated with the item itself as the data context and added, with nested
 * lists of Results flattened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Captures an &lt;ItemsControl.ItemTemplate&gt;
	/// </summary>
	internal class ItemsContentNode : ElementNode
	{
		private const string ItemsSourceAttributeName = "ItemsSource";
		private readonly object m_ItemsSourceDefinition;


		public ItemsContentNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, string key)
			: base(attributes, childNodes, key, null)
		{
			// ItemsSource is removed so it is not treated as an ordinary attribute, and a missing
			// ItemsSource fails at construction rather than at generation.
			if (attributes.TryGetValue(ItemsSourceAttributeName, out m_ItemsSourceDefinition))
				attributes.Remove(ItemsSourceAttributeName);
			else
				throw new System.Exception("Missing " + ItemsSourceAttributeName);
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			// A null data context produces nothing, before Visibility or ItemsSource is evaluated.
			if (dataContext == null)
				return null;

			if (!IsVisible(generatorContext, dataContext))
				return null;

			Result templateResult = EvaluateValue(m_ItemsSourceDefinition, typeof(System.Collections.IEnumerable), generatorContext, dataContext, true);
			if (templateResult.Value == null)
				return null;
			
			object returnValue = null;
			IAddChild addChild = null;
			Node itemTemplate = null;
			foreach (object item in (System.Collections.IEnumerable)templateResult.Value)
			{
				// Setup is deferred to the first item, so an empty source generates no panel and
				// the method returns null.
				if (returnValue == null)
				{
					// if we have an items panel defined we will generate it and set it as the return value
					// if we don't have an items panel defined we will return a list of objects
					object itemsPanel;
					if (Attributes.TryGetValue("ItemsPanel", out itemsPanel))
					{
						Result itemsPanelResult = ((Node)itemsPanel).Generate(generatorContext, dataContext);
						if (itemsPanelResult.ItemsHost == null)
							throw new System.Exception("Can't find IsItemsHost attribute in ItemsPanel");
						returnValue = itemsPanelResult.Value;
						// Items go to the marked host rather than to the panel root, which may be
						// an element around it.
						addChild = itemsPanelResult.ItemsHost as IAddChild;
						if (addChild == null)
							throw new System.Exception("Items host must implement IAddChild");
					}
					else
					{
						ResultList resultList = new ResultList();
						addChild = resultList; // we use a private class that implements the required interface 
						returnValue = resultList;
					}

					object itemTemplateSetting;
					if (Attributes.TryGetValue("ItemTemplate", out itemTemplateSetting))
						itemTemplate = (Node)itemTemplateSetting;
					else if (ChildNodes.Count == 1)
						itemTemplate = ChildNodes.First();
					else
						throw new System.Exception("Can't find an item template to generate the items");
				}

				// A null item result is dropped by Add.
				var itemResult = itemTemplate.Generate(generatorContext, item);

				Add(addChild, itemResult);
			}

			if (returnValue != null)
				return new Result(returnValue);

			return null;
		}


		/// <summary>
		/// With a ResultList target, the Result itself is kept so its key survives; with a panel
		/// host, only the value is added. A template result holding [A, [B, C]] adds A, B and C in
		/// that order.
		/// </summary>
		private static void Add(IAddChild addChild, Result result)
		{
			if (result == null)
				return;
			if (result.Value is IEnumerable<Result>)
			{
				foreach (Result subResult in (IEnumerable<Result>)result.Value)
					Add(addChild, subResult);
			}
			else
				addChild.AddChild(addChild is ResultList ? result : result.Value);
		}


		public override Type Type
		{
			get { return GetType(); }
		}


		/// <summary>
		/// Lets a list of Results stand in for a panel; the returned Result wraps this list, which
		/// TemplateNode and FlowElementNode flatten. Text cannot be added.
		/// </summary>
		protected class ResultList : List<Result>, IAddChild
		{
			public void AddChild(object value)
			{
				Add((Result)value);
			}

			public void AddText(string text)
			{
				throw new NotSupportedException();
			}
		}
	}
}
