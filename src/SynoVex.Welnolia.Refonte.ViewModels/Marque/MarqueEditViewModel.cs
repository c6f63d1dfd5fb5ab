/*
 * Shows one brand entity ("Marque") as a form split into named parts, one part shown at a time.
 * The constructor checks the entity type, gets a shared SocieteViewModel for it, builds eight
 * commands and eight parts bound to them, sets the title and opens the synthesis. Each Activate
 * method puts a new section view model in MainContent and passes its own command to
 * SetSelectedIndexTo to mark the matching part. The shared SocieteViewModel feeds the title,
 * synthesis, contacts, commercialisation and gestion sections, and it is reloaded before the
 * synthesis and after the content reports a change. SetParameter turns on a flag that the segments
 * section receives.
 */
using System;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Welnolia.Refonte.Constants;

using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueEditViewModel : FicheEntiteViewModel
    {
        /// <summary>
        /// SetParameter compares its argument with this string; only a match opens the segments
        /// section with the Velralor flag set.
        /// </summary>
        public const string MoveToIsbnForVelralorParameter = "isbnForVelralor";

        #region Members

        /// <summary>
        /// Found or created from the entity reference and shared by several sections; a Reload here
        /// is what lets those sections show current Data.
        /// </summary>
        private readonly SocieteViewModel m_SocieteViewModel;

        /// <summary>
        /// Each command is given to one part and later passed to SetSelectedIndexTo, so the same
        /// instance must be used in both places.
        /// </summary>
        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateSignaletiqueCommand;
        private ICommand m_ActivateSegmentsCommand;
        private ICommand m_ActivateCommercialisationParCommand;
        private ICommand m_ActivateMoyenDeLiaisonCommand;
        private ICommand m_ActivateLienContactCommand;
        private ICommand m_ActivateSuppressionCommand;
        private ICommand m_ActivateGestionCommand;

        #region Task Management

        /// <summary>
        /// Only SetParameter sets it to true, and nothing later in this class sets it back, so
        /// every later segments activation also gets true.
        /// </summary>
        private bool m_ForVelralor;

        #endregion

        #endregion

        public MarqueEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            // The commands must exist before ConstructFicheParts, which hands them to the parts;
            // this runs even when the type check below throws.
            ConstructCommands();

            // Any other entity type throws ArgumentException before the shared data is looked up.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdMarque)
            {
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for MarqueEditViewModel");
            }

            m_SocieteViewModel = SocieteViewModel.FindOrCreate(entiteReference);

            m_ForVelralor = false;

            ConstructFicheParts();

            UpdateTitleAndTooltip();

            // Opens the synthesis without calling Reload on the shared data.
            ActivateSyntheseNoReload();
        }

        private void ConstructFicheParts()
        {
            // The list is cleared first, so after this call it holds the eight parts in this order
            // or, with no shared view model, none.
            FicheParts.Clear();

            if (m_SocieteViewModel != null)
            {
                FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
                FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
                FicheParts.Add(new FichePartViewModel(m_ActivateSegmentsCommand) { Apercu = "Segments" });
                FicheParts.Add(new FichePartViewModel(m_ActivateCommercialisationParCommand) { Apercu = "Commercialisation" });
                FicheParts.Add(new FichePartViewModel(m_ActivateMoyenDeLiaisonCommand) { Apercu = "Moyens de liaison" });
                FicheParts.Add(new FichePartViewModel(m_ActivateLienContactCommand) { Apercu = "Contacts" });
                FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
                FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
            }
        }

        /// <summary>
        /// The four listed change types reload the shared data and then reopen the section that
        /// changed. Any other change type, or event args that are not FicheChangedExtraInfo, open
        /// the synthesis, which does its own reload.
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
                        break;
                    case FicheChangedExtraInfo.ChangeType.UpdatedLienContact:
                        m_SocieteViewModel.Reload();
                        ActivateLienContact();
                        break;
                    case FicheChangedExtraInfo.ChangeType.UpdatedSegment:
                        m_SocieteViewModel.Reload();
                        ActivateSegments();
                        break;
                    case FicheChangedExtraInfo.ChangeType.UpdatedCommercialisationPar:
                        m_SocieteViewModel.Reload();
                        ActivateCommercialisationPar();
                        break;
                    default:
                        ActivateSynthese();
                        break;
                }
            }
            else
            {
                ActivateSynthese();
            }
        }

        public override void SetParameter(object parameter)
        {
            // Any other parameter, null included, is ignored. With "isbnForVelralor" the flag
            // becomes true and the segments section opens with it.
            if (MoveToIsbnForVelralorParameter.Equals(parameter))
            {
                m_ForVelralor = true;
                ActivateSegments();
            }
        }

        private void UpdateTitleAndTooltip()
        {
            // The number comes from the shared data, so with NoCalipse 123 the title is "Marque
            // 123".
            Title = "Marque " + m_SocieteViewModel.Data.NoCalipse;
            ToolTip = m_SocieteViewModel.Data.EntiteReferenceLibelle.Libelle;
        }

        #region Command implementation

        private void ConstructCommands()
        {
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
            m_ActivateSegmentsCommand = new DelegateCommand(ActivateSegments);
            m_ActivateCommercialisationParCommand = new DelegateCommand(ActivateCommercialisationPar);
            m_ActivateMoyenDeLiaisonCommand = new DelegateCommand(ActivateMoyenDeLiaison);
            m_ActivateLienContactCommand = new DelegateCommand(ActivateLienContact);
            m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
        }

        /// <summary>
        /// Used by the Synthèse part and as the fallback after a change, so the synthesis always
        /// starts from reloaded data.
        /// </summary>
        private void ActivateSynthese()
        {
            m_SocieteViewModel.Reload();
            ActivateSyntheseNoReload();
        }

        private void ActivateSyntheseNoReload()
        {
            var content = new SocieteSyntheseViewModel(m_SocieteViewModel);

            // Each call builds a new synthesis and wraps it in a toolbar overlay.
            MainContent = new ToolbarOverlayViewModel { Content = content };

            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateSignaletique()
        {
            // Built from the entity id alone, without the shared data.
            MainContent = new MarqueSignaletiqueViewModel(EntiteReference.Id);

            SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
        }

        private void ActivateSegments()
        {
            MainContent = new MarqueSegmentsViewModel(EntiteReference.Id, m_ForVelralor);

            SetSelectedIndexTo(m_ActivateSegmentsCommand);
        }

        private void ActivateCommercialisationPar()
        {
            // Takes the label from the shared data, so it reflects the last Reload.
            var er = m_SocieteViewModel.Data.EntiteReferenceLibelle;

            MainContent = new C15nParViewModel(er);

            SetSelectedIndexTo(m_ActivateCommercialisationParCommand);
        }

        private void ActivateMoyenDeLiaison()
        {
            MainContent = new MoyenDeLiaisonViewModel(EntiteReference);

            SetSelectedIndexTo(m_ActivateMoyenDeLiaisonCommand);
        }

        private void ActivateLienContact()
        {
            var er = m_SocieteViewModel.Data.EntiteReferenceLibelle;

            MainContent = new LienContactViewModel(er);

            SetSelectedIndexTo(m_ActivateLienContactCommand);
        }

        private void ActivateSuppression()
        {
            // The content is emptied and the part selected before the deletion runs. If Execute
            // returns false, the form stays open with no content.
            MainContent = null;

            SetSelectedIndexTo(m_ActivateSuppressionCommand);

            if (MarqueSuppressionViewModel.Execute(EntiteReference.Id))
            {
                // After a successful deletion, the parts and the entity reference are cleared and
                // the form is closed.
                FicheParts.Clear();
                EntiteReference = null;

                CloseCommand.Execute(null);
            }
        }

        private void ActivateGestion()
        {
            // The shared Data must be a MarqueData here; the cast throws InvalidCastException
            // otherwise.
            MainContent = new MarqueFichePartGestionViewModel((MarqueData)m_SocieteViewModel.Data);

            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        #endregion
    }
}
