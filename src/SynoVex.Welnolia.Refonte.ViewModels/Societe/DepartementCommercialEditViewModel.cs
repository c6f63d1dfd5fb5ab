/*
 * Runs the edit sheet of a département commercial entity. The sheet has seven fiche parts, each
 * bound to a command that replaces MainContent with the matching sub-view and selects that part.
 * Title, tooltip, synthèse, contacts and gestion read from one SocieteViewModel got through
 * FindOrCreate. Signalétique, commercialisation and moyens de liaison are built from the entity
 * reference alone. Saved changes come back through MainContent_FicheChanged, which reloads that
 * SocieteViewModel before reopening a part.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DepartementCommercialEditViewModel : FicheEntiteViewModel
	{
		#region Private Fields

		/// <summary>
		/// Set once in the constructor; it is reloaded before a part that reads it is rebuilt after
		/// a change.
		/// </summary>
		readonly SocieteViewModel m_SocieteViewModel;

		#endregion Private Fields

		#region Commands

		/// <summary>
		/// Created in ConstructCommands; the same instances go to the fiche parts and to
		/// SetSelectedIndexTo.
		/// </summary>
		ICommand m_ActivateSyntheseCommand;
		ICommand m_ActivateSignaletiqueCommand;
		ICommand m_ActivateCommercialisationCommand;
		ICommand m_ActivateMoyenDeLiaisonCommand;
		ICommand m_ActivateLienContactCommand;
		ICommand m_ActivateSuppressionCommand;
		ICommand m_ActivateGestionCommand;

		#endregion Commands

		#region Constructors

		public DepartementCommercialEditViewModel(EntiteReference entiteReference)
			: base(entiteReference)
		{
			// Must run before ConstructFicheParts, otherwise the parts would be built around null
			// commands.
			ConstructCommands();

			// The check reads only the reference, so another entity type is rejected before
			// FindOrCreate is reached.
			if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdDepartementCommercial)
				throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for DepartementCommercialEditViewModel");

			this.m_SocieteViewModel = SocieteViewModel.FindOrCreate(entiteReference);

			ConstructFicheParts();
			UpdateTitleAndTooltip();
			// Shows the data FindOrCreate just returned, avoiding the extra Reload that
			// ActivateSynthese would do.
			ActivateSyntheseNoReload();
		}

		private void ConstructFicheParts()
		{
			FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
			FicheParts.Add(new FichePartViewModel(m_ActivateCommercialisationCommand) { Apercu = "Commercialisation" });
			FicheParts.Add(new FichePartViewModel(m_ActivateMoyenDeLiaisonCommand) { Apercu = "Moyens de liaison" });
			FicheParts.Add(new FichePartViewModel(m_ActivateLienContactCommand) { Apercu = "Contacts" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
			FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
		}

		/// <summary>
		/// For the three handled kinds the shared data is reloaded and the same part reopened, so
		/// the user stays where the edit was made. Any other outcome falls through to
		/// ActivateSynthese, which also reloads. That includes another kind such as
		/// UpdatedCommercialisationPar, a null argument, or an argument that is not a
		/// FicheChangedExtraInfo.
		/// </summary>
		protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
		{
			var info = extraInfo as FicheChangedExtraInfo;
			if (info != null)
			{
				switch (info.Change)
				{
					case FicheChangedExtraInfo.ChangeType.UpdatedMoyenDeLiaison:
						m_SocieteViewModel.Reload();
						ActivateMoyenDeLiaison();
						return;
					case FicheChangedExtraInfo.ChangeType.UpdatedCommercialisation:
						m_SocieteViewModel.Reload();
						ActivateCommercialisation();
						return;
					case FicheChangedExtraInfo.ChangeType.UpdatedLienContact:
						m_SocieteViewModel.Reload();
						ActivateLienContact();
						return;
				}
			}
			ActivateSynthese();
		}

		void UpdateTitleAndTooltip()
		{
			// For example, a NoCalipse of 1234 gives the title "Dép. commercial 1234".
			Title = "Dép. commercial " + m_SocieteViewModel.Data.NoCalipse;
			ToolTip = m_SocieteViewModel.Data.EntiteReferenceLibelle.Libelle;
		}

		private void ConstructCommands()
		{
			m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
			m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
			m_ActivateCommercialisationCommand = new DelegateCommand(ActivateCommercialisation);
			m_ActivateMoyenDeLiaisonCommand = new DelegateCommand(ActivateMoyenDeLiaison);
			m_ActivateLienContactCommand = new DelegateCommand(ActivateLienContact);
			m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
			m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
		}

		#endregion Constructors

		#region Activate

		/// <summary>
		/// Every later opening of the synthèse goes through here and reloads; only the constructor
		/// uses the no-reload path.
		/// </summary>
		private void ActivateSynthese()
		{
			m_SocieteViewModel.Reload();
			ActivateSyntheseNoReload();
		}

		private void ActivateSignaletique()
		{
			MainContent = new DepartementCommercialSignaletiqueViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
		}

		private void ActivateSyntheseNoReload()
		{
			MainContent = new ToolbarOverlayViewModel {
				Content = new SocieteSyntheseViewModel(m_SocieteViewModel) };
			SetSelectedIndexTo(m_ActivateSyntheseCommand);
		}

		private void ActivateCommercialisation()
		{
			MainContent = new DepartementCommercialCommercialisationViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateCommercialisationCommand);
		}

		private void ActivateMoyenDeLiaison()
		{
			MainContent = new MoyenDeLiaisonViewModel(EntiteReference);
			SetSelectedIndexTo(m_ActivateMoyenDeLiaisonCommand);
		}

		private void ActivateLienContact()
		{
			var entiteReferenceLibelle = m_SocieteViewModel.Data.EntiteReferenceLibelle;
			MainContent = new LienContactViewModel(entiteReferenceLibelle);
			SetSelectedIndexTo(m_ActivateLienContactCommand);
		}

		/// <summary>
		/// MainContent is cleared and the part selected before the deletion runs. If Execute
		/// returns false, the sheet stays open with empty content. On true, the parts and the
		/// reference are dropped before CloseCommand runs.
		/// </summary>
		private void ActivateSuppression()
		{
			MainContent = null;
			SetSelectedIndexTo(m_ActivateSuppressionCommand);

			if (DepartementCommercialSuppressionViewModel.Execute(EntiteReference.Id))
			{
				FicheParts.Clear();
				EntiteReference = null;
				CloseCommand.Execute(null);
			}
		}

		private void ActivateGestion()
		{
			// The cast through object is checked only at run time and throws InvalidCastException
			// if Data is not a DepartementCommercialData.
			MainContent = new DepartementCommercialFichePartGestionViewModel((DepartementCommercialData)(object)m_SocieteViewModel.Data);
			SetSelectedIndexTo(m_ActivateGestionCommand);
		}

		#endregion Activate
	}
}
