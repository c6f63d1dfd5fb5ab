/*
 * Hosts the fiche of one oeuvre entity. It checks the entity type, finds or creates the shared
 * synthese view model, and builds the fiche parts whose commands swap MainContent to the matching
 * sub-view. Which parts appear depends on the oeuvre's IdCategorie. Each Activate method replaces
 * MainContent and then marks its own command as selected. Most change notifications from the
 * hosted content bring the fiche back to a reloaded synthese.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	public class OeuvreEditViewModel : FicheEntiteViewModel
	{
		/// <summary>
		/// The constructor accepts only this entity type, and it is reused when opening fiches for
		/// other oeuvres; the three Categorie values select the fiche parts.
		/// </summary>
		private const byte TypeIdOeuvre = 3;
		private const int CategorieIndividualisee = 1;
		private const int CategorieCompose = 2;
		private const int CategorieRegroupe = 3;

		private readonly OeuvreSyntheseViewModel m_SyntheseViewModel;

		/// <summary>
		/// Commands are kept as fields because the same instance given to a FichePartViewModel is
		/// later passed to SetSelectedIndexTo to select that part.
		/// </summary>
		private readonly System.Windows.Input.ICommand m_ActivateSyntheseCommand;
		private readonly System.Windows.Input.ICommand m_ActivateSignaletiqueCommand;

		private readonly System.Windows.Input.ICommand m_ActivateConstellationTypeCommand;
		private readonly System.Windows.Input.ICommand m_ActivateConstellationOppCommand;
		private readonly System.Windows.Input.ICommand m_ActivateConstellationRegroupeCommand;
		private readonly System.Windows.Input.ICommand m_ActivateEnregistrementsOppCommand;
		private readonly System.Windows.Input.ICommand m_ActivateConstellationOctCommand;

		private readonly System.Windows.Input.ICommand m_ActivateIndexationCommand;
		private readonly System.Windows.Input.ICommand m_ActivateCompareMergeCommand;
		private readonly System.Windows.Input.ICommand m_ActivateEnregistrementsCommand;
		private readonly System.Windows.Input.ICommand m_ActivateGestionCommand;

		public OeuvreEditViewModel(EntiteReference entiteReference)
			: base(entiteReference)
		{
			// Any other IdTypeEntite throws ArgumentException before any command or view model is
			// built.
			if (entiteReference.IdTypeEntite != TypeIdOeuvre)
				throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for OeuvreEditViewModel");

			m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
			m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);

			m_ActivateConstellationTypeCommand = new DelegateCommand(ActivateConstellationType);
			m_ActivateConstellationOppCommand = new DelegateCommand(ActivateConstellationOpp);
			m_ActivateConstellationRegroupeCommand = new DelegateCommand(ActivateConstellationRegroupe);
			m_ActivateEnregistrementsOppCommand = new DelegateCommand(ActivateEnregistrementsOpp);
			m_ActivateConstellationOctCommand = new DelegateCommand(ActivateConstellationOct);

			m_ActivateIndexationCommand = new DelegateCommand(ActivateIndexation);
			m_ActivateCompareMergeCommand = new DelegateCommand(ActivateCompareMerge);
			m_ActivateEnregistrementsCommand = new DelegateCommand(ActivateEnregistrements);
			m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);

			m_SyntheseViewModel = OeuvreSyntheseViewModel.FindOrCreate(entiteReference);

			Header = m_SyntheseViewModel.Header;
			// When the synthese has no data the oeuvre is treated as deleted, and no fiche parts,
			// title or tooltip are built. Only the synthese overlay is shown.
			IsDeleted = m_SyntheseViewModel.Data == null;
			if (!IsDeleted)
			{
				ConstructFicheParts();
				UpdateTitleAndTooltip();
			}
			MainContent = new ToolbarOverlayViewModel { Content = m_SyntheseViewModel };
		}

		private void ConstructFicheParts()
		{
			FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
			FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
			FicheParts.Add(new FichePartViewModel(m_ActivateConstellationTypeCommand) { Apercu = "Constellation P-D-S" });
			// Example: IdCategorie 3 adds Constellation Regroupe plus the EnregistrementsOpp part
			// labelled "Constellation Opp". 2 adds Opp and Oct, 1 adds only Opp, and any other
			// value adds no part beyond P-D-S here.
			switch (m_SyntheseViewModel.Data.IdCategorie)
			{
				case CategorieRegroupe:
					FicheParts.Add(new FichePartViewModel(m_ActivateConstellationRegroupeCommand) { Apercu = "Constellation Regroupe" });
					FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsOppCommand) { Apercu = "Constellation Opp" });
					break;
				case CategorieCompose:
					FicheParts.Add(new FichePartViewModel(m_ActivateConstellationOppCommand) { Apercu = "Constellation Opp" });
					FicheParts.Add(new FichePartViewModel(m_ActivateConstellationOctCommand) { Apercu = "Constellation Oct" });
					break;
				case CategorieIndividualisee:
					FicheParts.Add(new FichePartViewModel(m_ActivateConstellationOppCommand) { Apercu = "Constellation Opp" });
					break;
			}
			FicheParts.Add(new FichePartViewModel(m_ActivateIndexationCommand) { Apercu = "Indexation" });
			FicheParts.Add(new FichePartViewModel(m_ActivateCompareMergeCommand) { Apercu = "Comparer/Fusionner" });
			// Category 3 gets no Enregistrements part; every other category does.
			if (m_SyntheseViewModel.Data.IdCategorie != CategorieRegroupe)
				FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsCommand) { Apercu = "Enregistrements" });
			FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
			SelectDefaultFichePart();
		}

		/// <summary>
		/// Handles change notifications from the hosted content. Every case except CompareMerge
		/// ends by showing a freshly reloaded synthese.
		/// </summary>
		protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
		{
			var ext = extraInfo as FicheChangedExtraInfo;
			if (ext != null)
			{
				switch (ext.Change)
				{
					case FicheChangedExtraInfo.ChangeType.CreatedNew:
						// IdOeuvre.Value throws InvalidOperationException if the event carries no
						// identifier for this change type.
						GlobalCommands.CreateEntityFicheCommand.Execute(new EntiteReference(TypeIdOeuvre, ext.IdOeuvre.Value));
						break;

					case FicheChangedExtraInfo.ChangeType.CompareMerge:
						// The cast requires the compare/merge view to be the current MainContent.
						// Returning here keeps that view shown instead of switching to the
						// synthese.
						var compareMergeVm = (OeuvreCompareMergeViewModel)MainContent;
						compareMergeVm.Reload();
						return;

					case FicheChangedExtraInfo.ChangeType.CompareMergedFullyToOther:
						GlobalCommands.CreateEntityFicheCommand.Execute(new EntiteReference(TypeIdOeuvre, ext.IdOeuvre.Value));
						// CanBeClosed is set true before Close is called, after the other oeuvre's
						// fiche has been opened.
						CanBeClosed = true;
						Close(false);
						break;

					default:
						break;
				}
			}

			ActivateSynthese();
		}

		private void UpdateTitleAndTooltip()
		{
			// The title reads, for example, "Oeuvre 12345".
			Title = string.Format("Oeuvre {0}", m_SyntheseViewModel.Data.NoCalipse);
			ToolTip = m_SyntheseViewModel.Header.TitrailleCalculee;
		}

		private void ActivateSynthese()
		{
			// Reloads the shared synthese before showing it, and wraps it in a new overlay on each
			// activation.
			m_SyntheseViewModel.Reload();
			MainContent = new ToolbarOverlayViewModel { Content = m_SyntheseViewModel };
			SetSelectedIndexTo(m_ActivateSyntheseCommand);
		}

		private void ActivateSignaletique()
		{
			// The signalétique view needs the category as well as the id, and the category is read
			// from the synthese data.
			MainContent = new OeuvreSignaletiqueViewModel(EntiteReference.Id, m_SyntheseViewModel.Data.IdCategorie);
			SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
		}
		
		private void ActivateConstellationType()
		{
			MainContent = new OeuvreConstellationTypeViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateConstellationTypeCommand);
		}

		private void ActivateConstellationOpp()
		{
			MainContent = new OeuvreConstellationOppViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateConstellationOppCommand);
		}

		private void ActivateConstellationRegroupe()
		{
			MainContent = new OeuvreConstellationRegroupeViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateConstellationRegroupeCommand);
		}

		private void ActivateEnregistrementsOpp()
		{
			MainContent = new OeuvreEnregistrementsOppViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateEnregistrementsOppCommand);
		}

		private void ActivateConstellationOct()
		{
			MainContent = new OeuvreConstellationOctViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateConstellationOctCommand);
		}

		private void ActivateIndexation()
		{
			MainContent = new OeuvreIndexationViewModel(EntiteReference.Id);
			SetSelectedIndexTo(m_ActivateIndexationCommand);
		}

		private void ActivateCompareMerge()
		{
			// Compare/merge is built on the shared synthese view model rather than on the id
			// alone.
			MainContent = new OeuvreCompareMergeViewModel(m_SyntheseViewModel);
			SetSelectedIndexTo(m_ActivateCompareMergeCommand);
		}

		private void ActivateEnregistrements()
		{
			// Shows the synthese's own Enregistrements view model instead of building a new one.
			MainContent = m_SyntheseViewModel.Enregistrements;
			SetSelectedIndexTo(m_ActivateEnregistrementsCommand);
		}

		private void ActivateGestion()
		{
			// Gestion receives the synthese data object itself rather than an id.
			MainContent = new OeuvreFichePartGestionViewModel(m_SyntheseViewModel.Data);
			SetSelectedIndexTo(m_ActivateGestionCommand);
		}
	}
}
