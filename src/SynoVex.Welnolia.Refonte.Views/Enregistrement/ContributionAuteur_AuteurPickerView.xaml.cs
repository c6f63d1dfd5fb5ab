using System;
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
	/// <summary>
	/// Interaction logic for ContributionAuteur_AuteurPickerView.xaml
	/// </summary>
	public partial class ContributionAuteur_AuteurPickerView : UserControl
	{
		private Window m_ProgressWindow;

		public ContributionAuteur_AuteurPickerView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Pushes the value of the field that currently has focus before the button's own action
		/// runs.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			Utils.UpdateFocusedField();
		}
		private void CloseProgressWindow()
		{
			if (m_ProgressWindow != null)
			{
				m_ProgressWindow.Close();
				m_ProgressWindow = null;
			}
		}

		/// <summary>
		/// Same progress-window handling as the EAN search screen, but the window is built with
		/// false as its second argument.
		/// </summary>
		private void UserControl_BackgroundTaskChanged(Object sender, BackgroundTaskChangedEventArgs e)
		{
			if (e.BackgroundTask)
			{
				this.IsEnabled = false;
				// Fermeture préalable de la fenêtre de progrès, s'il y en a déjà une d'ouverte
				CloseProgressWindow();
				// Note: On veut forcer le passage en mode IndeterminateProgress sans attendre que le keep alive du
				// ribbon passe à true (parce qu'il faut attendre le refresh des status bindings pour ça).
				m_ProgressWindow = new SimpleProgressWindow(this, false)
				{
					Title = "Recherche en cours",
				};

				m_ProgressWindow.Show();
			}
			else
			{
				CloseProgressWindow();
				this.IsEnabled = true;
			}

			e.Handled = true;
		}
	}
}
