/*
 * A FlowElementNode for Hyperlink that handles the Command attribute itself, removing it before
 * the base class applies attributes. After the base builds the link, a binding command is attached
 * to the HyperlinkHelper Command property. Any other value is evaluated and set either on
 * Hyperlink.Command, for a routed command owned by a built-in command class, or on the
 * HyperlinkHelper property, whose click handler runs the command.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// This node needs special treatment
	/// </summary>
	internal class HyperlinkNode : FlowElementNode
	{
		private readonly object m_Command;
		private readonly bool m_HasCommand;

		public HyperlinkNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, Type type, ICollection<Node> constructorParameters, string key)
			 : base(attributes, childNodes, type, constructorParameters, key)
		{
			// The assignment records whether Command was present; removing it keeps the base
			// Generate from treating it as an ordinary property.
			if (m_HasCommand = Attributes.TryGetValue("Command", out m_Command))
				Attributes.Remove("Command");
		}


		/// <summary>
		/// Compares the owner type with the WPF built-in command classes; for example,
		/// ApplicationCommands.Copy has OwnerType ApplicationCommands.
		/// </summary>
		private static bool IsKnownType(Type commandType)
		{
			return (commandType == typeof(ApplicationCommands) ||
					commandType == typeof(EditingCommands) ||
					commandType == typeof(NavigationCommands) ||
					commandType == typeof(ComponentCommands) ||
					commandType == typeof(MediaCommands));
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			Result result = base.Generate(generatorContext, dataContext);
			if (result == null)
				return null;
			Hyperlink link = result.Value as Hyperlink;
			if (link != null && m_HasCommand)
			{
				if (m_Command is BindingBase)
				{
					BindingOperations.SetBinding(link, HyperlinkHelper.CommandProperty, (BindingBase)m_Command);
					return result;
				}

				// Evaluated with tracking off. A null command reaches the else branch and is set
				// on the HyperlinkHelper property, which removes the click handler.
				ICommand command = (ICommand)EvaluateValue(m_Command, typeof(ICommand), generatorContext, dataContext, false).Value;
				RoutedCommand routedCommand = command as RoutedCommand;
				// this function gets called quite a bit and FindResource is not the fastest method. This is why
				// I've introduced this extra function
				if (routedCommand != null && routedCommand.OwnerType != null && IsKnownType(routedCommand.OwnerType))
					link.Command = command;
				else
					HyperlinkHelper.SetCommand(link, command);
			}

			return result;
		}
	}
}
