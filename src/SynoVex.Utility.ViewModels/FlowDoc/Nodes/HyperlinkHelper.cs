using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// Attached Command property for hyperlinks. A click runs the command with the link's
	/// CommandParameter, and routed commands also get its CommandTarget.
	/// </summary>
	public class HyperlinkHelper
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(HyperlinkHelper), new UIPropertyMetadata(null,
			delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
			{
				Hyperlink link = obj as Hyperlink;
				if (link != null)
				{
					// Setting any value that is not a command, including null, detaches the
					// handlers.
					if (args.NewValue is ICommand)
						AddHandlers(link);
					else
						RemoveHandlers(link);
				}
			}));

		public static ICommand GetCommand(DependencyObject obj)
		{
			return (ICommand)obj.GetValue(CommandProperty);
		}

		public static void SetCommand(DependencyObject obj, ICommand value)
		{
			obj.SetValue(CommandProperty, value);
		}

		private static void AddHandlers(Hyperlink link)
		{
			if (link != null)
			{
				// Removing first keeps repeated sets from subscribing the handler twice, which
				// would run the command twice per click. The handler is static and holds nothing
				// alive, so it stays through an unload and a reload of the link.
				RemoveHandlers(link);
				link.Click += link_Click;
			}
		}

		private static void RemoveHandlers(Hyperlink link)
		{
			if (link != null)
			{
				link.Click -= link_Click;
			}
		}

		private static void link_Click(object sender, RoutedEventArgs e)
		{
			Hyperlink link = sender as Hyperlink;
			ICommand command = GetCommand(link);
			if (command != null)
			{
				// A routed command needs a target; the link itself is used when CommandTarget is
				// not set.
				if (command is RoutedCommand)
				{
					RoutedCommand routedCommand = (RoutedCommand)command;
					IInputElement commandTarget = link.CommandTarget == null ? link : link.CommandTarget;
					if (routedCommand.CanExecute(link.CommandParameter, commandTarget))
						routedCommand.Execute(link.CommandParameter, commandTarget);
				}
				else if (command.CanExecute(link.CommandParameter))
					command.Execute(link.CommandParameter);
			}
		}
	}
}
