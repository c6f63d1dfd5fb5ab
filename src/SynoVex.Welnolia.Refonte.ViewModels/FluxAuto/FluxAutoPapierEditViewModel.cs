/*
 * Drives the edit sheet of an automatic paper flow file. The constructor accepts only file-type
 * entity references, builds two sheet parts (summary and content) bound to commands, and opens the
 * summary. Opening the summary re-fetches the file data through IFluxAutoGestionService and
 * rebuilds the header, title and tooltip before showing a summary view. Opening the content turns
 * the loaded Data into a record query, which is shown in a list with a ventilator. Data is the
 * state the two parts share: the content part reads whatever the last summary activation loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoPapierEditViewModel : FicheEntiteViewModel
    {
        #region Proprietes/Variables
        /// <summary>
        /// Set only by Reload; if the service returns null it becomes null, and the header, title
        /// and tooltip keep their earlier values.
        /// </summary>
        public FluxAutoPapierData Data { get; private set; }

        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateContenuCommand;
        #endregion Proprietes/Variables

        #region Constructeurs
        public FluxAutoPapierEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            // Any entity type other than a file fails here, before any command is built or any
            // service call is made.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdFichier)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for ImportEditViewModel");

            // Init has to come first, because ActivateSynthese selects the part bound to
            // m_ActivateSyntheseCommand, and Init creates that command and the parts.
            Init();
            ActivateSynthese();
        }
        #endregion Constructeurs

        #region Methodes
        private void Init()
        {
            //*-----------------------
            //* INITIALISATION COMMANDS
            //*-----------------------
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateContenuCommand = new DelegateCommand(ActivateContenu);
            // The parts capture the command instances, so the commands are created before the
            // parts are built.
            ConstructFicheParts();
        }
        public void Reload()
        {
            // The service holder is disposed as soon as the single fetch returns.
            using (var holder = ServiceFactory.CreateService<IFluxAutoGestionService>())
                Data = holder.Proxy.GetFluxAutoPapierData(EntiteReference.Id);

            if (Data != null)
            {
                Header = new FluxAutoPapierHeaderViewModel(Data);
                UpdateTitleAndTooltip();
            }
        }

        private void ConstructFicheParts()
        {
            // Purge de toutes les parties de ficheparts
            FicheParts.Clear();
            // Resetting both field references along with the collection keeps them from pointing
            // at parts that are no longer listed.
            m_SyntheseFP = m_ContenuFP = null;

            // Synthese
            FicheParts.Add(m_SyntheseFP = new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
            FicheParts.Add(m_ContenuFP = new FichePartViewModel(m_ActivateContenuCommand) { Apercu = "Contenu" }
                           );
        }
        #endregion Methodes

        #region Contenu

        #region Synthese
        private void UpdateTitleAndTooltip()
        {
            Title = String.Format("Fichier {0}", Data.NoCalipse());
            ToolTip = Data.Libelle();
        }
        private FichePartViewModel m_SyntheseFP;
        private void ActivateSynthese()
        {
            // Reloading on each activation makes the summary show the service's current data
            // rather than the copy loaded when the sheet opened.
            Reload();
            MainContent = new FluxAutoPapierSyntheseViewModel(Data);
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }
        #endregion Synthese

        #region Contenu
        private FichePartViewModel m_ContenuFP;
        private void ActivateContenu()
        {
            FluxAutoEnregistrementQuery query = new FluxAutoEnregistrementQuery();
            query.IdsLot = new List<int>();
            query.IdsEnregistrements = new List<int>();

            // The empty lists set just above are replaced by Data's own lists, so the query
            // filters on the file, its lots and its records exactly as loaded.
            query.IdFichier = Data.IdFichier;
            query.IdsLot = Data.IdsLot;
            query.IdsEnregistrements = Data.IdsEnregistrements;

            // The three false flags go to the list view model's forPanier, withFlux and
            // forScanneriste parameters, and no default sort is given.
            MainContent = new FluxAutoPapierEnregistrementListWithVentilator(query, false, false, false);
            SetSelectedIndexTo(m_ActivateContenuCommand);
        }
        #endregion Contenu

        /// <summary>
        /// Left empty so that changes reported by the main content trigger no action on this sheet.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
        }
        #endregion Contenu
    }
}
