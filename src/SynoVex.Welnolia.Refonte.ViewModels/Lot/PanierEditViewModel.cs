/*
 * Holds the record for one basket, split into five parts (synthesis, description, contents,
 * sendings, management), with one part shown at a time in MainContent. Both constructors run Init:
 * it calls Reload, which loads the basket data and header, then creates the part commands and
 * builds the parts list. The parts list is built only when a basket exists. Change events from the
 * shown part set a dirty flag, so the synthesis reloads the data the next time it opens. They also
 * re-run RefreshVisibility, which enables parts from the basket's CCRE validation and the user's
 * roles.
 */
using System;
using SynoVex.Utility.ViewModels;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierEditViewModel : FicheEntiteViewModel
    {
        public PanierData Data { get; private set; }
        public bool IsExist { get; private set; }

        bool m_DataDirty = false;

        #region commands

        ICommand m_ActivateSyntheseCommand;
        ICommand m_ActivateDescriptionCommand;
        ICommand m_ActivateContenuCommand;
        ICommand m_ActivateEnvoisCommand;
        ICommand m_ActivateGestionCommand;

        FicheViewModel.FichePartViewModel m_SyntheseFP;
        FicheViewModel.FichePartViewModel m_DescriptionFP;
        FicheViewModel.FichePartViewModel m_ContenuFP;
        FicheViewModel.FichePartViewModel m_EnvoisFP;
        FicheViewModel.FichePartViewModel m_GestionFP;

        #endregion

        /// <summary>
        /// With no reference, the basket is loaded with a null id, and the user may be offered to
        /// create one.
        /// </summary>
        public PanierEditViewModel()
            : base(null)
        {
            Init(true);

            // Without a basket the commands and parts stay unset and no content is shown.
            if (!IsExist) return;

            // The reference can only be set once the data is known, because Reload ran with a null
            // EntiteReference.
            EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdPanier, Data.IdPanier);
            ActivateDescription();
        }

        public PanierEditViewModel(EntiteReference entiteReference)
            : base(entiteReference)
        {
            // Only basket references are accepted; any other entity type throws before anything is
            // loaded.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdPanier)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite.ToString() + " for PanierEditViewModel");

            Init();
            ActivateSynthese();
        }

        private void Init(bool withCreate = false)
        {
            Reload(withCreate);

            if (!IsExist) return;

            // The commands must exist before ConstructFicheParts, which passes them to each part.
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateDescriptionCommand = new DelegateCommand(ActivateDescription);
            m_ActivateContenuCommand = new DelegateCommand(ActivateContenu);
            m_ActivateEnvoisCommand = new DelegateCommand(ActivateEnvois);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);

            ConstructFicheParts();
        }

        public void Reload(bool withCreate = false)
        {
            // IsExist is true when a basket came back, or when creation was offered and
            // accepted.
            IsExist = false;
            using (var loader = ServiceFactory.CreateService<ILotService>())
            {
                // A null EntiteReference sends a null id to the service.
                Data = loader.Proxy.GetPanierData(EntiteReference == null ? null : EntiteReference.Id);
            }

            if (Data == null && withCreate)
            {
                // Only a Yes answer creates a basket; the data is then fetched again with a null
                // id.
                if (UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.YesNo,
                    "Il n'y a pas de panier ouvert, voulez-vous en ouvrir un ?", "Ouverture d'un panier") == MessageBoxReply.Yes)
                {
                    IsExist = true;
                    using (var loader = ServiceFactory.CreateService<ILotDomainService>())
                    {
                        loader.Proxy.CreatePanier();
                    }
                    using (var loader = ServiceFactory.CreateService<ILotService>())
                    {
                        Data = loader.Proxy.GetPanierData(null);
                    }
                }
            }
            else IsExist = Data != null;

            if (Data != null)
            {
                // A fresh load clears the dirty flag, and the header and title are rebuilt from
                // the new data.
                m_DataDirty = false;
                Header = new PanierHeaderViewModel(Data);
                UpdateTitleAndTooltip();
            }
        }

        private void ConstructFicheParts()
        {
            FicheParts.Clear();
            // The fields are cleared first, so RefreshVisibility's null checks see only the parts
            // built in this pass.
            m_SyntheseFP = m_DescriptionFP = m_ContenuFP = m_EnvoisFP = m_GestionFP = null;

            FicheParts.Add(m_SyntheseFP = new FichePartViewModel(m_ActivateSyntheseCommand) { Apercu = "Synthèse" });
            FicheParts.Add(m_DescriptionFP = new FichePartViewModel(m_ActivateDescriptionCommand) { Apercu = "Description" });
            FicheParts.Add(m_ContenuFP = new FichePartViewModel(m_ActivateContenuCommand) { Apercu = "Contenu" });
            FicheParts.Add(m_EnvoisFP = new FichePartViewModel(m_ActivateEnvoisCommand) { Apercu = "Envois" });
            FicheParts.Add(m_GestionFP = new FichePartViewModel(m_ActivateGestionCommand) { Apercu = "Gestion" });

            RefreshVisibility();
        }

        private void UpdateTitleAndTooltip()
        {
            Title = string.Format("Panier {0}", Data.NoCalipse());
            ToolTip = Data.Libelle(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Systeme);
        }

        #region activate methods

        private void ActivateSynthese()
        {
            // The synthesis is the only part that reloads first, after any change event reported
            // by another part.
            if (m_DataDirty) Reload();
            MainContent = new PanierSyntheseViewModel() { Data = Data };
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        private void ActivateDescription()
        {
            MainContent = new PanierDescriptionViewModel(Data);
            SetSelectedIndexTo(m_ActivateDescriptionCommand);
        }

        private void ActivateContenu()
        {
            var query = new IsuQuery { IdPanier = Data.IdPanier };
            // The third argument is true while the basket has no CCRE validation.
            MainContent = new IsuListWithVentilator(query, true, Data.ValidationCCRE == null, false);
            SetSelectedIndexTo(m_ActivateContenuCommand);
        }

        private void ActivateEnvois()
        {
            MainContent = new PanierEnvoisViewModel(Data);
            SetSelectedIndexTo(m_ActivateEnvoisCommand);
        }

        private void ActivateGestion()
        {
            MainContent = new PanierGestionViewModel(Data, false);
            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        #endregion

        #region overrides

        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            PanierChangedExtraInfo ei = extraInfo as PanierChangedExtraInfo;
            // Any change event marks the data dirty, even one whose argument is not a
            // PanierChangedExtraInfo.
            m_DataDirty = true;
            if (ei != null)
            {
                // Every change type listed here only refreshes part visibility; any other type
                // only leaves the dirty flag set.
                switch (ei.Change)
                {
                    case PanierChangedExtraInfo.ChangeType.Signaletique:
                    case PanierChangedExtraInfo.ChangeType.Envois:                   
                    case PanierChangedExtraInfo.ChangeType.Gestion:
                        RefreshVisibility();
                        break;
                    case PanierChangedExtraInfo.ChangeType.Description:
                        RefreshVisibility();
                        break;
                }
            }
        }

        #endregion

        void RefreshVisibility()
        {
            // Reads ValidationCCRE from the last loaded Data, which change events do not reload.
            var isClosed = Data.ValidationCCRE != null;
            var ccreRole = SynoVex.Welnolia.Refonte.Shared.Security.CustomPrincipal.ClientIsInRole("Panier.Validation.CCRE");
            var sendToBddRole = CustomPrincipal.ClientIsInRole("Panier.Validation.SCAN");

            // Example: for a validated basket and a user with only the SCAN role, description and
            // sendings are disabled and management is enabled. For an unvalidated basket,
            // description is enabled and sendings are disabled whatever the roles.
            var isEditableByDetail = !isClosed || ccreRole;
            var isEditablePanier = isClosed && ccreRole;
            var isEditableByGestion = ccreRole || sendToBddRole;

            if (m_DescriptionFP != null) m_DescriptionFP.IsEnabledDefault = isEditableByDetail;
            if (m_EnvoisFP != null) m_EnvoisFP.IsEnabledDefault = isEditablePanier;
            if (m_GestionFP != null) m_GestionFP.IsEnabledDefault = isEditableByGestion;
        }

        /// <summary>
        /// The role is checked again on each read, and the value does not depend on the basket's
        /// state.
        /// </summary>
        public bool ApercuEnvoisVisibility { get { return CustomPrincipal.ClientIsInRole("Panier.Validation.CCRE"); } }
    }
}
