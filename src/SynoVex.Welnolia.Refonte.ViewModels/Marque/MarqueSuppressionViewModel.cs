/*
 * Drives the dialog that deletes a marque behind a password. The constructor starts a background
 * call that fetches the deletion impact into Text. Delete sends the password, records whether the
 * service refused it, and always closes the dialog with true. Execute reopens a fresh dialog after
 * each refusal until the user cancels or the deletion succeeds.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
	public class MarqueSuppressionViewModel : ViewModelBase, IHavePassword
	{
		public ICommand DeleteCommand
		{
			get;
			set;
		}

		/// <summary>
		/// Private, so dialogs are created only through Execute.
		/// </summary>
		private MarqueSuppressionViewModel(int idMarque)
		{
			Text = "Recherche...";
			m_DeleteError = false;
			DeleteCommand = new DelegateCommand(Delete, CanDelete);
			m_IdMarque = idMarque;
			m_BackgroundProcess = new BackgroundProcessViewModel();
			// The first delegate runs the service call in the background, and the second receives
			// its string result into Text.
			m_BackgroundProcess.Run(() =>
			{
				using (SynoVex.Utility.WCF.ServiceHolder<SynoVex.Welnolia.Refonte.ServiceContracts.IMarqueDomainService> serviceHolder = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.IMarqueDomainService>())
				{
					const string serviceName = "Societe/Marque/Suppression";
					WelnoliaUtility.TraceIt traceIt = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", serviceName);
					traceIt.BeginTrace();
					var result = serviceHolder.Proxy.GetMarqueDeletionImpact(m_IdMarque);
					traceIt.EndTrace();
					return result;
				}
			}, (string text) =>
			{
				Text = text;
				return;
			});
		}

		public static bool Execute(int idMarque)
		{
			while (true)
			{
				// Each pass builds a new view model, so the impact is fetched again and the
				// password starts empty.
				var viewModel = new MarqueSuppressionViewModel(idMarque);
				bool dialogResult = viewModel.ExecuteDialog("MarqueSuppression", "PlainDialogWindow", "Suppression d'une marque", null, null).GetValueOrDefault();
				if (!dialogResult)
				{
					return false;
				}
				// DeleteMarque on SocieteViewModel is called only after the service reported
				// success.
				if (dialogResult && !viewModel.m_DeleteError)
				{
					SocieteViewModel.DeleteMarque(idMarque);
					return true;
				}
				// Any false result from DeleteMarque leads here and reopens the dialog.
				UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Mot de passe incorrect", "Marque non supprimée");
			}
		}

		private void Delete()
		{
			m_BackgroundProcess.Run(() =>
			{
				using (SynoVex.Utility.WCF.ServiceHolder<SynoVex.Welnolia.Refonte.ServiceContracts.IMarqueDomainService> serviceHolder = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.IMarqueDomainService>())
				{
					const string serviceName = "Societe/Marque/Suppression/Supprimer";
					WelnoliaUtility.TraceIt traceIt = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", serviceName);
					traceIt.BeginTrace();
					var result = serviceHolder.Proxy.DeleteMarque(m_IdMarque, Password);
					traceIt.EndTrace();
					return result;
				}
			}, (bool ok) =>
			{
				// The dialog closes with true even on failure, and m_DeleteError lets Execute tell
				// the two cases apart.
				m_DeleteError = !ok;
				this.EndDialog(true);
				return;
			});
		}

		private bool CanDelete()
		{
			// Deletion needs a password, no call in progress and an empty impact text. While
			// loading, m_Text holds "Recherche...", so delete stays disabled. An empty impact
			// shows as "(néant)" and allows it.
			return !string.IsNullOrWhiteSpace(Password) && !BackgroundProcess.IsRunning && string.IsNullOrEmpty(m_Text);
		}

		public BackgroundProcessViewModel BackgroundProcess
		{
			get { return m_BackgroundProcess; }
		}

		public string Text
		{
			get
			{
				if (!string.IsNullOrEmpty(m_Text))
				{
					return m_Text;
				}
				else
				{
					return "(néant)";
				}
			}
			set
			{
				if (value != m_Text)
				{
					m_Text = value;
					OnPropertyChanged("Text");
				}
			}
		}

		public string Password
		{
			get
			{
				return m_Password;
			}
			set
			{
				if (value != m_Password)
				{
					m_Password = value;
					OnPropertyChanged("Password");
				}
			}
		}

		private readonly int m_IdMarque;
		private readonly BackgroundProcessViewModel m_BackgroundProcess;
		private string m_Text;
		private bool m_DeleteError;
		private string m_Password;
	}
}
