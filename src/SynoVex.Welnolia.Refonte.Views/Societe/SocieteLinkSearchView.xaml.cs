/*
 * Code-behind for a search control that disables itself and shows a progress window while a
 * background task runs, then closes the window and re-enables itself when it ends.
 */
using System.Windows;
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.UIControls;
using SimpleProgressWindow = SynoVex.Welnolia.Refonte.UIControls.SimpleProgressWindow;
using Utils = SynoVex.Welnolia.Refonte.UIControls.Utils;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
	/// <summary>
	/// Interaction logic for SocieteLinkSearchView.xaml
	/// </summary>
	public partial class SocieteLinkSearchView : UserControl
	{
		private Window m_ProgressWindow;

		public SocieteLinkSearchView()
		{
			this.InitializeComponent();
		}

		private void Button_Click( object sender, RoutedEventArgs e )
		{
			Utils.UpdateFocusedField();
		}
		private void CloseProgressWindow()
		{
			if( this.m_ProgressWindow != null )
			{
				this.m_ProgressWindow.Close();
				// Cleared so repeated calls do nothing.
				this.m_ProgressWindow = null;
			}
		}
		
		private void UserControl_BackgroundTaskChanged( object sender, BackgroundTaskChangedEventArgs e )
		{
			if (e.BackgroundTask )
			{
				this.IsEnabled = false;

				// Closes any window left from an earlier start, so at most one stays open.
				this.CloseProgressWindow();
				this.m_ProgressWindow = new SimpleProgressWindow( this, false )
				{
					Title = "Recherche en cours"
				};
				this.m_ProgressWindow.Show();
			}
			else
			{
				this.CloseProgressWindow();

				this.IsEnabled = true;
			}
		}
	}
}
