/*
 * Shows one contact's record as a fiche whose six parts each swap a different view model into
 * MainContent. The constructor builds the commands, checks that the reference is a contact, gets
 * the shared SocieteViewModel for it, builds the parts from the commands, sets the title and shows
 * the synthesis without reloading. The signalétique, links and contact-links parts load their own
 * data from the contact Id. After a part saves, MainContent_FicheChanged chooses which part to
 * reopen.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactEditViewModel : FicheEntiteViewModel
	{
		/// <summary>
		/// Shared record obtained through FindOrCreate. The synthesis and compare/merge parts and
		/// the title read it, and ActivateSynthese reloads it.
		/// </summary>
		private SocieteViewModel m_SocieteViewModel;

		/// <summary>
		/// Each command is given to its fiche part and is also passed to SetSelectedIndexTo when
		/// that part is shown.
		/// </summary>
		private ICommand m_ActivateSyntheseCommand;
		private ICommand m_ActivateSignaletiqueCommand;
		private ICommand m_ActivateLienContactableCollectionCommand;
		private ICommand m_ActivateLienContactCollectionCommand;
		private ICommand m_ActivateCompareMergeCommand;
		private ICommand m_ActivateSuppressionCommand;

		public ContactEditViewModel(EntiteReference entiteReference)
			: base(entiteReference)
		{
			// Must run before ConstructFicheParts, which reads these command fields; otherwise the
			// parts would be built with null commands.
			ConstructCommands();

			if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdContact)
			{
				throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ContactEditViewModel");
			}

			m_SocieteViewModel = SocieteViewModel.FindOrCreate(entiteReference);

			ConstructFicheParts();

			UpdateTitleAndTooltip();

			//L'initialisation de l'affichage doit se faire ici, pas dans le FicheEntiteViewModel.
			//Soucis de  mécanime de déclenchement des évènements entre la page nouvelle fiche (BandeauxDeNavigationViewModel) & la page contact (ContactEditViewModel)
			//=> Quand on arrive sur la fiche contact, le BandeauxDeNavigationViewModel.ActiveFicheEntite virtual appelé ensuite fait un refresh=>on perd l'affichage de la synthèse.
			//+Puis la mise à jour du référentiel est écrasée.

			ActivateSyntheseNoReload();
		}

		/// <summary>
		/// After UpdatedLienContactable, which the links part's save returns, a fresh links part is
		/// opened. After UpdatedLienContact the contact-links part is opened. Any other change, or
		/// an argument that is not a FicheChangedExtraInfo such as null, reloads the shared record
		/// and shows the synthesis.
		/// </summary>
		protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
		{
			var ficheChangedExtraInfo = extraInfo as FicheChangedExtraInfo;
			if (ficheChangedExtraInfo != null)
			{
				switch (ficheChangedExtraInfo.Change)
				{
					case FicheChangedExtraInfo.ChangeType.UpdatedLienContactable:
						ActivateLienContactableCollection();
						return;

					case FicheChangedExtraInfo.ChangeType.UpdatedLienContact:
						ActivateLienContactCollection();
						return;
				}
			}

			ActivateSynthese();
		}

		private void ConstructFicheParts()
		{
			if (EntiteReference == null)
			{
				return;
			}

			FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
			FicheParts.Add(new FichePartViewModel(m_ActivateLienContactableCollectionCommand) { Apercu = "Liens" });
			FicheParts.Add(new FichePartViewModel(m_ActivateLienContactCollectionCommand) { Apercu = "Lien entre contacts" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
			FicheParts.Add(new FichePartViewModel(m_ActivateCompareMergeCommand) { Apercu = "Comparer/Fusionner" });
		}

		/// <summary>
		/// There are three cases. With no shared record the title is a new-contact title. A record
		/// without Data builds the number from the reference Id through NoCalipse. Otherwise the
		/// title and tooltip come from Data.
		/// </summary>
		private void UpdateTitleAndTooltip()
		{
			if (m_SocieteViewModel == null)
			{
				Title = "Nouveau contact";
				ToolTip = "";
				return;
			}

			if (m_SocieteViewModel.Data == null)
			{
				Title = "Contact " + Constants.Contact.Contact.NoCalipse(m_SocieteViewModel.EntiteReference.Id);
				ToolTip = "";
				return;
			}
			Title = "Contact " + m_SocieteViewModel.Data.NoCalipse;
			ToolTip = m_SocieteViewModel.Data.EntiteReferenceLibelle.Libelle;
		}

		private void ConstructCommands()
		{
			m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
			m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
			m_ActivateLienContactableCollectionCommand = new DelegateCommand(ActivateLienContactableCollection);
			m_ActivateLienContactCollectionCommand = new DelegateCommand(ActivateLienContactCollection);
			m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
			m_ActivateCompareMergeCommand = new DelegateCommand(ActivateCompareMerge);
		}

		private void ActivateSynthese()
		{
			m_SocieteViewModel.Reload();
			ActivateSyntheseNoReload();
		}

		private void ActivateSyntheseNoReload()
		{
			MainContent = new ToolbarOverlayViewModel { Content = new SocieteSyntheseViewModel(m_SocieteViewModel) };
			SetSelectedIndexTo(m_ActivateSyntheseCommand);
		}

		private void ActivateSignaletique()
		{
			MainContent = new ContactFichePartSignaletiqueViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
		}

		private void ActivateLienContactableCollection()
		{
			MainContent = new ContactFichePartLienContactableViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateLienContactableCollectionCommand);
		}

		private void ActivateLienContactCollection()
		{
			MainContent = new ContactFichePartLienContactViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateLienContactCollectionCommand);
		}

		private void ActivateCompareMerge()
		{
			MainContent = new ContactFichePartCompareMergeViewModel(m_SocieteViewModel);
			SetSelectedIndexTo(m_ActivateCompareMergeCommand);
		}

		/// <summary>
		/// The view is emptied and this part selected before the dialog runs. Only when Execute
		/// returns true are the parts cleared, the reference nulled and the fiche closed; otherwise
		/// the fiche stays on an empty content with this part selected.
		/// </summary>
		private void ActivateSuppression()
		{
			MainContent = null;
			SetSelectedIndexTo(m_ActivateSuppressionCommand);

			if (ContactSuppressionViewModel.Execute(EntiteReference.Id))
			{
				FicheParts.Clear();
				EntiteReference = null;
				CloseCommand.Execute(null);
			}
		}
	}
}
