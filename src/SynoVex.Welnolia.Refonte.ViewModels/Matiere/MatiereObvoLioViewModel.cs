/*
 * Shows how a subject is linked to ObvoLio and lets the user split that link. Reload gets the link
 * from the domain service and fills the display strings and the Unimarc text. It then builds
 * either a notice view model, when the link has a notice id, or a matching view model, when it has
 * none. Both a completed match and a confirmed split raise FicheChanged with an ObvoLio change so
 * the owning screen can refresh. Validation always reports no errors.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere {

    public class MatiereObvoLioViewModel : ViewModelBase, System.ComponentModel.IDataErrorInfo, INotifyFicheChanged {

        private LiaisonObvoLio m_ObvoLio;
        private MatiereData m_MatiereData;
        private string m_Unimarc;
        private NoticeUnimarcViewModel m_NoticeUnimarcVM;
        private RapprochementViewModel m_RapprochementVM;
        private Boolean m_SubdiviserVersWelnolia;
        public ICommand SubdiviserCommand { get; private set; }

        /// <summary>
        /// Starts with a no-op handler, so SignalFicheChanged can invoke the event without a null
        /// check even when nobody has subscribed.
        /// </summary>
        public new event FicheChangedEventHandler FicheChanged = new FicheChangedEventHandler((a, b) => { return; });
        
        public LiaisonObvoLio Data { get { return m_ObvoLio; } }

        /// <summary>
        /// Returns "Welnolia" when the link's authority form is the Welnolia one and "ObvoLio"
        /// otherwise.
        /// </summary>
        public string FormeAutortite
        {
            get
            {
                if (!m_ObvoLio.IsFormeAutoriteWelnolia) return "ObvoLio"; else return "Welnolia";
            }
        }
        /// <summary>
        /// Shows "Oui" when the link holds Welnolia data and "Non" otherwise.
        /// </summary>
        public string DonneeWelnolia
        {
            get
            {
                if (!m_ObvoLio.HasWelnoliaData) return "Non"; else return "Oui";
            }
        }
        public string Unimarc { get { return m_Unimarc; } }

        /// <summary>
        /// The subject counts as linked when the link carries a non-empty ObvoLio number.
        /// </summary>
        public Boolean IsObvoLio { get { return !String.IsNullOrEmpty(m_ObvoLio.NoObvoLio); } }

        /// <summary>
        /// Splitting is offered only for a linked subject whose authority form is the Welnolia one.
        /// </summary>
        public Boolean IsSubdivisable { get { return IsObvoLio && m_ObvoLio.IsFormeAutoriteWelnolia; } }
        
        public NoticeUnimarcViewModel NoticeUnimarcVM { get { return m_NoticeUnimarcVM; } }

        public RapprochementViewModel RapprochementVM { get { return m_RapprochementVM; } }

        /// <summary>
        /// Reload runs before the command is created, so the link, the Unimarc text and the child
        /// view model are ready when the view first binds.
        /// </summary>
        public MatiereObvoLioViewModel(MatiereData matiereData)
        {
            m_MatiereData = matiereData;
            Reload();

            SubdiviserCommand = new DelegateCommand(Subdiviser);
            // Welnolia is the default target for a split, set after Reload so the initial choice
            // is not overwritten.
            SubdiviserVersWelnolia = true;
        }

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            FicheChanged(this, eventArgs);
        }

        public Boolean SubdiviserVersWelnolia { 
            get { return m_SubdiviserVersWelnolia; }
            set
            {
                if (m_SubdiviserVersWelnolia != value)
                {
                    m_SubdiviserVersWelnolia = value;
                    this.OnPropertyChanged("SubdiviserVersWelnolia");
                }
            }
        }
        
        // Déclenche la mise à jour de tout l'IHM
        public void Reload()
        {
            using (ServiceHolder<IMatiereDomainService> matiereDomainSvcHolder = ServiceFactory.CreateService<IMatiereDomainService>())
            {
                m_ObvoLio = matiereDomainSvcHolder.Proxy.GetMatiereObvoLio(m_MatiereData.IdMatiere);
            }
            m_Unimarc = m_ObvoLio._Unimarc;
            // An empty or null Unimarc text is replaced by a fixed message, so the view never
            // shows a blank record.
            if (String.IsNullOrEmpty(m_Unimarc))
                m_Unimarc = "Pas de fiche ObvoLio disponible";
            if (!String.IsNullOrEmpty(m_ObvoLio.IdNotice))
            {
                m_NoticeUnimarcVM = new NoticeUnimarcViewModel(m_ObvoLio.IdNotice);
            }
            else
            {
                // Without a notice id, a matching view model is built for the subject's reference
                // entity, and its completion is forwarded through
                // RapprochementVM_RapprochementDone.
                m_RapprochementVM = new RapprochementViewModel(m_MatiereData.EntiteReferenceLibelle.EntiteReference);
                m_RapprochementVM.RapprochementDone += RapprochementVM_RapprochementDone;
            }
            // Notifies each exposed property, one call at a time, so bindings read the reloaded
            // values.
            OnPropertiesChanged(new String[] { "Data" });
            OnPropertiesChanged(new String[] { "FormeAutortite" });
            OnPropertiesChanged(new String[] { "DonneeWelnolia" });
            OnPropertiesChanged(new String[] { "Unimarc" });
            OnPropertiesChanged(new String[] { "IsObvoLio" });
            OnPropertiesChanged(new String[] { "NoticeUnimarcVM" });
            OnPropertiesChanged(new String[] { "RapprochementVM" });
        }

        private void RapprochementVM_RapprochementDone(object sender, EventArgs e)
        {
            // A completed match is reported as a ObvoLio change so the owning screen can refresh the
            // subject.
            SignalFicheChanged(new MatiereChangedExtraInfo { Change = MatiereChangedExtraInfo.ChangeType.ObvoLio });
        }

        /// <summary>
        /// Builds a confirmation text that names the target record, which depends on
        /// SubdiviserVersWelnolia. Only a Yes reply calls SubdivisionMatiere with the reference
        /// entity id and the direction, and then signals the change. No or closing the box does
        /// nothing.
        /// </summary>
        public void Subdiviser()
        {
            String message;
            if (SubdiviserVersWelnolia)
            {
                message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche Welnolia. L'identifiant actuel sera celui de la fiche Welnolia\r\nÊtes-vous sûr ?";
            }
            else
            {
                message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche ObvoLio. L'identifiant actuel sera celui de la fiche ObvoLio.\r\nÊtes-vous sûr ?";
            }
            if (UIVisualizerService.ShowQuestion(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.Yes|SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.No, message, "Subdivision") == SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.Yes)
            {
                using (ServiceHolder<IObvoLioDomainService> matiereDomainSvcHolder = ServiceFactory.CreateService<IObvoLioDomainService>())
                {
                    matiereDomainSvcHolder.Proxy.SubdivisionMatiere(m_MatiereData.EntiteReferenceLibelle.EntiteReference.Id, SubdiviserVersWelnolia);
                }
                SignalFicheChanged(new MatiereChangedExtraInfo { Change = MatiereChangedExtraInfo.ChangeType.ObvoLio });
            }
        }


        #region Implementation of IDataErrorInfo

        /// <summary>
        /// Always null: this view model reports no validation errors of its own, and the indexer
        /// below does the same for every column.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
