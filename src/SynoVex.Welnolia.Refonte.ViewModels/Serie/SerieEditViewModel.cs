/*
 * Hosts the edit fiche of one series: fourteen section parts, each bound to a command that fills
 * MainContent with that section's view and marks the part as selected. Every section draws on one
 * SerieViewModel obtained for the entity reference, which also feeds the header and the title.
 * When the shown content signals a change, the data is reloaded and the header and title are
 * rebuilt. Then either the commercialisation section or the synthesis is shown again. The deletion
 * section can end the fiche: on confirmed deletion it clears the parts and the reference and
 * closes.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Event arguments naming which section of a series changed. MainContent_FicheChanged only
    /// tells CommercialisationPar apart from the other values.
    /// </summary>
    class SerieChangedExtraInfo : EventArgs
    {
        /// <summary>
        /// Set by the sender. Its default value is Signaletique, the first member.
        /// </summary>
        public ChangeType Change;

        public enum ChangeType
        {
            Signaletique,
            Titre,
            Marque,
            Lien,
            Auteur,
            ObvoLio,
            Indexation,
            Modele,
            CommercialisationPar
        }
    }

    public class SerieEditViewModel : FicheEntiteViewModel
    {
        /// <summary>
        /// Shared source for all sections, the header and the title.
        /// </summary>
        private readonly SerieViewModel m_SerieViewModel;

        /// <summary>
        /// Each command is created once and passed both to its fiche part and to
        /// SetSelectedIndexTo, so the same instance links a part to its section.
        /// </summary>
        private readonly ICommand m_ActivateSyntheseCommand;
        private readonly ICommand m_ActivateTitresCommand;
        private readonly ICommand m_ActivateSignaletiqueCommand;
        private readonly ICommand m_ActivateMarquesCommand;
        private readonly ICommand m_ActivateLiensCommand;
        private readonly ICommand m_ActivateAuteursCommand;
        private readonly ICommand m_ActivateObvoLioCommand;
        private readonly ICommand m_ActivateCommercialisationParCommand;
        private readonly ICommand m_ActivateModeleCommand;
        private readonly ICommand m_ActivateEnregistrementsCommand;
        private readonly ICommand m_ActivateIndexationsCommand;
        private readonly ICommand m_ActivateStatistiquesCommand;
        private readonly ICommand m_ActivateSuppressionCommand;
        private readonly ICommand m_ActivateGestionCommand;
        public SerieEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            // Only series references are accepted. Any other entity type throws before anything is
            // built.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdSerie)
            {
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite +
                                                 " for SerieEditViewModel");
            }
            m_SerieViewModel = SerieViewModel.FindOrCreate(entiteReference);
            // The commands must exist before ConstructFicheParts, which hands them to the parts.
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateTitresCommand = new DelegateCommand(ActivateTitres);
            m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
            m_ActivateMarquesCommand = new DelegateCommand(ActivateMarques);
            m_ActivateLiensCommand = new DelegateCommand(ActivateLiens);
            m_ActivateAuteursCommand = new DelegateCommand(ActivateAuteurs);
            m_ActivateObvoLioCommand = new DelegateCommand(ActivateObvoLio);
            m_ActivateCommercialisationParCommand = new DelegateCommand(ActivateCommercialisationPar);
            m_ActivateModeleCommand = new DelegateCommand(ActivateModele);
            m_ActivateEnregistrementsCommand = new DelegateCommand(ActivateEnregistrements);
            m_ActivateIndexationsCommand = new DelegateCommand(ActivateIndexations);
            m_ActivateStatistiquesCommand = new DelegateCommand(ActivateStatistiques);
            m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
            ConstructFicheParts();
            // Header and title need m_SerieViewModel, so they follow its lookup.
            Header = new SerieHeaderViewModel(m_SerieViewModel);
            UpdateTitleAndTooltip();
            // Only a deleted series sets the flag here. Otherwise the flag is left as the base
            // class has it.
            if (m_SerieViewModel.IsDeleted)
            {
                IsDeleted = true;
            }

            // The fiche opens on the synthesis section.
            ActivateSynthese();

        }

        /// <summary>
        /// Refreshes the series data first, then replaces the header with a new instance and
        /// recomputes title and tooltip so they show the reloaded data.
        /// </summary>
        private void Reload()
        {
            m_SerieViewModel.Reload();
            Header = new SerieHeaderViewModel(m_SerieViewModel);
            UpdateTitleAndTooltip();
        }

        private void UpdateTitleAndTooltip()
        {
            // No data means the series is gone. The title falls back to a number derived from the
            // reference id, and the tooltip says the fiche is deleted.
            if (m_SerieViewModel.Data == null)
            {
                Title = "N°Calipse " + SynoVex.Welnolia.Refonte.Constants.Serie.Serie.NoCalipse(EntiteReference.Id);
                ToolTip = "Fiche supprimée";
            }
            else
            {
                Title = "Série " + m_SerieViewModel.Data.NoCalipse;
                ToolTip = m_SerieViewModel.Data.EntiteReferenceLibelle.Libelle;
            }

        }
        #region Methods
        private void ConstructFicheParts()
        {
            // The order of adding sets the order of the parts, and each part's command is what
            // activates it.
            FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse", });
            FicheParts.Add(new FichePartViewModel(m_ActivateTitresCommand) { Apercu = "Titres" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
            FicheParts.Add(new FichePartViewModel(m_ActivateMarquesCommand) { Apercu = "Marques" });
            FicheParts.Add(new FichePartViewModel(m_ActivateLiensCommand) { Apercu = "Liens" });
            FicheParts.Add(new FichePartViewModel(m_ActivateAuteursCommand) { Apercu = "Auteurs" });
            FicheParts.Add(new FichePartViewModel(m_ActivateObvoLioCommand) { Apercu = "ObvoLio" });
            FicheParts.Add(new FichePartViewModel(m_ActivateCommercialisationParCommand) { Apercu = "Commercialisation" });
            FicheParts.Add(new FichePartViewModel(m_ActivateModeleCommand) { Apercu = "Modèle" });
            FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsCommand) { Apercu = "Enregistrements" });
            FicheParts.Add(new FichePartViewModel(m_ActivateIndexationsCommand) { Apercu = "Indexations" });
            FicheParts.Add(new FichePartViewModel(m_ActivateStatistiquesCommand) { Apercu = "Statistiques" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
            FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
        }

        private void ActivateSynthese()
        {
            // A new synthesis view, wrapped in a toolbar overlay around the shared series view
            // model, is built on each activation.
            MainContent = new ToolbarOverlayViewModel()
            {
                Content = new SerieSyntheseViewModel() { Content = m_SerieViewModel }
            };
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateTitres()
        {
            // Section views come from the shared series view model. The part is marked selected
            // after the content is set, and the same pattern repeats in the sections below.
            MainContent = m_SerieViewModel.GetFreshTitres();
            SetSelectedIndexTo(m_ActivateTitresCommand);
        }

        private void ActivateSignaletique()
        {
            MainContent = m_SerieViewModel.GetFreshSignaletique();
            SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
        }

        private void ActivateMarques()
        {
            MainContent = m_SerieViewModel.GetFreshMarques();
            SetSelectedIndexTo(m_ActivateMarquesCommand);
        }

        private void ActivateLiens()
        {
            MainContent = m_SerieViewModel.GetFreshLiens();
            SetSelectedIndexTo(m_ActivateLiensCommand);
        }

        private void ActivateAuteurs()
        {
            MainContent = m_SerieViewModel.GetFreshAuteurs();
            SetSelectedIndexTo(m_ActivateAuteursCommand);
        }

        private void ActivateObvoLio()
        {
            MainContent = m_SerieViewModel.GetFreshObvoLio();
            SetSelectedIndexTo(m_ActivateObvoLioCommand);
        }

        /// <summary>
        /// Builds a fresh view from the series reference each time when Data is loaded; with no
        /// Data the section shows no content.
        /// </summary>
        private void ActivateCommercialisationPar()
        {
            if (m_SerieViewModel.Data == null)
            {
                MainContent = null;
            }
            else
            {
                EntiteReferenceLibelle serie = m_SerieViewModel.Data.EntiteReferenceLibelle;
                MainContent = new C15nParViewModel(serie);
            }
            SetSelectedIndexTo(m_ActivateCommercialisationParCommand);
        }

        private void ActivateModele()
        {
            MainContent = m_SerieViewModel.GetFreshModele();
            SetSelectedIndexTo(m_ActivateModeleCommand);
        }

        private void ActivateEnregistrements()
        {
            MainContent = m_SerieViewModel.GetFreshEnregistrements();
            SetSelectedIndexTo(m_ActivateEnregistrementsCommand);
        }

        private void ActivateIndexations()
        {
            MainContent = m_SerieViewModel.GetFreshIndexation();
            SetSelectedIndexTo(m_ActivateIndexationsCommand);
        }

        private void ActivateStatistiques()
        {
            // The statistics section has no content; only the selection changes.
            MainContent = null;
            SetSelectedIndexTo(m_ActivateStatistiquesCommand);
        }

        private void ActivateSuppression()
        {
            // Content is cleared and the part selected before the deletion dialog runs.
            MainContent = null;
            SetSelectedIndexTo(m_ActivateSuppressionCommand);

            // On confirmed deletion the parts are cleared and the reference is nulled before
            // closing. If the dialog returns false, the fiche stays open with empty content.
            if (SerieSuppressionViewModel.Execute(EntiteReference.Id))
            {
                FicheParts.Clear();
                EntiteReference = null;
                CloseCommand.Execute(null);
            }
        }

        private void ActivateGestion()
        {
            // Data is passed as is, so with no loaded data the management view receives null.
            MainContent = new SerieFichePartGestionViewModel(m_SerieViewModel.Data);
            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        /// <summary>
        /// Runs when the shown content reports a change. Both branches reload first, so the
        /// reopened section sees fresh data.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            var info = extraInfo as SerieChangedExtraInfo;
            // Any argument that is not a SerieChangedExtraInfo, or that carries another change
            // type, falls to the synthesis branch.
            if (info != null && info.Change == SerieChangedExtraInfo.ChangeType.CommercialisationPar)
            {
                Reload();
                ActivateCommercialisationPar();
            }
            else
            {
                Reload();
                ActivateSynthese();
            }
        }

        #endregion



    }
}
