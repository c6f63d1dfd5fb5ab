/*
 * Shows a single import movement with one part, the synthesis. The constructor stores the data,
 * creates the command before the parts that use it, and then activates the synthesis. Activating
 * it shows a new MouvementActionViewModel for Data.IdMouvement as the main content.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using System;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class MouvementEditViewModel : FicheEntiteViewModel
    {
        private ICommand m_ActivateSyntheseCommand;
        private FichePartViewModel m_SyntheseFP;
        
        public DataContracts.Data.ImportONIX.MouvementListData Data { get; private set; }

        public MouvementEditViewModel(DataContracts.Data.ImportONIX.MouvementListData data)
            : base(null)
        {
            Data = data;

            Init();

            // Par défaut on affiche la synthèse
            ActivateSynthese();
        }
        
        private void Init()
        {
            // Must come before ConstructFicheParts, because the synthesis part is constructed with
            // this command.
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);

            ConstructFicheParts();
        }

        public void Reload()
        {
            // Clears Header only when Data is set; with null Data nothing changes.
            if (Data != null)
            {
                Header = null;
                UpdateTitleAndTooltip();
            }
        }

        private void ConstructFicheParts()
        {
            FicheParts.Clear();
            m_SyntheseFP = null;

            FicheParts.Add(m_SyntheseFP = new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
        }

        private void UpdateTitleAndTooltip()
        {
        }

        private void ActivateSynthese()
        {
            // Every activation builds a new action view model, which calls the service again, so
            // the shown state is fetched fresh each time.
            MainContent = new MouvementActionViewModel(Data.IdMouvement);

            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            // pas utile pour ce type de fiche
        }
    }
}
