/*
 * Runs the record screen for one lot, with five sections: Synthèse, Nommage, Description, Contenu
 * and Gestion. The constructor rejects references that are not lots, loads the LotData through
 * ILotService, creates one command per section, and then builds the section buttons, whose enabled
 * state depends on the user's roles and the lot's state. Each section gets its own child view
 * model as MainContent, and the change events they raise mark the data dirty, trigger a reload, or
 * recompute which buttons are enabled.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotEditViewModel : FicheEntiteViewModel
    {
        #region Fields

        /// <summary>
        /// Set by any change event from a section. ActivateSynthese clears it by reloading, and a
        /// successful Reload resets it.
        /// </summary>
        private bool m_DataDirty = false;
        #region Commands
        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateNommageCommand;
        private ICommand m_ActivateDescriptionCommand;
        private ICommand m_ActivateContenuCommand;
        private ICommand m_ActivateGestionCommand;
        #endregion

        #region FicheParts
        /// <summary>
        /// These stay null until ConstructFicheParts runs, which is why RefreshVisibility checks
        /// each one before use.
        /// </summary>
        private FichePartViewModel m_SyntheseFP, m_NommageFP, m_DescriptionFP, m_ContenuFP, m_GestionFP;
        #endregion

        #endregion

        #region Properties

        public LotData Data
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        public LotEditViewModel(EntiteReference entiteReference, bool activateNommage)
            : base(entiteReference)
        {
            // Only lot references are accepted, because every section assumes the id is a lot id.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdLot)
            {
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for LotEditViewModel");
            }

            Init();

            // The caller chooses the first section: Nommage when the flag is set, otherwise
            // Synthèse.
            if (activateNommage)
                ActivateNommage();
            else
                ActivateSynthese();
        }

        #endregion

        private void Init()
        {   // Load data + header
            // Reload must run first because ConstructFicheParts reads Data.Etat and Data.Isus. The
            // commands must exist before the fiche parts are built, since each part is constructed
            // around one of them.
            Reload();

            // Section commands
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateNommageCommand = new DelegateCommand(ActivateNommage);
            m_ActivateDescriptionCommand = new DelegateCommand(ActivateDescription);
            m_ActivateContenuCommand = new DelegateCommand(ActivateContenu);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);

            ConstructFicheParts();
        }

        public void Reload()
        {
            LotData data;
            using (var service = ServiceFactory.CreateService<ILotService>())
            {
                // Fetches the lot by id from the service. The proxy is disposed as soon as the
                // call returns.
                data = service.Proxy.GetLotData(EntiteReference.Id, false);
            }

            // A null result changes nothing: the previous Data, header, title and dirty flag all
            // stay as they were.
            if (data != null)
            {
                Data = data;
                m_DataDirty = false;
                Header = new LotHeaderViewModel(Data);
                UpdateTitleAndTooltip();
            }
        }

        private void ConstructFicheParts()
        {
            // The list is cleared before the five parts are re-added, so calling this again does
            // not duplicate buttons.
            FicheParts.Clear();

            // Construction des boutons en fonction des privilèges
            m_SyntheseFP = m_NommageFP = m_DescriptionFP = m_ContenuFP = m_GestionFP = null;

            FicheParts.Add(m_SyntheseFP = new FichePartViewModel(m_ActivateSyntheseCommand)
            { Apercu = "Synthèse" });
            FicheParts.Add(m_NommageFP = new FichePartViewModel(m_ActivateNommageCommand)
            { Apercu = "Nommage" });
            FicheParts.Add(m_DescriptionFP = new FichePartViewModel(m_ActivateDescriptionCommand)
            { Apercu = "Description" });
            FicheParts.Add(m_ContenuFP = new FichePartViewModel(m_ActivateContenuCommand)
            { Apercu = "Contenu" });
            FicheParts.Add(m_GestionFP = new FichePartViewModel(m_ActivateGestionCommand)
            { Apercu = "Gestion" });

            // A non-empty Isus collection is passed as the hasDescription flag.
            RefreshVisibility(Data.Etat.Id, Data.Isus.Count > 0);
        }

        private void UpdateTitleAndTooltip()
        {
            // The title uses the lot's NoCalipse formatting. The tooltip uses a label that depends
            // on the current system instance.
            Title = String.Format("Lot {0}", Data.NoCalipse());
            ToolTip = Data.Libelle(InstanceData.Instance.Systeme);
        }

        private void ActivateSynthese()
        {
            // This refreshes only after a child has reported a change. Otherwise the loaded Data
            // is reused.
            if (m_DataDirty)
            {
                // Second clic : faire un refresh
                Reload();
            }
            MainContent = new LotSyntheseViewModel(Data, false);

            SetSelectedIndexTo(m_ActivateSyntheseCommand);
        }

        public void ActivateNommage()
        {
            MainContent = new LotNommageViewModel(Data);

            SetSelectedIndexTo(m_ActivateNommageCommand);
        }

        private void ActivateDescription()
        {
            // Document-category lots get their own description editor. Every other category uses
            // the general one.
            if (Data.Categorie.Id == Constants.Lot.Categorie.IdDocument)
            {
                MainContent = new LotDescriptionDocViewModel(Data);
            }
            else
            {
                MainContent = new LotDescriptionViewModel(Data);
            }
            SetSelectedIndexTo(m_ActivateDescriptionCommand);
        }

        private void ActivateContenu()
        {
            // The content view lists Isu records filtered on this lot's id. The third argument is
            // true only for basket-type lots.
            IsuQuery isuQuery = new IsuQuery
            {
                IdLot = Data.IdLot
            };
            IsuListWithVentilator forVentilator = new IsuListWithVentilator(isuQuery, false, Data.Type.Id == Constants.Lot.Type.IdLotPanier, false);
            MainContent = forVentilator;

            SetSelectedIndexTo(m_ActivateContenuCommand);
        }

        private void ActivateGestion()
        {
            MainContent = new LotGestionViewModel(Data, false);

            SetSelectedIndexTo(m_ActivateGestionCommand);
        }

        /// <summary>
        /// Any event marks the data dirty, even one that is not a LotChangedExtraInfo.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
            LotChangedExtraInfo lotChangedEI = extraInfo as LotChangedExtraInfo;
            m_DataDirty = true;
            if (lotChangedEI != null)
            {
                switch (lotChangedEI.Change)
                {
                    // Nommage and Transfert changes reload the lot. A successful reload resets the
                    // dirty flag set just above, and visibility is then recomputed from the fresh
                    // state. Description changes use the state carried in the event without
                    // reloading. Gestion and other change types leave only the dirty flag set.
                    case LotChangedExtraInfo.ChangeType.Nommage:
                    case LotChangedExtraInfo.ChangeType.Transfert:
                        Reload();
                        RefreshVisibility(Data.Etat.Id, Data.Isus.Count > 0);
                        break;
                    case LotChangedExtraInfo.ChangeType.Description:
                        RefreshVisibility(lotChangedEI.IdEtat, lotChangedEI.HasDescription);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the Nommage, Description and Gestion buttons are changed here. Synthèse and Contenu
        /// keep their default enabled state.
        /// </summary>
        public void RefreshVisibility(byte idEtat, bool hasDescription)
        {
            // A basket lot that has no SCAN validation yet counts as assigned. In that case both
            // Nommage and Description also need the Lot.PostChangement role.
            bool isAffecte = (Data.Type.Id == Constants.Lot.Type.IdLotPanier && Data.ValidationSCAN == null);
            bool isNotCree = (idEtat != Constants.Lot.Etat.IdCree);
            // States from 4 upward additionally require Lot.Validation.CRED. For example, a basket
            // lot in state 5 with no SCAN validation enables Nommage only for a user who has
            // Lot.Nommage, Lot.Validation.CRED and Lot.PostChangement.
            bool IsAccessibleAtRedacteur = (idEtat >= 4);

            var nommage = CustomPrincipal.ClientIsInRole("Lot.Nommage")
                          && (!IsAccessibleAtRedacteur || CustomPrincipal.ClientIsInRole("Lot.Validation.CRED"))
                          && (isAffecte ? CustomPrincipal.ClientIsInRole("Lot.PostChangement") : true);

            var desc = isNotCree
                       && (!IsAccessibleAtRedacteur || CustomPrincipal.ClientIsInRole("Lot.Validation.CRED"))
                       && (isAffecte ? CustomPrincipal.ClientIsInRole("Lot.PostChangement") : true);

            // Gestion is enabled whenever there is a description. It is also enabled for a
            // document-category lot past the created state when the user has the Lot.Nommage role.
            var gestion = hasDescription || (CustomPrincipal.ClientIsInRole("Lot.Nommage") && isNotCree && Data.Categorie.Id == Constants.Lot.Categorie.IdDocument);

            if (m_NommageFP != null)
                m_NommageFP.IsEnabledDefault = nommage;
            if (m_DescriptionFP != null)
                m_DescriptionFP.IsEnabledDefault = desc;
            if (m_GestionFP != null)
                m_GestionFP.IsEnabledDefault = gestion;
        }
    }
}
