/*
 * Dialog that deletes a commercial department after a password check. The constructor asks the
 * domain service for the deletion impact in the background and shows the answer as Text. The
 * delete command stays disabled until that answer is empty, a password is typed and no background
 * work runs. Execute loops on the dialog: it returns false on cancel, and returns true after a
 * successful deletion, which it also applies to SocieteViewModel. A failed deletion shows a
 * warning and reopens a fresh dialog.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DepartementCommercialSuppressionViewModel : ViewModelBase, IHavePassword
	{
		private readonly Int32 m_IdDepartementCommercial;
		private readonly BackgroundProcessViewModel m_BackgroundProcess;

		private String m_Text;
		private Boolean m_DeleteError;
		private String m_Password;

		public BackgroundProcessViewModel BackgroundProcess
		{
			get { return m_BackgroundProcess; }
		}

		public ICommand DeleteCommand { get; set; }

		private DepartementCommercialSuppressionViewModel(Int32 idDepartementCommercial)
		{
			// Non-empty until the impact lookup answers, which keeps deletion disabled meanwhile.
			Text = "Recherche...";
			m_DeleteError = false;
			DeleteCommand = new DelegateCommand(Delete, CanDelete);
			m_IdDepartementCommercial = idDepartementCommercial;
			m_BackgroundProcess = new BackgroundProcessViewModel();
			m_BackgroundProcess.Run(() =>
			{
				using (var serviceHolderDomain = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
				{
					return serviceHolderDomain.Proxy.GetDepartementCommercialDeletionImpact(m_IdDepartementCommercial);
				}
			}, text => { Text = text; });
		}

		public static Boolean Execute(Int32 idDepartementCommercial)
		{
			// Each pass builds a new view model, so the impact lookup and password entry start
			// over after a failure.
			while (true)
			{
				var viewModel = new DepartementCommercialSuppressionViewModel(idDepartementCommercial);
				var dialogResult = viewModel.ExecuteDialog("DepartementCommercialSuppression", "PlainDialogWindow", title: "Suppression d'un département commercial") ?? false;
				if (!dialogResult)
				{
					return false;
				}
				if (dialogResult && !viewModel.m_DeleteError)
				{
					SocieteViewModel.DeleteDepartementCommercial(idDepartementCommercial);
					return true;
				}
				// A false answer from the service is reported as a wrong password before the loop
				// reopens the dialog.
				UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Mot de passe incorrect", "Département commercial non supprimé");
			}
		}

		private void Delete()
		{
			m_BackgroundProcess.Run(() =>
			{
				using (var serviceHolderDomain = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
				{
					return serviceHolderDomain.Proxy.DeleteDepartementCommercial(m_IdDepartementCommercial, Password);
				}
			}, delegate(Boolean ok)
			{
				// The dialog always ends with true; the outcome travels in m_DeleteError for
				// Execute to read.
				m_DeleteError = !ok;
				this.EndDialog(true);
			});
		}

		private Boolean CanDelete()
		{
			// Reads m_Text rather than Text, because Text shows "(néant)" for an empty impact; any
			// impact text blocks deletion.
			return !String.IsNullOrWhiteSpace(Password) && !BackgroundProcess.IsRunning && String.IsNullOrEmpty(m_Text);
		}

		public String Text
		{
			get { return String.IsNullOrEmpty(m_Text) ? "(néant)" : m_Text; }
			set
			{
				if (value == m_Text)
				{
					return;
				}
				m_Text = value;
				OnPropertyChanged("Text");
			}
		}

		public String Password
		{
			get { return m_Password; }
			set
			{
				if (value == m_Password)
				{
					return;
				}
				m_Password = value;
				OnPropertyChanged("Password");
			}
		}
	}
}
