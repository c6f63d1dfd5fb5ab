/*
 * Wraps another ICommand in a Freezable so it can be declared in XAML resources and pointed at a
 * command through the Command dependency property. CanExecute and Execute pass straight through to
 * the wrapped command. When Command changes, the property callback moves the CanExecuteChanged
 * subscription from the old command to the new one, so listeners on this wrapper keep hearing the
 * current inner command.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Utility.ViewModels.Commands
{
	/// <summary>
	/// Command reference.
	/// </summary>
	public class CommandReference : Freezable, ICommand
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(CommandReference), new PropertyMetadata(OnCommandChanged));


		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(CommandProperty);
			}
			set
			{
				SetValue(CommandProperty, value);
			}
		}


		/// <summary>
		/// Returns false while no command is set, so a control bound here stays disabled until
		/// Command is assigned.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return Command != null && Command.CanExecute(parameter);
		}

		public void Execute(object parameter)
		{
			Command.Execute(parameter);
		}

		public event EventHandler CanExecuteChanged;


		/// <summary>
		/// The old command is unsubscribed before the new one is subscribed, so only the current
		/// inner command can raise this wrapper's CanExecuteChanged.
		/// </summary>
		private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			CommandReference commandReference = d as CommandReference;
			ICommand oldCommand = e.OldValue as ICommand;
			ICommand newCommand = e.NewValue as ICommand;

			if (oldCommand != null)
				oldCommand.CanExecuteChanged -= commandReference.OnInnerCanExecuteChanged;
			if (newCommand != null)
				newCommand.CanExecuteChanged += commandReference.OnInnerCanExecuteChanged;
		}

		/// <summary>
		/// Re-raises the event with this wrapper as sender, so handlers see the wrapper rather than
		/// the inner command.
		/// </summary>
		private void OnInnerCanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = CanExecuteChanged;
			if (handler != null)
				handler(this, e);
		}


		/// <summary>
		/// Freezable calls this when it needs a new instance, for example while cloning.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new CommandReference();
		}
	}
}
