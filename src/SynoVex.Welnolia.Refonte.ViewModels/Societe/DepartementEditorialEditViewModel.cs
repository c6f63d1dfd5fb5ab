/*
 * Runs the edit sheet of a département éditorial entity: six fiche parts, each bound to a command
 * that replaces MainContent and selects its part. The SocieteViewModel from FindOrCreate feeds the
 * title, tooltip, synthèse, contacts and commercialisation-par parts. Signalétique and moyens de
 * liaison use the entity reference alone. Sub-view saves return through MainContent_FicheChanged,
 * which reloads the shared data and reopens the part that changed.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DepartementEditorialEditViewModel : FicheEntiteViewModel
	{
		#region Private Fields

		/// <summary>
		/// Set once in the constructor and reloaded before any part that reads it is rebuilt after
		/// a change.
		/// </summary>
		readonly SocieteViewModel m_SocieteViewModel;

		#endregion Private Fields

		#region Commands

		ICommand m_ActivateSyntheseCommand;
		ICommand m_ActivateSignaletiqueCommand;
		ICommand m_ActivateCommercialisationParCommand;
		ICommand m_ActivateMoyenDeLiaisonCommand;
		ICommand m_ActivateLienContactCommand;
		ICommand m_ActivateSuppressionCommand;

		#endregion Commands

		#region Constructors

		public DepartementEditorialEditViewModel(EntiteReference entiteReference)
			: base(entiteReference)
		{
			// The commands must exist before ConstructFicheParts hands them to the parts.
			ConstructCommands();

			// Rejects other entity types before FindOrCreate is called.
			if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdDepartementEditorial)
				throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for DepartementEditorialEditViewModel");

			this.m_SocieteViewModel = SocieteViewModel.FindOrCreate(entiteReference);

			ConstructFicheParts();
			UpdateTitleAndTooltip();
			// Reuses the data FindOrCreate just returned instead of reloading it at once.
			ActivateSyntheseNoReload();
		}

		private void ConstructFicheParts()
		{
			FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
			FicheParts.Add(new FichePartViewModel(m_ActivateCommercialisationParCommand) { Apercu = "Commercialisation" });
			FicheParts.Add(new FichePartViewModel(m_ActivateMoyenDeLiaisonCommand) { Apercu = "Moyens de liaison" });
			FicheParts.Add(new FichePartViewModel(m_ActivateLienContactCommand) { Apercu = "Contacts" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
		}

		/// <summary>
		/// Here the commercialisation case is UpdatedCommercialisationPar, so an
		/// UpdatedCommercialisation argument falls through to ActivateSynthese. That fall-through
		/// also catches unknown kinds and arguments that are not FicheChangedExtraInfo, and
		/// ActivateSynthese reloads as well.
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
					case FicheChangedExtraInfo.ChangeType.UpdatedLienContact:
						m_SocieteViewModel.Reload();
						ActivateLienContact();
						return;
					case FicheChangedExtraInfo.ChangeType.UpdatedCommercialisationPar:
						m_SocieteViewModel.Reload();
						ActivateCommercialisationPar();
						return;
				}
			}
			ActivateSynthese();
		}

		void UpdateTitleAndTooltip()
		{
			// For example, a NoCalipse of 1234 gives "Dép. éditorial 1234".
			Title = "Dép. éditorial " + m_SocieteViewModel.Data.NoCalipse;
			ToolTip = m_SocieteViewModel.Data.EntiteReferenceLibelle.Libelle;
		}

		private void ConstructCommands()
		{
			m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
			m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
			m_ActivateCommercialisationParCommand = new DelegateCommand(ActivateCommercialisationPar);
			m_ActivateMoyenDeLiaisonCommand = new DelegateCommand(ActivateMoyenDeLiaison);
			m_ActivateLienContactCommand = new DelegateCommand(ActivateLienContact);
			m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
		}

		#endregion Constructors

		#region Activate

		/// <summary>
		/// Used by the synthèse command and the change handler, so every synthèse opened after
		/// construction shows reloaded data.
		/// </summary>
		private void ActivateSynthese()
		{
			m_SocieteViewModel.Reload();
			ActivateSyntheseNoReload();
		}

		private void ActivateSyntheseNoReload()
		{
			MainContent = new ToolbarOverlayViewModel
			{
				Content = new SocieteSyntheseViewModel(m_SocieteViewModel)
			};
			SetSelectedIndexTo(m_ActivateSyntheseCommand);
		}

		private void ActivateSignaletique()
		{
			MainContent = new DepartementEditorialSignaletiqueViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
		}

		/// <summary>
		/// Built from the label of the shared data, so it reflects that data's last reload.
		/// </summary>
		private void ActivateCommercialisationPar()
		{
			var entiteReferenceLibelle = m_SocieteViewModel.Data.EntiteReferenceLibelle;
			MainContent = new C15nParViewModel(entiteReferenceLibelle);
			SetSelectedIndexTo(m_ActivateCommercialisationParCommand);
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
		/// MainContent is cleared before the deletion runs, so a refused deletion leaves the sheet
		/// open and empty. A confirmed one drops the parts and the reference before closing.
		/// </summary>
		private void ActivateSuppression()
		{
			MainContent = null;
			SetSelectedIndexTo(m_ActivateSuppressionCommand);

			if (DepartementEditorialSuppressionViewModel.Execute(EntiteReference.Id))
			{
				FicheParts.Clear();
				EntiteReference = null;
				CloseCommand.Execute(null);
			}
		}

		#endregion Activate
	}
}
