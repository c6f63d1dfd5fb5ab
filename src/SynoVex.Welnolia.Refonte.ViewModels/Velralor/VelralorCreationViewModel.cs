/*
 * Hosts three creation forms (person, company and brand) as fiche parts, each with a command that
 * swaps MainContent and marks its part as selected; it starts on the person form. When the current
 * form reports a created entity through FicheChanged, that entity's file is opened through the
 * global create command, with an extra parameter for brands. The form is then either reloaded or
 * replaced by a fresh person form.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    public class VelralorCreationViewModel : FicheViewModel
    {
        private ICommand m_ActivateCreationParticulierCommand;
        private ICommand m_ActivateCreationSocieteCommand;
        private ICommand m_ActivateCreationMarqueCommand;

        public VelralorCreationViewModel()
        {
            // The commands must exist first: ConstructFicheParts passes them to the parts, and
            // ActivateCreationParticulier passes its command to SetSelectedIndexTo.
            ConstructCommands();
            ConstructFicheParts();

            ActivateCreationParticulier();

            UpdateTitleAndTooltip();
        }

        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            // extraInfo must be a FicheChangedExtraInfo, or the cast throws InvalidCastException;
            // a null Created then throws on the IdTypeEntite check.
            var entiteReference = ((FicheChangedExtraInfo)extraInfo).Created;

            // RG Verrou20 (création de l'ISBN auto)
            if (entiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdMarque)
            {
                // An entity type of 7 opens the file with the "isbnForVelralor" parameter, so the
                // created brand gets an ISBN request; other types open it plainly.
                var paramatrizedEntiteRef = new ParameterizedEntiteReference { EntiteReference = entiteReference, Parameter = "isbnForVelralor" };
                GlobalCommands.CreateEntityFicheCommand.Execute(paramatrizedEntiteRef);
            }
            else
            {
                GlobalCommands.CreateEntityFicheCommand.Execute(entiteReference);
            }

            // If the current content is a FichePartEditViewModelBase it is reloaded; any other
            // content is replaced by a new person form.
            var fichePartEditViewModelBase = MainContent as FichePartEditViewModelBase;

            if (fichePartEditViewModelBase == null)
                ActivateCreationParticulier();
            else
                fichePartEditViewModelBase.Reload();
        }

        private void ConstructCommands()
        {
            m_ActivateCreationParticulierCommand = new DelegateCommand(ActivateCreationParticulier);
            m_ActivateCreationSocieteCommand = new DelegateCommand(ActivateCreationSociete);
            m_ActivateCreationMarqueCommand = new DelegateCommand(ActivateCreationMarque);
        }

        private void ConstructFicheParts()
        {
            // Parts are added in the order person, company, brand, each with the command that
            // shows its form.
            FicheParts.Add(new FichePartViewModel(m_ActivateCreationParticulierCommand) { Apercu = "Création particulier" });
            FicheParts.Add(new FichePartViewModel(m_ActivateCreationSocieteCommand) { Apercu = "Création société" } );
            FicheParts.Add(new FichePartViewModel(m_ActivateCreationMarqueCommand) { Apercu = "Création marque" });
        }

        private void UpdateTitleAndTooltip()
        {
            Title = "Velralor";
            ToolTip = "Velralor";
        }

        private void ActivateCreationParticulier()
        {
            // A new view model is built on every activation rather than reused.
            MainContent = new VelralorCreationParticulierViewModel();
            SetSelectedIndexTo(m_ActivateCreationParticulierCommand);
        }
        private void ActivateCreationSociete()
        {
            MainContent = new VelralorCreationSocieteViewModel();
            SetSelectedIndexTo(m_ActivateCreationSocieteCommand);
        }
        private void ActivateCreationMarque()
        {
            MainContent = new VelralorCreationMarqueViewModel();
            SetSelectedIndexTo(m_ActivateCreationMarqueCommand);
        }
    }


    /// <summary>
    /// Event data for FicheChanged, carrying the reference of the entity just created;
    /// MainContent_FicheChanged casts its argument to this type.
    /// </summary>
    class FicheChangedExtraInfo : EventArgs
    {
        public EntiteReference Created;
    }
}
