/*
 * Drives the fiche for one acteur juridique. It holds a list of fiche parts, and each part is
 * bound to a command that replaces MainContent with the matching sub-view and marks that part as
 * selected. The parameterless constructor starts in creation mode, with the ex-nihilo form and no
 * parts. When that form reports CreatedExNihilo, MainContent_FicheChanged binds the new id,
 * obtains the SocieteViewModel and builds the parts. The constructor taking an EntiteReference
 * goes straight to that bound state and opens the Synthèse. Change notices from sub-views reload
 * the shared SocieteViewModel and reopen the affected part, or fall back to a reloaded Synthèse.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Utility.ViewModels.Commands;
    using System;
    using System.Windows.Input;

    public class ActeurJuridiqueEditViewModel : FicheEntiteViewModel
    {


        #region Fields
        /// <summary>
        /// Shared source of the entity's data for the title, tooltip, synthèse and several parts.
        /// It is null in creation mode until the ex-nihilo form reports its created id.
        /// </summary>
        private SocieteViewModel m_SocieteViewModel;
        #region Delegates
        /// <summary>
        /// Each command is created once in ConstructCommands. The same instance goes both to a
        /// FichePartViewModel and to SetSelectedIndexTo in its activate method, so both refer to
        /// one object.
        /// </summary>
        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateSignaletiqueCommand;
        private ICommand m_ActivateConstellationCommand;
        private ICommand m_ActivateCommercialisationCommand;
        private ICommand m_ActivateCommercialisationParCommand;
        private ICommand m_ActivateMoyenDeLiaisonCommand;
        private ICommand m_ActivateLienContactCommand;
        private ICommand m_ActivateMarqueCommand;
        private ICommand m_ActivateSuppressionCommand;
        private ICommand m_ActivateGestionCommand;
        private ICommand m_ActivateRequestCommand;
        #endregion
        #endregion

        #region Construction
        // ExNihilo
        public ActeurJuridiqueEditViewModel()
            : base(null)
        {
            // Commands come first, because building the parts captures the command fields.
            this.ConstructCommands();
            this.m_SocieteViewModel = null;
            // In creation mode the ex-nihilo form is the content, and its save result comes back
            // through MainContent_FicheChanged.
            this.MainContent = new ActeurJuridiqueExNihiloViewModel();
            // Adds no parts while EntiteReference is null. The parts appear once a created id is
            // known.
            this.ConstructFicheParts();
            // With no SocieteViewModel, the title reads as a new acteur juridique with an empty
            // tooltip.
            this.UpdateTitleAndTooltip();
        }

        public ActeurJuridiqueEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            ConstructCommands();

            // Only acteur juridique references are accepted, and any other type id throws. The
            // commands have already been created at that point.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ActeurJuridiqueEditViewModel");

            this.m_SocieteViewModel = SocieteViewModel.FindOrCreate(entiteReference);

            this.ConstructFicheParts();
            this.UpdateTitleAndTooltip();

            // Shows the synthèse without a second Reload of the SocieteViewModel just obtained.
            this.ActivateSyntheseNoReload();
        }

        /// <summary>
        /// Clears any earlier parts and adds ten in a fixed order, so it can run again when the
        /// activité d'édition changes. Whenever EntiteReference is set, m_SocieteViewModel must be
        /// set too, because its Data is cast directly to ActeurJuridiqueData and a different type
        /// throws InvalidCastException.
        /// </summary>
        private void ConstructFicheParts()
        {
            if (this.EntiteReference == null)
                return;

            FicheParts.Clear();
            FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSignaletiqueCommand) { Apercu = "Signalétique" });
            FicheParts.Add(new FichePartViewModel(m_ActivateConstellationCommand) { Apercu = "Constellation" });

            var data = (SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.ActeurJuridiqueData)m_SocieteViewModel.Data;
            ICommand commercialisationCommand;
            // The Commercialisation part keeps one label but binds different commands. It uses the
            // acteur's own commercialisation view when IsActiviteEditionCommerciale holds for its
            // activité d'édition, and otherwise the C15nPar view.
            if (InstanceData.Instance.ActeurJuridique.IsActiviteEditionCommerciale(data.IdActiviteEdition))
                commercialisationCommand = m_ActivateCommercialisationCommand;
            else
                commercialisationCommand = m_ActivateCommercialisationParCommand;
            FicheParts.Add(new FichePartViewModel(commercialisationCommand) { Apercu = "Commercialisation" });

            FicheParts.Add(new FichePartViewModel(m_ActivateMoyenDeLiaisonCommand) { Apercu = "Moyens de liaison" });
            FicheParts.Add(new FichePartViewModel(m_ActivateLienContactCommand) { Apercu = "Contacts" });
            FicheParts.Add(new FichePartViewModel(m_ActivateMarqueCommand) { Apercu = "Marques" });
            FicheParts.Add(new FichePartViewModel(m_ActivateSuppressionCommand) { Apercu = "Suppression" });
            FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });
            FicheParts.Add(new FichePartViewModel(m_ActivateRequestCommand) { Apercu = "FluxVelralor(Json)" });
        }

        /// <summary>
        /// Runs when the current main content reports a change. Each handled change returns after
        /// reopening the right part. AddedMarque and CreatedDepartementCommercial break instead, so
        /// they, like unlisted changes or extra info of another type, end in ActivateSynthese,
        /// which reloads the data.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            var fceExtraInfo = extraInfo as FicheChangedExtraInfo;
            if (fceExtraInfo != null)
            {
                switch (fceExtraInfo.Change)
                {
                    case FicheChangedExtraInfo.ChangeType.CreatedExNihilo:
                        string traceTag = "Societe/AJ/Création/Enregistrer";
                        // TraceIt reads the log switch and path from appSettings, using an empty
                        // string when a key is absent. BeginTrace and EndTrace bracket the binding
                        // step.
                        var trace = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", traceTag);
                        trace.BeginTrace();
                        
                        // Switches this fiche from creation to bound mode. IdCreatedExNihilo must
                        // have a value here, or .Value throws. The SocieteViewModel has to be set
                        // before ConstructFicheParts, which casts its Data.
                        EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, fceExtraInfo.IdCreatedExNihilo.Value);
                        this.m_SocieteViewModel = SocieteViewModel.FindOrCreate(EntiteReference);
                        
                        trace.EndTrace();
                        
                        ConstructFicheParts();
                        UpdateTitleAndTooltip();
                        this.ActivateSyntheseNoReload();

                        return;

                    case FicheChangedExtraInfo.ChangeType.UpdatedCommercialisation:
                        // Each Updated case reloads the shared data, then builds a new instance of
                        // the same part's view model so it starts from the reloaded state.
                        m_SocieteViewModel.Reload();
                        ActivateCommercialisation();
                        return;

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

                    case FicheChangedExtraInfo.ChangeType.AddedMarque:
                        string traceTag2 = "Societe/AJ/Marques/Créer une nouvelle marque";
                        var trace2 = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", traceTag2);
                        trace2.BeginTrace();


                        // Opens the fiche of the new marque. Because of the break, this fiche then
                        // shows a reloaded Synthèse.
                        GlobalCommands.CreateEntityFicheCommand.Execute(EntiteReference.NewForMarque(fceExtraInfo.IdAddedMarque.Value));
                        
                        trace2.EndTrace();

                        break;

                    case FicheChangedExtraInfo.ChangeType.CreatedDepartementCommercial:
                        // Opens a departement commercial fiche keyed by this acteur's id, then
                        // falls through to a reloaded Synthèse.
                        GlobalCommands.CreateEntityFicheCommand.Execute(EntiteReference.NewForDepartementCommercial(this.EntiteReference.Id));
                        break;

                    case FicheChangedExtraInfo.ChangeType.ToggledActivitéCommerciale:
                        // Reload comes before rebuilding the parts, because the choice of
                        // commercialisation command reads the reloaded IdActiviteEdition. The
                        // synthèse then needs no second reload.
                        m_SocieteViewModel.Reload();
                        ConstructFicheParts();
                        ActivateSyntheseNoReload();
                        return;


                    case FicheChangedExtraInfo.ChangeType.RachatMarque:
                        string traceTag3 = "Societe/AJ/Marques/Rachat d'une marque";
                        var trace3 = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", traceTag3);
                        trace3.BeginTrace();

                        // Reopens the Marques part without reloading the SocieteViewModel.
                        ActivateMarque();
                        
                        trace3.EndTrace();

                        return;
                }
            }

            this.ActivateSynthese();
        }

        /// <summary>
        /// The title follows m_SocieteViewModel. Example: with NoCalipse 1234, the title becomes
        /// "Acteur juridique 1234" and the tooltip is the entity's libellé.
        /// </summary>
        private void UpdateTitleAndTooltip()
        {
            if (this.m_SocieteViewModel == null)
            {
                this.Title = "Nouvel Acteur juridique";
                this.ToolTip = "";
            }
            else
            {
                this.Title = "Acteur juridique " + m_SocieteViewModel.Data.NoCalipse;
                this.ToolTip = m_SocieteViewModel.Data.EntiteReferenceLibelle.Libelle;
            }
        }

        private void ConstructCommands()
        {
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateSignaletiqueCommand = new DelegateCommand(ActivateSignaletique);
            m_ActivateConstellationCommand = new DelegateCommand(ActivateConstellation);
            m_ActivateCommercialisationCommand = new DelegateCommand(ActivateCommercialisation);
            m_ActivateCommercialisationParCommand = new DelegateCommand(ActivateCommercialisationPar);
            m_ActivateMoyenDeLiaisonCommand = new DelegateCommand(ActivateMoyenDeLiaison);
            m_ActivateLienContactCommand = new DelegateCommand(ActivateLienContact);
            m_ActivateMarqueCommand = new DelegateCommand(ActivateMarque);
            m_ActivateSuppressionCommand = new DelegateCommand(ActivateSuppression);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
            m_ActivateRequestCommand = new DelegateCommand(ActivateRequest);
        }

        /// <summary>
        /// Reloads first so the synthèse reflects changes made in other parts.
        /// ActivateSyntheseNoReload is for callers that have just loaded or reloaded.
        /// </summary>
        private void ActivateSynthese()
        {
            m_SocieteViewModel.Reload();
            this.ActivateSyntheseNoReload();
        }
        private void ActivateSyntheseNoReload()
        {
            // The synthèse is built over the shared m_SocieteViewModel and wrapped in a toolbar
            // overlay.
            this.MainContent = new ToolbarOverlayViewModel
            {
                Content = new SocieteSyntheseViewModel(m_SocieteViewModel)
            };
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateSignaletique()
        {
            this.MainContent = new ActeurJuridiqueSignaletiqueViewModel(EntiteReference.Id);
            SetSelectedIndexTo(m_ActivateSignaletiqueCommand);
        }

        private void ActivateConstellation()
        {
            this.MainContent = new ActeurJuridiqueConstellationViewModel(EntiteReference);
            SetSelectedIndexTo(m_ActivateConstellationCommand);
        }

        private void ActivateCommercialisation()
        {
            this.MainContent = new DepartementCommercialCommercialisationViewModel(EntiteReference.Id);
            SetSelectedIndexTo(m_ActivateCommercialisationCommand);
        }

        private void ActivateCommercialisationPar()
        {
            var libelleData = m_SocieteViewModel.Data.EntiteReferenceLibelle;
            this.MainContent = new SynoVex.Welnolia.Refonte.ViewModels.Commercialisation.C15nParViewModel(libelleData);
            SetSelectedIndexTo(m_ActivateCommercialisationParCommand);
        }

        private void ActivateMoyenDeLiaison()
        {
            this.MainContent = new MoyenDeLiaisonViewModel(this.EntiteReference);
            SetSelectedIndexTo(m_ActivateMoyenDeLiaisonCommand);
        }

        private void ActivateLienContact()
        {
            var libelleData = m_SocieteViewModel.Data.EntiteReferenceLibelle;
            this.MainContent = new LienContactViewModel(libelleData);
            SetSelectedIndexTo(m_ActivateLienContactCommand);
        }

        /// <summary>
        /// hasActivitéCommercialisation is true only when IdActiviteEdition equals the Edition or
        /// AutoEdition id. A null SocieteViewModel or Data of another type leaves it false instead
        /// of throwing.
        /// </summary>
        private void ActivateMarque()
        {
            bool hasActivitéCommercialisation = false;
            if (m_SocieteViewModel != null)
            {
                var acteurJuridiqueData = m_SocieteViewModel.Data as SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.ActeurJuridiqueData;
                if (acteurJuridiqueData != null)
                {
                    hasActivitéCommercialisation = acteurJuridiqueData.IdActiviteEdition == Constants.Societe.ActiviteEdition.Edition.GetId() || acteurJuridiqueData.IdActiviteEdition == Constants.Societe.ActiviteEdition.AutoEdition.GetId();
                }
            }
            this.MainContent = new ActeurJuridiqueMarqueViewModel(EntiteReference.Id, hasActivitéCommercialisation);
            SetSelectedIndexTo(m_ActivateMarqueCommand);
        }

        /// <summary>
        /// MainContent is cleared and the part selected before the deletion step runs. If Execute
        /// returns true, the parts are removed and EntiteReference is set to null before closing.
        /// Otherwise the fiche stays open with empty content and Suppression selected.
        /// </summary>
        private void ActivateSuppression()
        {
            this.MainContent = null;
            SetSelectedIndexTo(m_ActivateSuppressionCommand);

            if (ActeurJuridiqueSuppressionViewModel.Execute(EntiteReference.Id))
            {
                this.FicheParts.Clear();
                this.EntiteReference = null;
                this.CloseCommand.Execute(null);
            }
        }

        private void ActivateGestion()
        {
            // Uses the same direct cast as ConstructFicheParts, so Data must be
            // ActeurJuridiqueData.
            this.MainContent = new ActeurJuridiqueFichePartGestionViewModel((SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.ActeurJuridiqueData)m_SocieteViewModel.Data);
            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        private void ActivateRequest()
        {
            // The request key prefixes the id with "AJ", so id 42 gives "AJ42".
            this.MainContent = new SynoVex.Welnolia.Refonte.ViewModels.Ws.WsRequestAccesViewModel("AJ" + EntiteReference.Id);
            SetSelectedIndexTo(m_ActivateRequestCommand);
        }
        #endregion
    }
}
