using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.FlowDoc;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
	public partial class RechercheDouchageAccesView : UserControl, IBoundPrint, IBoundFocus
	{
		private Window m_ProgressWindow;

		#region Constructors
		public RechercheDouchageAccesView()
		{
			InitializeComponent();

			Loaded += RechercheDouchageAccesView_Loaded;
			Unloaded += RechercheDouchageAccesView_Unloaded;

			// par defaut, met le focus sur l'EAN
			EanBox.Dispatcher.BeginInvoke((Func<bool>)EanBox.Focus);
		}
		#endregion

		#region Event handling
		/// <summary>
		/// Disables the view while a background task runs and shows a progress window, then closes
		/// it and enables the view again when the task ends. The event is marked handled so parent
		/// controls do not react to it as well.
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
				m_ProgressWindow = new SimpleProgressWindow(this, true)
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

        /// <summary>
        /// Clearing the EAN box gives focus back to it, queued on the dispatcher so it runs after
        /// the current text change has finished.
        /// </summary>
        private void EanBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox) sender;

            if (string.IsNullOrEmpty(txt.Text))
            {
                txt.Dispatcher.BeginInvoke((Func<bool>)txt.Focus);
            }            
        }

        /// <summary>
        /// Registers this view as the print and focus service for view models while it is on
        /// screen; Unloaded removes both, so only a loaded view answers these calls.
        /// </summary>
        private void RechercheDouchageAccesView_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModelBase.ServiceProvider.Add(typeof(IBoundPrint), this);
            ViewModelBase.ServiceProvider.Add(typeof(IBoundFocus), this);
        }
		private void RechercheDouchageAccesView_Unloaded(object sender, RoutedEventArgs e)
		{
			ViewModelBase.ServiceProvider.Remove(typeof(IBoundFocus));
			ViewModelBase.ServiceProvider.Remove(typeof(IBoundPrint));
		}
		#endregion

		#region Handler helpers
		/// <summary>
		/// Safe to call repeatedly: after closing, the field is set to null, so a second call does
		/// nothing.
		/// </summary>
		private void CloseProgressWindow()
		{
			if (m_ProgressWindow != null)
			{
				m_ProgressWindow.Close();
				m_ProgressWindow = null;
			}
		}

		/// <summary>
		/// Fills the "Data/FlowDocument" template from the resources with the data context, then
		/// prints it from a viewer that is never shown on screen.
		/// </summary>
		public void Print(object dataContext)
        {
            var xmlDataProvider = (System.Windows.Data.XmlDataProvider)Resources["FlowDocument.RechercheDouchage"];
            var xmlNode = xmlDataProvider.Document.SelectSingleNode("Data/FlowDocument");

			var templateProcessor = new Processor(this, new [] { xmlNode });

		    var source = new FrameworkElement();

		    // on modifie directement le flowdocument xaml sans appliquer de style
			var flowDocument = (FlowDocument)templateProcessor.Process(source, dataContext);

            // on affiche le doc dans un viewer, puis on imprime
            var viwer = new FlowDocumentScrollViewer {Document = flowDocument};
		    viwer.Print();
        }

		/// <summary>
		/// The focus call is queued on the dispatcher rather than made directly, so it runs after
		/// any pending layout work.
		/// </summary>
		public void SetFocus()
		{
            EanBox.Dispatcher.BeginInvoke((Func<bool>)EanBox.Focus);
        }
		#endregion
	}
}
