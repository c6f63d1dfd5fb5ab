/*
 * Shows the title groups of one record, whose id is given to the constructor, lets the user edit
 * each group's mentions as text, and sends them back through the enregistrement domain service.
 * Refresh loads the contents, builds one LocalGroupeDeTitres per group in the same order, and
 * binds that list to the items control. Submit copies the edited text back into the loaded
 * contents by position before calling the update. Both methods share the loaded contents and the
 * local list, so Submit depends on an earlier successful Refresh, which the Loaded handler starts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
	/// <summary>
	/// Interaction logic for GroupesDeTitresMainContent.xaml
	/// </summary>
	public partial class GroupesDeTitresMainContent : UserControl
	{
		readonly int m_IdIsu;
		GroupesDeTitresContenus m_GroupesDeTitresContenus;
		/// <summary>
		/// Parallel to GroupesDeTitres in the loaded contents: entry n is built from group n, and
		/// Submit writes back by that same index.
		/// </summary>
		List<LocalGroupeDeTitres> m_LocalGroupesDeTitres;
		readonly EnregistrementEditViewModel m_EnregistrementEditViewModel;

		public GroupesDeTitresMainContent(int idIsu, EnregistrementEditViewModel enregistrementEditViewModel)
		{
			if (enregistrementEditViewModel == null)
				throw new ArgumentNullException("enregistrementEditViewModel");

			m_EnregistrementEditViewModel = enregistrementEditViewModel;

			InitializeComponent();

			m_IdIsu = idIsu;
			// The commands are bound from XAML, which resolves them because DataContext is the
			// control itself.
			SaveCommand = new DelegateCommand(Save);
			ReloadCommand = new DelegateCommand(Refresh);

			DataContext = this;
		}

		public OpenFichesDialogueViewModel OpenFichesDialogueMentions { get; private set; }

		public ICommand SaveCommand { get; private set; }
		public ICommand ReloadCommand { get; private set; }

		public void Submit()
		{
			// On fait la séparation en lignes

			// On copie les mentions saisies dans le context du DataGrid dans les ClassesWelnolia
			int i = 0;
			// The counter pairs each local entry with the group at the same position; this only
			// holds while the list is built in Refresh's order.
			foreach (LocalGroupeDeTitres localGroupeDeTitres in m_LocalGroupesDeTitres)
			{
				// Turns the newline-joined text typed by the user back into a list of lines.
				m_GroupesDeTitresContenus.GroupesDeTitres[i++].Mentions = localGroupeDeTitres.Mentions.SplitAndTrimLines(true); 
			}

			m_GroupesDeTitresContenus.PrepareForUpdate();

			try
			{
				using (ServiceHolder<IEnregistrementDomainService> sh = ServiceFactory.CreateService<IEnregistrementDomainService>())
				{
					sh.Proxy.UpdateGroupesDeTitresContenus(m_GroupesDeTitresContenus);
				}
			}
			catch (OptimisticLockViolationException v)
			{
				UIVisualizerService.ShowExceptionError(v, false);
				m_EnregistrementEditViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.UpdateFailed });
			}
			catch (InvalidStateException ex)
			{
				UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", ex.Message);
				m_EnregistrementEditViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.UpdateFailed });
			}
			catch (Exception exc)
			{
				// Other failures are only reported, and the parent is not told that the update
				// failed.
				ExceptionDiagnostics.ShowExceptionMessageBox("Envoyer", exc);
			}

			m_EnregistrementEditViewModel.Refresh(null);
		}
		public void Refresh()
		{
			try
			{
				// Cleared first so the control does not keep showing stale groups while reloading
				// or after a failure.
				XamlGroupesItemsControl.ItemsSource = null;

				try
				{
					using (ServiceHolder<IEnregistrementDomainService> sh = ServiceFactory.CreateService<IEnregistrementDomainService>())
					{
						m_GroupesDeTitresContenus = sh.Proxy.GetGroupesDeTitresContenus(m_IdIsu);
					}
					OpenFichesDialogueMentions = new OpenFichesDialogueViewModel(m_GroupesDeTitresContenus.IdEnregistrement, 1183, -1);
					OpenFichesDialogueMentions.Reload(m_GroupesDeTitresContenus._FichesDialogueList);
					XamlFD.DataContext = this;

					IsEnabled = true;
				}
				catch (InvalidStateException ex)
				{
					UIVisualizerService.ShowWarning(MessageBoxReply.OK, "Cette fiche n'est plus à jour et doit être rechargée", ex.Message);
					m_EnregistrementEditViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.UpdateFailed });
				}
				catch (Exception ex)
				{
					ExceptionDiagnostics.ShowExceptionMessageBox("Changer l'ordre des titres", ex);
					// The control stays disabled until a later Refresh succeeds.
					IsEnabled = false;
					return;
				}

				m_LocalGroupesDeTitres = new List<LocalGroupeDeTitres>();
				// Numbering starts at 1: with three groups, the entries get 1, 2 and 3.
				int groupNumber = 0;
				foreach (GroupesDeTitresContenus.GroupeDeTitre td in m_GroupesDeTitresContenus.GroupesDeTitres)
				{
					// Both mention lists are joined with "\n", so two mentions a and b become the
					// text "a\nb", one mention per line, which Submit splits again.
					LocalGroupeDeTitres localgtd
						= new LocalGroupeDeTitres
						{
							Numero = ++groupNumber,
							Titres = td.Titres,
							MentionsCalculees = td._MentionsCalculees.IdsToString(s => s, "\n", int.MaxValue),
							Mentions = td.Mentions.IdsToString(s => s, "\n", int.MaxValue)
						};

					m_LocalGroupesDeTitres.Add(localgtd);
				}
				XamlGroupesItemsControl.ItemsSource = m_LocalGroupesDeTitres;
			}
			catch (CalipseException exc)
			{
				// Errors from building or binding the list are only traced, with no message shown
				// to the user.
				Trace.WriteLine(exc);
			}
			catch (Exception exc)
			{
				Trace.WriteLine(exc);
			}
		}

		void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Refresh();
		}

		void Save()
		{
			// Runs before Submit, which reads the mentions from the bound local entries.
			UIControls.Utils.UpdateFocusedField();
			Submit();
		}

		/// <summary>
		/// One row of the items control: Mentions holds the editable text and MentionsCalculees the
		/// computed mentions, both one per line.
		/// </summary>
		private class LocalGroupeDeTitres
		{
			public int Numero { get; set; }
			public IList<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<int>> Titres { get; set; }
			public string MentionsCalculees { get; set; }
			public string Mentions { get; set; }
		}
	}
}
