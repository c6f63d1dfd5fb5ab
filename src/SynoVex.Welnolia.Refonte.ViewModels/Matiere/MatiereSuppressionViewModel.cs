/*
 * Runs the confirmation dialog for deleting a subject. On construction it asks the domain service,
 * in the background, what the deletion would affect and shows that message; deletion is only
 * allowed when that message is empty and a password is typed. The delete command sends the
 * password to the service and closes the dialog. Execute shows the dialog and, when the service
 * rejects the deletion, reports a wrong password and opens a fresh dialog, repeating until the
 * user cancels or the deletion succeeds; only then does it call MatiereViewModel.Delete.
 */
using System.Configuration;
using System.ServiceModel;
using System.Windows.Input;
using WelnoliaUtility;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels.Commands;


namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class MatiereSuppressionViewModel : ViewModelBase, IHavePassword
	{
		readonly int m_IdMatiere;
		readonly BackgroundProcessViewModel m_BackgroundProcess;
		string m_Text;
		/// <summary>
		/// Set by the Delete callback; Execute reads it after the dialog closes.
		/// </summary>
		bool m_DeleteError;
		string m_Password;
		bool m_UtilisationAuteur;

		public ICommand DeleteCommand { get; set; }

		/// <summary>
		/// Private, so instances come only from Execute. Text starts as a placeholder so CanDelete
		/// stays false until the impact result replaces it.
		/// </summary>
		MatiereSuppressionViewModel(int idMatiere)
		{
			this.Text = "Recherche...";
			m_DeleteError = false;
			this.DeleteCommand = new DelegateCommand(Delete, CanDelete);
			m_IdMatiere = idMatiere;

			m_BackgroundProcess = new BackgroundProcessViewModel();
			m_BackgroundProcess.Run(
				() =>
				{
					using (var serviceMatiere = ServiceFactory.CreateService<IMatiereDomainService>())
					{
						return serviceMatiere.Proxy.GetMatiereDeletionImpact(m_IdMatiere);
					}
				},
				data =>
				{
					// An empty message leaves m_Text empty, the only state in which CanDelete
					// allows deletion.
					this.Text = data.Message;
					this.UtilisationAuteur = data.UtilisationAuteur;
				});
		}

		public static bool Execute(int idMatiere)
		{
			while (true)
			{
				// A new view model on each pass, so the impact lookup runs again and the password
				// starts unset.
				var viewModel = new MatiereSuppressionViewModel(idMatiere);
				if (viewModel.ExecuteDialog("MatiereSuppression", "PlainDialogWindow", "Suppression d'une matière") != true)
				{
					return false;
				}

				if (!viewModel.m_DeleteError)
				{
					MatiereViewModel.Delete(idMatiere);
					return true;
				}

				// Reached only when the service returned false; the loop then reopens the dialog.
				UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Mot de passe incorrect", "Matière non supprimée");
			}

		}

		private void Delete()
		{
			m_BackgroundProcess.Run(
				() =>
				{
					using (var serviceMatiere = ServiceFactory.CreateService<IMatiereDomainService>())
					{
						var traceLog = ConfigurationManager.AppSettings["TraceLog"] ?? "";
						// Trace settings come from app configuration, with empty strings when a
						// key is missing.
						TraceIt trace = new TraceIt(traceLog, "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Matiere/Suppression/Supprimer");
						trace.BeginTrace();
						var result = serviceMatiere.Proxy.DeleteMatiere(m_IdMatiere, this.Password);
						trace.EndTrace();
						return result;
					}
				},
				ok =>
				{
					// The dialog is closed with true in both outcomes; Execute tells them apart
					// through m_DeleteError.
					m_DeleteError = !ok;
					this.EndDialog(true);
				});
		}

		bool CanDelete()
		{
			// Needs a non-blank password, no background call in flight and an empty impact
			// message.
			return !string.IsNullOrWhiteSpace(this.Password) && !BackgroundProcess.IsRunning && string.IsNullOrEmpty(m_Text);
		}

		public BackgroundProcessViewModel BackgroundProcess
		{
			get { return m_BackgroundProcess; }
		}

		public string Text
		{
			get
			{
				// An empty message is shown as "(néant)", while CanDelete reads the raw field.
				if (!string.IsNullOrEmpty(m_Text))
				{
					return m_Text;
				}

				return "(néant)";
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

		public bool UtilisationAuteur
		{
			get
			{
				return m_UtilisationAuteur;
			}
			set
			{
				if (value != m_UtilisationAuteur)
				{
					m_UtilisationAuteur = value;
					OnPropertyChanged("UtilisationAuteur");
				}
			}
		}

		/// <summary>
		/// Mot de passe
		/// </summary>
		public string Password
		{
			get { return m_Password; }
			set
			{
				if (value != m_Password)
				{
					m_Password = value;
					OnPropertyChanged("Password");
				}
			}
		}
	}
}
