/*
 * Hosts the edit sheet for one matière authority entity: a list of fiche parts and a MainContent
 * area that shows the selected part. The constructor rejects any other entity type, gets the
 * MatiereViewModel, creates one command per part, builds the parts, sets the header and title, and
 * opens the synthesis. Each Activate method swaps MainContent and selects its part. When the
 * displayed content reports a change, the sheet reloads and returns to the synthesis. It closes
 * instead after a full compare/merge into another entity, after a successful deletion, or when a
 * reload finds the entity deleted.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereEditViewModel : FicheEntiteViewModel
    {
        /// <summary>
        /// Source of the matière data, read by the header, the title and most parts.
        /// </summary>
        private readonly MatiereViewModel m_MatiereViewModel;
        /// <summary>
        /// Each part has one command. The same instance is given to its FichePartViewModel in
        /// ConstructFicheParts and passed to SetSelectedIndexTo when that part is activated.
        /// </summary>
        private readonly ICommand m_ActivateSyntheseCommand;
        private readonly ICommand m_ActivateFormesCommand;
        private readonly ICommand m_ActivateSignaletiqueCommand;
        private readonly ICommand m_ActivateInformationsCommand;
        private readonly ICommand m_ActivateObvoLioCommand;
        private readonly ICommand m_ActivateEnregistrementsCommand;
        private readonly ICommand m_ActivateSuppressionCommand;
        private readonly ICommand m_ActivateGestionCommand;
        private readonly ICommand m_ActivateCompareMergeCommand;

        public MatiereEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            // Verify object type
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdMatiereAutorite)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for MatiereEditViewModel");

            // Obtained before the commands and parts because the header, the title and the first
            // part opened all read it.
            m_MatiereViewModel = MatiereViewModel.FindOrCreate(entiteReference, false);

            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateFormesCommand = new DelegateCommand(ActivateFormes);
            m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
            m_ActivateInformationsCommand = new DelegateCommand(ActivateInformations);
            m_ActivateObvoLioCommand = new DelegateCommand(ActivateObvoLio);
            m_ActivateEnregistrementsCommand = new DelegateCommand(ActivateEnregistrements);
            m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
            m_ActivateCompareMergeCommand = new DelegateCommand(ActivateCompareMerge);


            // This must run after the commands are assigned, because each part is constructed with
            // one of the command fields, and calling it earlier would pass null.
            ConstructFicheParts();


            Header = new MatiereHeaderViewModel(m_MatiereViewModel);
            UpdateTitleAndTooltip();

            // A matière already flagged deleted marks the sheet as deleted, but the sheet still
            // opens on the synthesis.
            if (m_MatiereViewModel.IsDeleted)
                IsDeleted = true;

            ActivateSynthese();
        }

        /// <summary>
        /// Refreshes the data, then builds a new header around the reloaded state and refreshes the
        /// title. If the data is gone and the entity is deleted, the sheet empties its parts, drops
        /// its reference and closes through CloseCommand, the same path used after a successful
        /// deletion.
        /// </summary>
        private void Reload()
        {
            m_MatiereViewModel.Reload();
            Header = new MatiereHeaderViewModel(m_MatiereViewModel);
            UpdateTitleAndTooltip();

            if (m_MatiereViewModel.Data == null && m_MatiereViewModel.IsDeleted)
            {
                FicheParts.Clear();
                EntiteReference = null;
                CloseCommand.Execute(null);
            }
        }

        private void ConstructFicheParts()
        {
            // Clearing first makes a repeat call rebuild the list instead of appending duplicates.
            // This display order does not follow the field order: Comparer/Fusionner sits between
            // ObvoLio and Enregistrements, and the part labelled Emploi opens the Informations
            // content.
            FicheParts.Clear();
            FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
            FicheParts.Add(new FichePartViewModel(m_ActivateFormesCommand) { Apercu = "Formes" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
            FicheParts.Add(new FichePartViewModel(m_ActivateInformationsCommand) { Apercu = "Emploi" });
            FicheParts.Add(new FichePartViewModel(m_ActivateObvoLioCommand) { Apercu = "ObvoLio" });
            FicheParts.Add(new FichePartViewModel(m_ActivateCompareMergeCommand) { Apercu = "Comparer/Fusionner" });
            FicheParts.Add(new FichePartViewModel(m_ActivateEnregistrementsCommand) { Apercu = "Enregistrements" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
            FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
        }

        /// <summary>
        /// NoCalipse N gives the title "Matière N", and the tooltip is the entity label. When Data
        /// is null, both keep their previous values. The creation texts apply only when there is no
        /// MatiereViewModel at all.
        /// </summary>
        private void UpdateTitleAndTooltip()
        {
            if (m_MatiereViewModel != null)
            {
                if (m_MatiereViewModel.Data != null)
                {
                    Title = "Matière " + m_MatiereViewModel.Data.NoCalipse;
                    ToolTip = m_MatiereViewModel.Data.EntiteReferenceLibelle.Libelle;
                }
            }
            else
            {
                Title = "Matière - Création";
                ToolTip = "Matière - Création";
            }
        }

        #region Fiche parts activation

        private void ActivateSynthese()
        {
            // The synthesis wraps the view model in a new synthesis view inside a toolbar overlay,
            // and unlike most parts it does not come from a GetFresh method.
            MainContent = new SynoVex.Welnolia.Refonte.ViewModels.ToolbarOverlayViewModel
            {
                Content = new MatiereSyntheseViewModel
                {
                    Content = m_MatiereViewModel
                }
            };

            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateFormes()
        {
            // The Formes, Signalétique, Informations, ObvoLio and Enregistrements parts all take
            // their content from GetFresh methods on the view model.
            MainContent = m_MatiereViewModel.GetFreshFormes();
            SetSelectedIndexTo(m_ActivateFormesCommand);
        }

        private void ActivateSignaletique()
        {
            MainContent = m_MatiereViewModel.GetFreshSignaletique();
            SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
        }

        private void ActivateInformations()
        {
            MainContent = m_MatiereViewModel.GetFreshInformations();
            SetSelectedIndexTo(m_ActivateInformationsCommand);
        }

        private void ActivateObvoLio()
        {
            MainContent = m_MatiereViewModel.GetFreshObvoLio();
            SetSelectedIndexTo(m_ActivateObvoLioCommand);
        }

        private void ActivateCompareMerge()
        {
            // A new compare/merge view model is built around the view model on each activation.
            MainContent = new MatiereCompareMergeViewModel(m_MatiereViewModel);
            SetSelectedIndexTo(m_ActivateCompareMergeCommand);
        }

        private void ActivateEnregistrements()
        {
            MainContent = m_MatiereViewModel.GetFreshEnregistrements();
            SetSelectedIndexTo(m_ActivateEnregistrementsCommand);
        }

        private void ActivateSuppression()
        {
            // MainContent is cleared first, so the sheet shows no part while the deletion step
            // runs. Execute receives the entity id, which is read before EntiteReference is set to
            // null. A true result closes the sheet the same way Reload does for a deleted entity.
            MainContent = null;
            SetSelectedIndexTo(m_ActivateSuppressionCommand);
            if (MatiereSuppressionViewModel.Execute(EntiteReference.Id))
            {
                FicheParts.Clear();
                EntiteReference = null;
                CloseCommand.Execute(null);
            }
        }

        private void ActivateGestion()
        {
            // Unlike the other parts, Gestion is built from the Data object alone rather than from
            // the view model.
            MainContent = new MatiereFichePartGestionViewModel(m_MatiereViewModel.Data);
            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        #endregion Fiche parts activation

        /// <summary>
        /// Handles change events raised by MainContent. A CompareMergedFullyToOther change sets
        /// CanBeClosed and closes the sheet, returning before Reload. Any other change, including
        /// an event without MatiereChangedExtraInfo, reloads the data and then shows the synthesis,
        /// whichever part raised the event.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
       
            MatiereChangedExtraInfo actionRedirect = extraInfo as MatiereChangedExtraInfo;
            if(actionRedirect != null)
            {
                if(actionRedirect.Change == MatiereChangedExtraInfo.ChangeType.CompareMergedFullyToOther)
                {
                    CanBeClosed = true;

                    Close(false);
                    
                    return;
                }

            }
            Reload();
            ActivateSynthese();
        }
    }
}
