/*
 * Drives the detail sheet for one automatic-feed file. The constructor checks that the entity
 * reference points to a file, wires the activation commands and the single sheet part, then opens
 * the synthesis view. Opening the synthesis fetches the file data again from the service, rebuilds
 * the header, title and tooltip, and shows a synthesis view over that data. Opening the content
 * builds a record query from the loaded ids and shows a record list. ActivateContenu reads Data,
 * so it relies on an earlier Reload having set it.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows.Input;
using System.Windows;
using SynoVex.Welnolia.Refonte.Constants;



namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto {
    public class FluxAutoSocieteEditViewModel : FicheEntiteViewModel {

        public FluxAutoSocieteData Data { get; private set; }
        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateContenuCommand;

        /// <summary>
        /// Throws ArgumentException for any reference whose type is not a file, before any service
        /// call; the message text names ImportEditViewModel.
        /// </summary>
        public FluxAutoSocieteEditViewModel(DataContracts.Data.EntiteReference entiteReference)
            : base(entiteReference) {

            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdFichier)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ImportEditViewModel");

            // Init must run first because it creates the command that ActivateSynthese passes to
            // SetSelectedIndexTo, and the sheet part bound to it.
            Init();

            ActivateSynthese();
        }



        private void Init() {

            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateContenuCommand = new DelegateCommand(ActivateContenu);

            ConstructFicheParts();
        }


        /// <summary>
        /// The service client is disposed as soon as the call returns. When the service returns
        /// null, Data becomes null while the previous header, title and tooltip stay as they were.
        /// </summary>
        public void Reload() {
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
                Data = service.Proxy.GetFluxAutoSocieteData(EntiteReference.Id);

            if (Data != null) {
                Header = new FluxAutoSocieteHeaderViewModel(Data);
                UpdateTitleAndTooltip();
            }
        }


        private FicheViewModel.FichePartViewModel m_SyntheseFP = null;

        private void ConstructFicheParts() {
            FicheParts.Clear();
            m_SyntheseFP = null;
            // Only the synthesis part is registered, with fixed Apercu text; the content command
            // has no part of its own here.
            FicheParts.Add(m_SyntheseFP = new FicheViewModel.FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
        }

        private void UpdateTitleAndTooltip() {
            Title = string.Format("Fichier {0}", Data.NoCalipse());
            ToolTip = Data.Libelle();
        }


        /// <summary>
        /// Each activation reloads from the service, so coming back to the synthesis always shows
        /// freshly fetched data.
        /// </summary>
        private void ActivateSynthese() {

            Reload();
            MainContent = new FluxAutoSocieteSyntheseViewModel(Data);
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateContenu() {

            FluxAutoEnregistrementQuery fluxAutoEnregistrementQuery = new FluxAutoEnregistrementQuery();
            fluxAutoEnregistrementQuery.IdsLot = new List<int>();
            fluxAutoEnregistrementQuery.IdsEnregistrements = new List<int>();

            // The file id and the lot, external and record id lists all come from Data. The empty
            // lists assigned just above are replaced by Data's lists, so a null list in Data ends
            // up null in the query.
            fluxAutoEnregistrementQuery.IdFichier = Data.IdFichier;


            //Ajout des Lots possibles 

            fluxAutoEnregistrementQuery.IdsLot = Data.IdsLot;
            fluxAutoEnregistrementQuery.IdsExterne = Data.IdsExterne;
            fluxAutoEnregistrementQuery.IdsEnregistrements = Data.IdsEnregistrements;

            MainContent = new FluxAutoEnregistrementListWithVentilator(fluxAutoEnregistrementQuery, false, false, false);
            SetSelectedIndexTo(m_ActivateContenuCommand);
        }


        /// <summary>
        /// Left empty, so fiche-change notifications from the main content cause no reload or title
        /// update here.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo) {
        }
    }
}
