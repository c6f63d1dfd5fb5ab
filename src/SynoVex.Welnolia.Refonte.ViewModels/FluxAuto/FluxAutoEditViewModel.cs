/*
 * Record card for a single imported file, with two parts: a synthesis and the file's records. The
 * constructor accepts only IdFichier references, builds the commands and card parts, and then
 * opens the synthesis. Opening it reloads FluxAutoData through IFluxAutoGestionService, which
 * updates the header, title and tooltip. The contents part builds a record query from that loaded
 * Data, so it depends on the synthesis load having set Data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using System.Windows;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using WelnoliaUtility;
using SynoVex.Welnolia.Refonte.UIControls.ResultList;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
  public class FluxAutoEditViewModel:FicheEntiteViewModel
  {
    ICommand m_ActivateSyntheseCommand;
    ICommand m_ActivateContenuCommand;
    FichePartViewModel m_SyntheseFP;
    FichePartViewModel m_ContenuFP;

        public FluxAutoData Data { get; private set; }

        public FluxAutoEditViewModel(EntiteReference entiteReference):base(entiteReference)
        {
            // Any other entity type throws an ArgumentException, so the instance is never created.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdFichier)
            {
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ImportEditViewModel");
            }

            // Init has to run before ActivateSynthese because that method selects the Synthèse
            // part through m_ActivateSyntheseCommand.
            Init();

            ActivateSynthese();
        }

        private void Init()
        {
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateContenuCommand = new DelegateCommand(ActivateContenu);

            ConstructFicheParts();
        }

        /// <summary>
        /// The service holder is disposed as soon as the call returns. When the service returns
        /// null, Data becomes null and the existing header and title stay as they were.
        /// </summary>
        public void Reload()
        {
            using (ServiceHolder<IFluxAutoGestionService> service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                Data = service.Proxy.GetFluxAutoData(EntiteReference.Id);
            }

            if (Data != null)
            {
                Header = new FluxAutoHeaderViewModel(Data);
                UpdateTitleAndTooltip();
            }
        }

        private void ConstructFicheParts()
        {
            // The part list is rebuilt from empty in a fixed order, Synthèse then Contenu, and
            // each part is tied to the command that activates it.
            FicheParts.Clear();
            m_SyntheseFP = m_ContenuFP = null;
            FicheParts.Add(m_SyntheseFP = new FichePartViewModel(m_ActivateSyntheseCommand) {Apercu = "Synthèse"});
            FicheParts.Add(m_ContenuFP = new FichePartViewModel(m_ActivateContenuCommand) { Apercu = "Contenu" });
            
        }

        private void UpdateTitleAndTooltip()
        {
            // The title is "Fichier " followed by the NoCalipse value; the tooltip is the file
            // name.
            Title = string.Format("Fichier {0}", Data.NoCalipse());
            ToolTip = Data.Libelle();
        }

        private void ActivateSynthese()
        {
            // Every time the synthesis is shown, the data is fetched again first, so the synthesis
            // reflects the latest server state.
            Reload();
            MainContent = new FluxAutoSyntheseViewModel(Data);
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }


        private void ActivateContenu()
        {
            // The query is limited to this file's id, lots and record ids. The empty lists created
            // below are then replaced by the lists taken from Data.
            FluxAutoEnregistrementQuery query = new FluxAutoEnregistrementQuery();
            query.IdsLot = new List<int>();
            query.IdsEnregistrements = new List<int>();
            query.IdFichier = Data.IdFichier;
            query.IdsLot = Data.IdsLot;
            query.IdsEnregistrements = Data.IdsEnregistrements;

            // The record list is built directly from the query.
            MainContent = new FluxAutoEnregistrementListWithVentilator(query, false, false, false, null);

            SetSelectedIndexTo(m_ActivateContenuCommand);
        }


        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {

        }
    }
}
