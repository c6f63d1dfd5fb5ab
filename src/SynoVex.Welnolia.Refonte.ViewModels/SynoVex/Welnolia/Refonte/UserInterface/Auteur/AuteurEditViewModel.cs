/*
 * Edit screen for one author entity, built as a list of fiche parts, each bound to a command that
 * replaces the main content and marks its part selected. The constructor rejects non-author
 * references and gets the author view model. It creates the commands before the parts that hold
 * them, then sets header, title and tooltip and opens the synthesis part. Most parts take fresh
 * content from the author view model; synthesis, compare/merge and management build new view
 * models, and statistics changes only the selection. A fiche-changed event either closes the
 * screen after a full merge into another author or reloads the author and returns to synthesis.
 */
#region Using Directives

using System;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using static SynoVex.Welnolia.Refonte.ViewModels.FicheViewModel;
using SynoVex.Utility.ViewModels.Commands;

#endregion

namespace SynoVex.Welnolia.Refonte.UserInterface.Auteur
{
	public class AuteurEditViewModel : FicheEntiteViewModel
	{
		/// <summary>
		/// Author view model from FindOrCreate; the header, title and most parts read from it.
		/// </summary>
		private readonly AuteurViewModel m_AuteurViewModel;

		#region Constructeurs

		public AuteurEditViewModel(EntiteReference entiteReference)
			: base(entiteReference)
		{
			// Only the author entity type is accepted here; any other type throws before the shared author
			// view model is looked up.
			if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdAuteur)
			{
				throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for AuteurEditViewModel");
			}

			m_AuteurViewModel = AuteurViewModel.FindOrCreate(entiteReference);

			// Commands are created before ConstructFicheParts runs, because each part is built
			// around the command held in these fields.
			m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
			m_ActivateFormesCommand = new DelegateCommand(ActivateFormes);
			m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
			m_ActivateInformationsAuteurCommand = new DelegateCommand(ActivateInformationsAuteur);
			m_ActivateObvoLioCommand = new DelegateCommand(ActivateObvoLio);
			m_ActivateOeuvresCommand = new DelegateCommand(ActivateOeuvres);
			m_ActivateSeriesCommand = new DelegateCommand(ActivateSeries);
			m_ActivateEnregistrementsCommand = new DelegateCommand(ActivateEnregistrements);
			m_ActivateEnregistrementsTitreDeFormeCommand = new DelegateCommand(ActivateEnregistrementsTitreDeForme);
			m_ActivateIndexationCommand = new DelegateCommand(ActivateIndexation);
			m_ActivateCompareMergeCommand = new DelegateCommand(ActivateCompareMerge);
			m_ActivateStatistiquesCommand = new DelegateCommand(ActivateStatistiques);
			m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
			m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);

			ConstructFicheParts();

			Header = new AuteurHeaderViewModel(m_AuteurViewModel);
			UpdateTitleAndTooltip();

			// Deleted state is only copied from the author to the fiche here; a non-deleted author
			// leaves IsDeleted unchanged.
			if (m_AuteurViewModel.IsDeleted)
			{
				IsDeleted = true;
			}

			// Opening on synthesis sets both the main content and the selected part.
			ActivateSynthese();
		}
		#endregion

		/// <summary>
		/// Reloads the author data, then rebuilds the header, title and tooltip so they reflect the
		/// refreshed data.
		/// </summary>
		private void Reload()
		{
			m_AuteurViewModel.Reload();
			Header = new AuteurHeaderViewModel(m_AuteurViewModel);
			UpdateTitleAndTooltip();
		}

		private void UpdateTitleAndTooltip()
		{
			// For example, an author with NoWelnolia 1234 gets the title "Auteur 1234"; the
			// tooltip shows the authority form.
			Title = string.Format("Auteur {0}", m_AuteurViewModel.Data.NoWelnolia);
			ToolTip = m_AuteurViewModel.Data.FormeAutorite;
		}

		#region FicheParts

		/// <summary>
		/// Parts are added in display order; the Gestion part takes a headered preview object
		/// instead of a plain string.
		/// </summary>
		private void ConstructFicheParts()
		{
			FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
			FicheParts.Add(new FichePartViewModel(m_ActivateFormesCommand) { Apercu = "Formes" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });

			// The author information section only exists for natural persons, so part indexes after it
			// shift by one between categories.
			if (m_AuteurViewModel.Data.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
			{
				FicheParts.Add(new FichePartViewModel(m_ActivateInformationsAuteurCommand) { Apercu = "Informations Auteur" });
			}

			FicheParts.Add(new FichePartViewModel(m_ActivateObvoLioCommand) { Apercu = "ObvoLio" });
			FicheParts.Add(new FichePartViewModel(m_ActivateCompareMergeCommand) { Apercu = "Comparer/Fusionner" });
			FicheParts.Add(new FichePartViewModel(m_ActivateOeuvresCommand) { Apercu = "Œuvres" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSeriesCommand) { Apercu = "Séries" });
			FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsCommand) { Apercu = "Enregistrements" });
			FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsTitreDeFormeCommand) { Apercu = "TDF" });
			FicheParts.Add(new FichePartViewModel(m_ActivateIndexationCommand) { Apercu = "Indexations" });
			FicheParts.Add(new FichePartViewModel(m_ActivateStatistiquesCommand) { Apercu = "Statistiques" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
			FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = new HeaderedApercuViewModel { Header = "Gestion" } });
		}
		#endregion

		#region Commands

		/// <summary>
		/// One command per part; each is bound both to its FichePartViewModel and to its Activate
		/// method, which passes the same instance to SetSelectedIndexTo.
		/// </summary>
		private readonly ICommand m_ActivateSyntheseCommand;
		private readonly ICommand m_ActivateFormesCommand;
		private readonly ICommand m_ActivateSignaletiqueCommand;
		private readonly ICommand m_ActivateInformationsAuteurCommand;
		private readonly ICommand m_ActivateObvoLioCommand;
		private readonly ICommand m_ActivateOeuvresCommand;
		private readonly ICommand m_ActivateSeriesCommand;
		private readonly ICommand m_ActivateEnregistrementsCommand;
		private readonly ICommand m_ActivateEnregistrementsTitreDeFormeCommand;
		private readonly ICommand m_ActivateIndexationCommand;
		private readonly ICommand m_ActivateCompareMergeCommand;
		private readonly ICommand m_ActivateStatistiquesCommand;
		private readonly ICommand m_ActivateSuppressionCommand;
		private readonly ICommand m_ActivateGestionCommand;
		#endregion

		private void ActivateSynthese()
		{
			// Synthesis is wrapped in a toolbar overlay, unlike the other parts, and is rebuilt on
			// each activation.
			MainContent = new ToolbarOverlayViewModel { Content = new AuteurSyntheseViewModel(m_AuteurViewModel) };
			SetSelectedIndexTo(m_ActivateSyntheseCommand);
		}

		private void ActivateFormes()
		{
			MainContent = m_AuteurViewModel.GetFreshFormes();
			SetSelectedIndexTo(m_ActivateFormesCommand);
		}

		private void ActivateSignaletique()
		{
			MainContent = m_AuteurViewModel.GetFreshSignaletique();
			SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
		}

		private void ActivateInformationsAuteur()
		{
			MainContent = m_AuteurViewModel.GetFreshInformationsAuteur();
			SetSelectedIndexTo(m_ActivateInformationsAuteurCommand);
		}

		private void ActivateObvoLio()
		{
			MainContent = m_AuteurViewModel.GetFreshObvoLio();
			SetSelectedIndexTo(m_ActivateObvoLioCommand);
		}

		private void ActivateOeuvres()
		{
			MainContent = m_AuteurViewModel.GetFreshOeuvres();
			SetSelectedIndexTo(m_ActivateOeuvresCommand);
		}

		private void ActivateSeries()
		{
			MainContent = m_AuteurViewModel.GetFreshSeries();
			SetSelectedIndexTo(m_ActivateSeriesCommand);
		}

		private void ActivateEnregistrements()
		{
			MainContent = m_AuteurViewModel.GetFreshEnregistrements();
			SetSelectedIndexTo(m_ActivateEnregistrementsCommand);
		}

		private void ActivateEnregistrementsTitreDeForme()
		{
			MainContent = m_AuteurViewModel.GetFreshEnregistrementsTitreDeForme();
			SetSelectedIndexTo(m_ActivateEnregistrementsTitreDeFormeCommand);
		}

		private void ActivateIndexation()
		{
			MainContent = m_AuteurViewModel.GetFreshIndexation();
			SetSelectedIndexTo(m_ActivateIndexationCommand);
		}

		private void ActivateCompareMerge()
		{
			MainContent = new AuteurCompareMergeViewModel(m_AuteurViewModel);
			SetSelectedIndexTo(m_ActivateCompareMergeCommand);
		}

		private void ActivateStatistiques()
		{
			// Only the selection changes; the previous main content stays displayed.
			SetSelectedIndexTo(m_ActivateStatistiquesCommand);
		}

		private void ActivateSuppression()
		{
			// Clears the main content and selects the part before running the deletion; when
			// Execute returns true, the parts and the reference are cleared and the close command
			// runs.
			MainContent = null;
			SetSelectedIndexTo(m_ActivateSuppressionCommand);

			if (AuteurSuppressionViewModel.Execute(EntiteReference.Id))
			{
				FicheParts.Clear();
				EntiteReference = null;
				CloseCommand.Execute(null);
			}
		}

		private void ActivateGestion()
		{
			MainContent = new AuteurFichePartGestionViewModel(m_AuteurViewModel.Data);
			SetSelectedIndexTo(m_ActivateGestionCommand);
		}

		protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
		{
			// A full compare-merge into another author marks the fiche closable and calls
			// Close(false); any other change, including extra info of another type or null,
			// reloads the author and returns to synthesis.
			AuteurChangedExtraInfo auteurExtraInfo = extraInfo as AuteurChangedExtraInfo;

			if (auteurExtraInfo != null && auteurExtraInfo.Change == AuteurChangedExtraInfo.ChangeType.CompareMergedFullyToOther)
			{
				CanBeClosed = true;
				Close(false);
				return;
			}

			Reload();
			ActivateSynthese();
		}
	}
}
