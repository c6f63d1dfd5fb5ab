/*
 * Collects a bulk edit for several records and sends it as one request. Six fields (availability,
 * publication date, TTC price, distributor, accessibility, embargo resume) each pair an Operation
 * with a value, and a value is asked for only when its Operation is neither None nor Delete.
 * Setters re-raise the dependent enabled and value notifications, so bound inputs and their checks
 * refresh. The base dialog first calls BeginModify, which resets state and builds two phrases
 * naming the changed fields. It then calls Modify for each selected line, then EndModify, which
 * calls the domain service and turns each rejection into a French message, and finally
 * PostProcess, which shows those messages.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ModificationGroupeeViewModel
        : ModificationGroupeeDialogViewModel<EnregistrementListData>.ModificationGroupeeViewModel
    {
        /// <summary>
        /// Distributor picker whose search uses the distributor-only query view model and whose
        /// missing-value message names the distributor.
        /// </summary>
        public class DistributeurLinkViewModel : SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteLinkSearchViewModel
        {
            public DistributeurLinkViewModel(SynoVex.Welnolia.Refonte.DataContracts.Data.EntiteReferenceLibelle model)
                : base(model)
            {
                MustBeSpecifiedMessage = "Distributeur à définir obligatoirement" ;
            }

            protected override SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteQueryViewModel CreateQueryViewModel(SynoVex.Welnolia.Refonte.Search.Societe.SocieteQuery model)
            {
                return new SynoVex.Welnolia.Refonte.ViewModels.Societe.DistributeurSimpleSearchViewModel(model) ;
            }
        }

        /// <summary>
        /// Created with no reference; it is mandatory only while DistributeurChange needs a value.
        /// </summary>
        private readonly DistributeurLinkViewModel m_Distributeur ;

        private byte m_IdDisponibilite ;
        private DateTime? m_DateParution ;
        private decimal? m_PrixTTC ;
        private Operation m_DispoChange ;
        private Operation m_DateParutChange ;
        private Operation m_PrixTTCChange ;
        private Operation m_DistributeurChange ;
        private Operation m_AccessChange ;
        private Operation m_EmbargoResumeChange ;
        private DateTime? m_DateEmbargo ;
        private DateTime? m_DateLeveeEmbargoDiffusion ;
        private byte m_IdTypeAccessibiliteChange ;
        /// <summary>
        /// Holds an id from the Non/Oui list below; the default 0 means nothing was picked, which
        /// validation rejects while the embargo resume change is enabled.
        /// </summary>
        private byte m_IdTypeEmbargoResumeChange ;

        /// <summary>
        /// Filled by Modify between BeginModify and EndModify. The ids go into the request, and the
        /// map lets each rejection returned by the service be traced back to the record's number
        /// and EANs for its message.
        /// </summary>
        private List<int> m_IdsEnregistrement ;
        private Dictionary<int, EnregistrementListData> m_IdEnregistrement2Data ;
        private List<string> m_WarningMessages ;
        /// <summary>
        /// Phrases naming the changed fields, built in BeginModify and placed as {0} and {1} into
        /// each rejection message.
        /// </summary>
        private string m_TypeModificationMsg1 ;
        private string m_TypeModificationMsg2 ;

        /// <summary>
        /// The ids are compared against Constants.Enregistrement.TypeAccessibiliteChange in the
        /// date enabled flags below; the labels are what the view lists.
        /// </summary>
        private static readonly IdLibelle<byte>[] m_TypeAccessibiliteChangeList =
            new[]
                {
                    new IdLibelle<byte>(0, "Editeur hors périmètre"),
                    new IdLibelle<byte>(1, "Empêcher l'accessibilité"),
                    new IdLibelle<byte>(2, "Embargo"),
                    new IdLibelle<byte>(3, "Accessible"),
                    new IdLibelle<byte>(4, "DateLeveeEmbargoDiffusion"),
                } ;

        /// <summary>
        /// EndModify sends true only for id 2; any other id, including the unset 0, sends false.
        /// </summary>
        private static readonly IdLibelle<byte>[] m_TypeEmbargoResumeChangeList =
            new[]
                {
                    new IdLibelle<byte>(1, "Non"),
                    new IdLibelle<byte>(2, "Oui"),
                } ;

        public ModificationGroupeeViewModel()
        {
            // The link starts optional, so an untouched distributor field raises no error;
            // DistributeurChange toggles IsMandatory later.
            m_Distributeur = new DistributeurLinkViewModel(null) ;
            m_Distributeur.IsMandatory = false ;
            // Any change inside the link is re-raised as "Distributeur", so the bound column's
            // check is queried again.
            m_Distributeur.PropertyChanged += Distributeur_PropertyChanged ;
        }

        private void Distributeur_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Distributeur");
        }

        /// <summary>
        /// Only operations other than None and Delete need a value entered; for example,
        /// NeedsParameter(Operation.Delete) is false and disables the input.
        /// </summary>
        private static bool NeedsParameter(Operation operation)
        {
            return operation != Operation.None && operation != Operation.Delete ;
        }

        public byte IdDisponibilite
        {
            get { return m_IdDisponibilite; }
            set
            {
                if (value != m_IdDisponibilite)
                {
                    m_IdDisponibilite = value;
                    OnPropertyChanged("IdDisponibilite");
                }
            }
        }

        public Operation DispoChange
        {
            get { return m_DispoChange; }
            set
            {
                if (value != m_DispoChange)
                {
                    m_DispoChange = value;
                    OnPropertyChanged("DispoChange");
                    OnPropertiesChanged("IsDispoEnabled");
                    // Raising IdDisponibilite as well makes bindings re-query its check, so the
                    // mandatory error appears or goes away as the input is enabled or disabled;
                    // the other *Change setters follow the same pattern.
                    OnPropertyChanged("IdDisponibilite");
                }
            }
        }

        public bool IsDispoEnabled { get { return NeedsParameter(DispoChange); } }

        public DateTime? DateParution
        {
            get { return m_DateParution; }
            set
            {
                if (value != m_DateParution)
                {
                    m_DateParution = value;
                    OnPropertyChanged("DateParution");
                }
            }
        }

        public Operation DateParutChange
        {
            get { return m_DateParutChange; }
            set
            {
                if (value != m_DateParutChange)
                {
                    m_DateParutChange = value;
                    OnPropertyChanged("DateParutChange");
                    OnPropertyChanged("IsDateParutEnabled");
                    OnPropertyChanged("DateParution");
                }
            }
        }

        public bool IsDateParutEnabled { get { return NeedsParameter(DateParutChange); } }

        public decimal? PrixTTC
        {
            get { return m_PrixTTC; }
            set
            {
                if (value != m_PrixTTC)
                {
                    m_PrixTTC = value;
                    OnPropertyChanged("PrixTTC");
                }
            }
        }

        public Operation PrixTTCChange
        {
            get { return m_PrixTTCChange; }
            set
            {
                if (value != m_PrixTTCChange)
                {
                    m_PrixTTCChange = value;
                    OnPropertyChanged("PrixTTCChange");
                    OnPropertyChanged("IsPrixTTCEnabled");
                    OnPropertyChanged("PrixTTC");
                }
            }
        }

        public bool IsPrixTTCEnabled { get { return NeedsParameter(PrixTTCChange); } }

        public DistributeurLinkViewModel Distributeur { get { return m_Distributeur ; } }

        public Operation DistributeurChange
        {
            get { return m_DistributeurChange; }
            set
            {
                if (value != m_DistributeurChange)
                {
                    m_DistributeurChange = value;
                    OnPropertyChanged("DistributeurChange");
                    OnPropertiesChanged("IsDistributeurEnabled");
                    // Keeps the link's own mandatory rule in step with the enabled state; for
                    // example, switching to Delete makes it optional again.
                    Distributeur.IsMandatory = IsDistributeurEnabled ;
                }
            }
        }

        public bool IsDistributeurEnabled { get { return NeedsParameter(DistributeurChange); } }

        /// <summary>
        /// Read from the shared instance data on each get, so the list is not copied into this view
        /// model.
        /// </summary>
        public IList<IdCodeLibelle<byte>> DisponibiliteList
        {
            get
            {
                return InstanceData.Instance.Enregistrement.DisponibiliteList ;
            }
        }

        public Operation AccessChange
        {
            get { return m_AccessChange; }
            set
            {
                if (value != m_AccessChange)
                {
                    m_AccessChange = value;
                    OnPropertyChanged("AccessChange");
                    OnPropertiesChanged("IsAccessibiliteEnabled");
                    // Only the date flag for the accessibility type chosen now depends on
                    // AccessChange; the other flag is false for any operation and needs no
                    // notification.
                    switch(IdTypeAccessibiliteChange)
                    {
                        case (byte)Constants.Enregistrement.TypeAccessibiliteChange.Embargo :
                            OnPropertiesChanged("IsDateEmbargoEnabled");
                            break;
                        case (byte)Constants.Enregistrement.TypeAccessibiliteChange.DateLeveeEmbargoDiffusion :
                            OnPropertiesChanged("IsDateLeveeEmbargoDiffusionEnabled");
                            break;
                    }
                }
            }
        }

        public bool IsAccessibiliteEnabled { get { return NeedsParameter(AccessChange); } }

        public DateTime? DateEmbargo
        {
            get { return m_DateEmbargo ; }
            set
            {
                if (value != m_DateEmbargo)
                {
                    m_DateEmbargo = value;
                    OnPropertyChanged("DateEmbargo");
                }
            }
        }

        /// <summary>
        /// Both conditions are needed: with AccessChange at Delete and the Embargo type picked, the
        /// date input stays disabled.
        /// </summary>
        public bool IsDateEmbargoEnabled { get { return NeedsParameter(AccessChange) && IdTypeAccessibiliteChange == (byte)Constants.Enregistrement.TypeAccessibiliteChange.Embargo ; } }

        public DateTime? DateLeveeEmbargoDiffusion
        {
            get { return m_DateLeveeEmbargoDiffusion ; }
            set
            {
                if (value != m_DateLeveeEmbargoDiffusion)
                {
                    m_DateLeveeEmbargoDiffusion = value;
                    OnPropertyChanged("DateLeveeEmbargoDiffusion");
                }
            }
        }

        public bool IsDateLeveeEmbargoDiffusionEnabled { get { return NeedsParameter(AccessChange) && IdTypeAccessibiliteChange == (byte)Constants.Enregistrement.TypeAccessibiliteChange.DateLeveeEmbargoDiffusion ; } }

        public Operation EmbargoResumeChange
        {
            get { return m_EmbargoResumeChange; }
            set
            {
                if (value != m_EmbargoResumeChange)
                {
                    m_EmbargoResumeChange = value;
                    OnPropertyChanged("EmbargoResumeChange");
                    OnPropertiesChanged("IsEmbargoResumeEnabled");
                }
            }
        }

        public bool IsEmbargoResumeEnabled { get { return NeedsParameter(EmbargoResumeChange); } }

        public IList<IdLibelle<byte>> TypeAccessibiliteChangeList { get { return m_TypeAccessibiliteChangeList ; } }

        public byte IdTypeAccessibiliteChange
        {
            get { return m_IdTypeAccessibiliteChange ; }
            set
            {
                if (value != m_IdTypeAccessibiliteChange)
                {
                    m_IdTypeAccessibiliteChange = value;
                    OnPropertyChanged("IdTypeAccessibiliteChange");
                    // Changing the type switches which date input is enabled, so both flags are
                    // raised.
                    OnPropertiesChanged("IsDateEmbargoEnabled");
                    OnPropertiesChanged("IsDateLeveeEmbargoDiffusionEnabled");
                }
            }
        }

        public IList<IdLibelle<byte>> TypeEmbargoResumeChangeList { get { return m_TypeEmbargoResumeChangeList ; } }

        public byte IdTypeEmbargoResumeChange
        {
            get { return m_IdTypeEmbargoResumeChange; }
            set
            {
                if (value != m_IdTypeEmbargoResumeChange)
                {
                    m_IdTypeEmbargoResumeChange = value;
                    OnPropertyChanged("IdTypeEmbargoResumeChange");
                }
            }
        }

        public override void BeginModify(int count)
        {
            // These collections are created here, so Modify, EndModify and PostProcess rely on
            // BeginModify having run first; each run starts empty.
            m_IdsEnregistrement = new List<int>();
            m_IdEnregistrement2Data = new Dictionary<int, EnregistrementListData>();

            // Fields are appended in a fixed order, each with a trailing comma that TrimEnd
            // strips; for example, price and distributor changes give "du prix,du distributeur",
            // and no change gives an empty string.
            m_TypeModificationMsg1 = "" ;
            if (PrixTTCChange != Operation.None)
            {
                m_TypeModificationMsg1 += "du prix," ;
            }
            if (DistributeurChange != Operation.None)
            {
                m_TypeModificationMsg1 += "du distributeur," ;
            }
            if (DispoChange != Operation.None)
            {
                m_TypeModificationMsg1 += "de la disponibilité," ;
            }
            if (DateParutChange != Operation.None)
            {
                m_TypeModificationMsg1 += "de la date de parution," ;
            }
            if (AccessChange != Operation.None)
            {
                m_TypeModificationMsg1 += "de l'accessibilité," ;
            }
            if (EmbargoResumeChange != Operation.None)
            {
                m_TypeModificationMsg1 += "de l'embargo résumé," ;
            }
            m_TypeModificationMsg1 = m_TypeModificationMsg1.TrimEnd(',') ;

            // The same fields in the same order, with the article form used where the rejection
            // texts say what to modify.
            m_TypeModificationMsg2 = "" ;
            if (PrixTTCChange != Operation.None)
            {
                m_TypeModificationMsg2 += "le prix," ;
            }
            if (DistributeurChange != Operation.None)
            {
                m_TypeModificationMsg2 += "le distributeur," ;
            }
            if (DispoChange != Operation.None)
            {
                m_TypeModificationMsg2 += "la disponibilité," ;
            }
            if (DateParutChange != Operation.None)
            {
                m_TypeModificationMsg2 += "la date de parution," ;
            }
            if (AccessChange != Operation.None)
            {
                m_TypeModificationMsg2 += "l'accessibilité," ;
            }
            if (EmbargoResumeChange != Operation.None)
            {
                m_TypeModificationMsg2 += "l'embargo résumé," ;
            }
            m_TypeModificationMsg2 = m_TypeModificationMsg2.TrimEnd(',') ;

            // Recreated on each run, so PostProcess reports only the last request's rejections.
            m_WarningMessages = new List<string>();
        }

        public override void Modify(CommonLineViewModel<EnregistrementListData> item)
        {
            // Dictionary.Add throws ArgumentException if the same record id comes twice in one
            // run.
            m_IdsEnregistrement.Add(item.EntiteReference.Id);
            m_IdEnregistrement2Data.Add(item.EntiteReference.Id, item.Content);
        }

        public override void EndModify()
        {
            // Shrinks the list's capacity to its count before it is placed in the request.
            m_IdsEnregistrement.TrimExcess();

            // Each value is copied next to its Operation, including values for fields whose
            // Operation is None.
            ModificationGroupee query = new ModificationGroupee
            {
                IdsEnregistrement = m_IdsEnregistrement,
                DispoChange = DispoChange,
                IdDisponibilite = IdDisponibilite,
                DateParutChange = DateParutChange,
                DateParution = DateParution,
                PrixTTCChange = PrixTTCChange,
                PrixTTC = PrixTTC,
                DistributeurChange = DistributeurChange,
                Distributeur = Distributeur.EntiteReference,
                AccessChange = AccessChange,
                IdTypeAccessibiliteChange = IdTypeAccessibiliteChange,
                DateEmbargo = DateEmbargo,
                DateLeveeEmbargoDiffusion = DateLeveeEmbargoDiffusion,
                EmbargoResumeChange = EmbargoResumeChange,
                EmbargoResume = IdTypeEmbargoResumeChange == 2 ? new bool?(true) : new bool?(false)
            };

            IList<ModificationGroupeeRejet> warnings ;

            // The using block disposes the service holder as soon as the call returns, before the
            // rejections are turned into messages.
            using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                warnings = service.Proxy.ModificationGroupee(query);
            }

            // A null or empty result adds no message, so PostProcess shows nothing.
            if (warnings != null && warnings.Count > 0)
            {
                foreach (ModificationGroupeeRejet current in warnings)
                {
                    // A cause not listed below leaves this empty, and an empty message is then
                    // added to the report.
                    string BaseMessage = "";
                    switch (current.Cause)
                    {
                        // Placeholders: {0} is the "du/de la" phrase, {1} the "le/la" phrase, {2}
                        // the record number and {3} its EANs; most texts use only {0}, {2} and
                        // {3}.
                        case ModificationGroupeeRejet.CauseRejet.MultiDistributeur:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant multiple distributeurs. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.MultiEANSansMarché :
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant multiple EAN sans marché. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.MultiMarchéFrançais:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant multiple marchés français. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.MultiPrix:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant multiple prix. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.MultiTVA:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant multiple tva. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.UniquePrixNonVente:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement comportant un prix unique différent de 'Prix de vente'. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break;
                        case ModificationGroupeeRejet.CauseRejet.PasDePrix:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement dont le prix n'est pas renseigné. Pour modifier {1} de l’enregistrement {2}, EAN {3}, merci d’en saisir d’abord le prix." ;
                            break ;
                        case ModificationGroupeeRejet.CauseRejet.APSurLivreEnMain:
                            BaseMessage = @"La mise à jour {0} avec la disponibilité ""A paraître"" est impossible pour un ouvrage contrôlé livres en main. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte.";
                            break ;
                        case ModificationGroupeeRejet.CauseRejet.APSurLDS:
                            BaseMessage = @"La mise à jour {0} avec la disponibilité ""A paraître"" est impossible pour un enregistrement dont le numéro LDS est renseigné. Pour modifier {1} de l’enregistrement {2}, EAN {3}, merci de supprimer d'abord le numéro LDS et de prévenir le CCRE s'il s'agit du LDS en cours.";
                            break ;
                        case ModificationGroupeeRejet.CauseRejet.EmbargoResumeImpossible:
                            BaseMessage = @"La mise à jour {0} avec un embargo résumé est impossible pour un enregistrement dont la date de parution < 21 jours. Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break ;
                        case ModificationGroupeeRejet.CauseRejet.FluxAuto:
                            BaseMessage = @"La mise à jour {0} est impossible pour un enregistrement dont la source est ""FluxAuto"". Pour l'enregistrement {2}, EAN {3}, votre demande ne sera pas prise en compte." ;
                            break ;

                    }

                    // The lookup throws KeyNotFoundException if a rejection names a record that
                    // was not passed to Modify.
                    EnregistrementListData Enregistrement = m_IdEnregistrement2Data[current.IdEnregistrement] ;
                    m_WarningMessages.Add(string.Format(BaseMessage, m_TypeModificationMsg1, m_TypeModificationMsg2, Enregistrement.EntiteReference.NoCalipse, Enregistrement.EANs)) ;
                }
            }
        }

        public override bool PostProcess(bool cancelled)
        {
            // Nothing is shown when the run was cancelled or nothing was rejected; the result is
            // true either way.
            if (!cancelled && m_WarningMessages.Count > 0)
            {
                new SimpleReportingViewModel("Rapport de modification groupée", m_WarningMessages).ExecuteDialog("SimpleReporting", "PlainDialogWindow", "Rapport de modification groupée", 800, 300) ;
            }

            return true;
        }

        public override string Error
        {
            get
            {
                // Checked first, so an edit that changes nothing is refused even though every
                // column check below would pass.
                if (DispoChange == Operation.None && DateParutChange == Operation.None &&
                    PrixTTCChange == Operation.None && DistributeurChange == Operation.None &&
                    AccessChange == Operation.None && EmbargoResumeChange == Operation.None)
                {
                    return "Au moins un paramètre doit être changé/ajouté/supprimé";
                }

                // Only these seven columns feed the dialog-level error; each check below returns
                // null while its input is disabled.
                return this.ConcatenatedColumnErrors("IdDisponibilite", "DateParution", "PrixTTC", "Distributeur", "DateEmbargo", "IdTypeEmbargoResumeChange", "DateLeveeEmbargoDiffusion");
            }
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "IdDisponibilite":
                        // 0 stands for no availability selected.
                        return IsDispoEnabled && IdDisponibilite == 0 ? "La disponibilité est obligatoire" : null;
                    case "DateParution":
                        return IsDateParutEnabled && DateParution == null ? "Une date de parution est obligatoire" : null;
                    case "PrixTTC":
                        // Zero counts as missing, so a price of 0 is refused while the price
                        // change needs a value.
                        return IsPrixTTCEnabled && (PrixTTC == null || PrixTTC.Value == 0) ? "Un prix de vente est obligatoire" : null;
                    case "Distributeur":
                        return IsDistributeurEnabled && Distributeur.EntiteReference == null ? "Un ditributeur est obligatoire" : null;
                    case "DateEmbargo":
                        // Compared with the current time, not the date: at 10:00 a date of today
                        // at midnight is already past and fails, and an empty date fails too.
                        return IsAccessibiliteEnabled && IsDateEmbargoEnabled && (DateEmbargo == null || DateEmbargo.Value < System.DateTime.Now) ? "La date d'embargo doit être posterieur à aujourd'hui" : null;
                    case "DateLeveeEmbargoDiffusion":
                        // Unlike the embargo date, this one may be left empty; only a past value
                        // fails.
                        return IsAccessibiliteEnabled && IsDateLeveeEmbargoDiffusionEnabled && DateLeveeEmbargoDiffusion != null && DateLeveeEmbargoDiffusion.Value < System.DateTime.Now ? "La date doit être posterieur à aujourd'hui ou vide" : null;
                    case "IdTypeEmbargoResumeChange":
                        return IsEmbargoResumeEnabled && IdTypeEmbargoResumeChange == 0 ? "L'information embargo résumé est obligatoire" : null;
                }

                // Columns not listed above have no rule.
                return null;
            }
        }
    }
}
