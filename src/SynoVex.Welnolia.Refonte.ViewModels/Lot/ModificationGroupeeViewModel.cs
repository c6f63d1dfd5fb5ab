/*
 * Collects the settings for one bulk change over selected received-batch items, then sends them in
 * a single domain service call. Each changeable field pairs an Operation property with a value
 * property. Setting an operation re-raises the enabled flag and, for most fields, the value
 * itself, so the indexer's required-field checks follow the chosen operation. A run must call
 * BeginModify first, which creates the lists that Modify fills for each item. EndModify then sends
 * them and turns rejections into warnings, and PostProcess shows those warnings in a report
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using System.ComponentModel;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Bulk change over selected items: each parameter pairs an Operation with a value, and the
    /// value is required only when the operation is neither None nor Remove.
    /// </summary>
    public class ModificationGroupeeViewModel : ModificationGroupeeDialogViewModel<LotIsuListData>.ModificationGroupeeViewModel
    {
        public List<FluxViewModel> FluxList { get; set; }

        /// <summary>
        /// These flags are only stored here. Error and the indexer do not read them, so a flux or
        /// delivery-date operation still counts in validation whatever their value.
        /// </summary>
        public bool IsDateLivraisonVisible { get; set; }
        public bool IsFluxVisible { get; set; }

        #region Constructor
        public ModificationGroupeeViewModel(bool isDateLivraisonVisible, bool isFluxVisible)
        {
            IsDateLivraisonVisible = isDateLivraisonVisible;
            IsFluxVisible = isFluxVisible;

            // The distributor link starts with no entity and as optional. It becomes mandatory
            // only once DistributeurChange is set to an operation that needs a value.
            m_Distributeur = new DistributeurLinkViewModel(null);
            m_Distributeur.IsMandatory = false;
            // Any change inside the link is relayed as a change of Distributeur. That makes
            // bindings and the Distributeur column check run again when the user picks or clears a
            // distributor.
            m_Distributeur.PropertyChanged += Distributeur_PropertyChanged;
            // One flux view model per flux known to the instance data, built once at construction.
            this.FluxList = InstanceData.Instance.Lot.FluxList.Select(f => new FluxViewModel(f.Id)).ToList();
        }
        #endregion Constructor
        
        #region Events management
        void Distributeur_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Distributeur");
        }

        void FluxCombo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(" FluxComboVM");
        }
        #endregion Events management

        /// <summary>
        /// None and Remove need no value; every other operation requires the matching field to be
        /// filled in.
        /// </summary>
        private static bool NeedsParameter(Operation operation)
        {return operation != Operation.None && operation != Operation.Delete;}
        
        #region Definiton des paramètres de la modification

        /// <summary>
        /// Zero means no availability chosen, and the indexer reports it as missing while the
        /// operation needs a value.
        /// </summary>
        private byte m_IdDisponibilite;
        public byte IdDisponibilite
        {
            get { return m_IdDisponibilite; }
            set { if (value != m_IdDisponibilite) { m_IdDisponibilite = value; OnPropertyChanged("IdDisponibilite"); } }
        }
        /// <summary>
        /// Raising IdDisponibilite as well as the flag makes the view ask the indexer again. The
        /// required-field error then appears or disappears as soon as the operation changes.
        /// </summary>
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
                    OnPropertyChanged("IdDisponibilite");
                }
            }
        }
        public bool IsDispoEnabled { get { return NeedsParameter(DispoChange); } }

        /// <summary>
        /// Null means no publication date, which the indexer rejects only while DateParutChange
        /// needs a value.
        /// </summary>
        private DateTime? m_DateParution;
        public DateTime? DateParution
        {
            get { return m_DateParution; }
            set { if (value != m_DateParution) { m_DateParution = value; OnPropertyChanged("DateParution"); } }
        }
        /// <summary>
        /// Same pattern as DispoChange: raising DateParution refreshes its validation message when
        /// the operation switches.
        /// </summary>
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

        /// <summary>
        /// Both null and zero are treated as no price by the indexer.
        /// </summary>
        private decimal? m_PrixTTC;
        public decimal? PrixTTC
        {
            get { return m_PrixTTC; }
            set { if (value != m_PrixTTC) { m_PrixTTC = value; OnPropertyChanged("PrixTTC"); } }
        }
        /// <summary>
        /// Re-raising PrixTTC lets a missing-price error clear at once when the operation is
        /// switched to one without a value.
        /// </summary>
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

        /// <summary>
        /// The link is readonly, so the PropertyChanged handler attached in the constructor stays
        /// attached to the one instance the dialog uses.
        /// </summary>
        private readonly DistributeurLinkViewModel m_Distributeur;
        public DistributeurLinkViewModel Distributeur { get { return m_Distributeur; } }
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
                    // The distributor link is mandatory exactly while the chosen operation needs a
                    // value.
                    Distributeur.IsMandatory = IsDistributeurEnabled;
                }
            }
        }
        public bool IsDistributeurEnabled { get { return NeedsParameter(DistributeurChange); } }

        /// <summary>
        /// Read from the instance data on every get rather than cached in this view model.
        /// </summary>
        public IList<IdCodeLibelle<byte>> DisponibiliteList
        {
            get { return InstanceData.Instance.Enregistrement.DisponibiliteList; }
        }

        /// <summary>
        /// Zero means no flux chosen and counts as missing while FluxChange needs a value.
        /// </summary>
        private byte m_IdFlux;
        public byte IdFlux
        {
            get { return m_IdFlux; }
            set { if (value != m_IdFlux) { m_IdFlux = value; OnPropertyChanged("IdFlux"); } }
        }

        /// <summary>
        /// This setter raises FluxChange and IsFluxEnabled but not IdFlux.
        /// </summary>
        public Operation FluxChange
        {
            get { return m_FluxChange; }
            set { if (value != m_FluxChange) { m_FluxChange = value; OnPropertyChanged("FluxChange"); OnPropertiesChanged("IsFluxEnabled"); } }
        }
        public bool IsFluxEnabled
        {
            get { return NeedsParameter(FluxChange); }
        }

        /// <summary>
        /// Null counts as missing in the indexer while DateLivraisonChange needs a value.
        /// </summary>
        private DateTime? m_DateLivraison;
        public DateTime? DateLivraison
        {
            get { return m_DateLivraison; }
            set { if (value != m_DateLivraison) { m_DateLivraison = value; OnPropertyChanged("DateLivraison"); } }
        }
        public Operation DateLivraisonChange
        {
            get { return m_DateLivraisonChange; }
            set { if (value != m_DateLivraisonChange) { m_DateLivraisonChange = value; OnPropertyChanged("DateLivraisonChange"); OnPropertiesChanged("IsDateLivraisonEnabled"); } }
        }
        public bool IsDateLivraisonEnabled
        {
            get { return NeedsParameter(DateLivraisonChange); }
        }
        #endregion Modification parameters definitions

        #region Modification da
        /// <summary>
        /// Resets the per-run state; m_TypeModification lists the selected price, distributor,
        /// availability and publication-date changes, e.g. "prix/disponibilité" once the trailing
        /// slash is trimmed. Flux and delivery-date changes are not listed.
        /// </summary>
        public override void BeginModify(int count)
        {
            // Fresh collections on each run keep Ids and mappings from an earlier run out of this
            // call.
            m_IdsEnregistrement = new List<int>();
            m_IdsIsu = new List<int>();
            m_IdIsu2Data = new Dictionary<int, LotIsuListData>();
            m_IdEnregistrement2Data = new Dictionary<int, LotIsuListData>();
            m_TypeModification = "";
            if (PrixTTCChange != Operation.None) m_TypeModification += "prix/";
            if (DistributeurChange != Operation.None) m_TypeModification += "distributeur/";
            if (DispoChange != Operation.None) m_TypeModification += "disponibilité/";
            if (DateParutChange != Operation.None) m_TypeModification += "date de parution/";
            // When none of the four listed operations is set, the label stays empty. Modify then
            // adds no warning for items without a linked record.
            m_TypeModification = m_TypeModification.TrimEnd('/');
            // Warnings from a previous run are dropped here, so PostProcess only reports this run.
            m_WarningMessages = new List<string>();

        }
        public override void Modify(CommonLineViewModel<LotIsuListData> item)
        {
            // Dictionary.Add throws if the same item Id comes twice in one run.
            m_IdsIsu.Add(item.Content.IdIsu);
            m_IdIsu2Data.Add(item.Content.IdIsu, item.Content);
            // Only items with a linked record can receive the record-level changes; the others get
            // a warning when one of the listed changes was requested.
            if (item.Content.IdEnregistrementLie.HasValue)
            {
                // Record Ids are collected only for linked items. The service therefore receives
                // record-level work for those alone, while every item's IdIsu is sent.
                m_IdsEnregistrement.Add(item.Content.IdEnregistrementLie.Value);
                m_IdEnregistrement2Data.Add(item.Content.IdEnregistrementLie.Value, item.Content);
            }
            else if(m_TypeModification.Length > 0)
                m_WarningMessages.Add(string.Format("Pour l'ISU {0},{1} de l'EAN {2}, votre demande de modification de {3} ne sera pas prise en compte", 
                    item.EntiteReference.Id, item.Content.Marques != "" ? "l'éditeur " + item.Content.Marques : ""  ,item.Content.EanNatif , m_TypeModification));
        }
        public override void EndModify()
        {
            // Capacity is trimmed to the item count before both lists are placed in the request.
            m_IdsEnregistrement.TrimExcess();
            m_IdsIsu.TrimExcess();

            // Every operation and value is sent in one service call; the service decides what to
            // apply and returns rejections.
            var data = new ModificationGroupeeIsu
                           {
                               IdsEnregistrement = m_IdsEnregistrement,
                               IdsIsu = m_IdsIsu,
                               DispoChange = DispoChange,
                               IdDisponibilite = IdDisponibilite,
                               DateParutChange = DateParutChange,
                               DateParution = DateParution,
                               PrixTTCChange = PrixTTCChange,
                               PrixTTC = PrixTTC,
                               DistributeurChange = DistributeurChange,
                               Distributeur = Distributeur.EntiteReference,
                               IdFlux= IdFlux,
                               FluxChange= FluxChange,
                               DateLivraison= DateLivraison,
                               DateLivraisonChange= DateLivraisonChange
                           };
            IList<ModificationGroupeeRejet> rejets;
            // The using block disposes the service holder as soon as the call returns, including
            // when it throws.
            using (var sh = ClientLayer.Services.ServiceFactory.CreateService<ILotDomainService>())
                rejets = sh.Proxy.ModificationGroupee(data);

            // A null or empty result adds no warning, so only earlier unlinked-item warnings
            // remain.
            if (rejets != null && rejets.Count > 0)
            {
                foreach (var rejet in rejets)
                {
                    // Each rejection is looked up by record Id, so it must match an item added in
                    // Modify.
                    LotIsuListData item = m_IdEnregistrement2Data[rejet.IdEnregistrement];
                    // Each rejection adds one line naming the batch item, its linked record,
                    // publisher and EAN, plus the same change label built in BeginModify.
                    m_WarningMessages.Add(string.Format("Pour l'ISU {0}, le n° Calipse {1}, l'éditeur {2} de l'EAN {3}, votre demande de modification de {4} ne sera pas prise en compte",
                        item.IdIsu, item.IdEnregistrementLie, item.Marques, item.EanNatif, m_TypeModification));
                }
            }
        }
        public override bool PostProcess(bool cancelled)
        {
            // The report dialog opens only when the run was not cancelled and at least one warning
            // was collected.
            if(!cancelled && m_WarningMessages.Count>0)
                new SimpleReportingViewModel("Rapport de modification groupée", m_WarningMessages).ExecuteDialog("SimpleReporting","PlainDialogWindow",
                    "Rapport de modification groupée", 800,300);

            // The result is true whether or not the run was cancelled.
            return true;
        }

        #endregion Modification

        #region Validation
        /// <summary>
        /// Dialog-level message: the none-chosen text first, otherwise the combined errors of the
        /// six value columns.
        /// </summary>
        public override string Error
        {
            get
            {
                // At least one operation must be chosen, otherwise the dialog is invalid whatever
                // the fields hold.
                if(DispoChange == Operation.None &&
                    DateParutChange == Operation.None &&
                    PrixTTCChange == Operation.None &&
                    DistributeurChange == Operation.None &&
                    FluxChange == Operation.None &&
                    DateLivraisonChange == Operation.None)
                    return "Au moins un paramètre doit être changé/ajouté/supprimé";

                // The six names match the columns handled by the indexer below.
                return this.ConcatenatedColumnErrors("IdDisponibilite", "DateParution", "PrixTTC", "Distributeur" , "IdFlux" , "DateLivraison");
            }
        }

        /// <summary>
        /// Each check applies only while its operation needs a value. With None or Delete chosen,
        /// the matching field may stay empty.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (columnName == "IdDisponibilite")
                {
                    // Example: DispoChange set to a value-taking operation with IdDisponibilite
                    // still 0 gives the availability error.
                    if (IsDispoEnabled && IdDisponibilite == 0)
                        return "La disponibilité est obligatoire";
                }
                else if (columnName == "DateParution")
                {
                    if (IsDateParutEnabled && !DateParution.HasValue)
                        return "Une date de parution est obligatoire";
                }
                else if (columnName == "PrixTTC")
                {
                    // A zero price counts as missing, just like no price.
                    if (IsPrixTTCEnabled && (!PrixTTC.HasValue || PrixTTC.Value == System.Decimal.Zero))
                        return "Un prix de vente est obligatoire";
                }
                else if (columnName == "Distributeur")
                {
                    // A null EntiteReference means the link holds no distributor yet.
                    if (IsDistributeurEnabled && Distributeur.EntiteReference == null)
                        return "Un ditributeur est obligatoire";
                }
                else if (columnName == "IdFlux")
                {
                    if (IsFluxEnabled && IdFlux == 0)
                        return "Un flux est obligatoire";
                }
                else if (columnName == "DateLivraison")
                {
                    if (IsDateLivraisonEnabled && !DateLivraison.HasValue)
                        return "Une date de livraison est obligatoire";
                }
                // Null for a filled field, a field whose operation needs no value, or any other
                // column name.
                return null;
            }
        }
        #endregion Validation

        private Operation m_DispoChange;
        private Operation m_DateParutChange;
        private Operation m_PrixTTCChange;
        private Operation m_DistributeurChange;

        #region DistributeurLinkViewModel class

        /// <summary>
        /// A company link whose search dialog is built from DistributeurSimpleSearchViewModel, with
        /// its own must-be-specified message.
        /// </summary>
        public class DistributeurLinkViewModel : SocieteLinkSearchViewModel
        {
            public DistributeurLinkViewModel(EntiteReferenceLibelle model) : base(model)
            {
                MustBeSpecifiedMessage = "Distributeur à définir obligatoirement";
            }

            /// <summary>
            /// The override swaps in the distributor search view model, so searches made from this
            /// link go through it.
            /// </summary>
            protected override ViewModels.Societe.SocieteQueryViewModel CreateQueryViewModel(
                SocieteQuery model)
            {
                return new DistributeurSimpleSearchViewModel(model);
            }
        }

        #endregion
        private Operation m_FluxChange;
        private Operation m_DateLivraisonChange;

        /// <summary>
        /// The record Id list is filled only for linked items and is sent as IdsEnregistrement.
        /// </summary>
        private List<int> m_IdsEnregistrement;
        private List<int> m_IdsIsu;
        private Dictionary<int, LotIsuListData> m_IdIsu2Data;
        /// <summary>
        /// Keyed by linked record Id, so EndModify can turn each rejection back into the item's
        /// display data.
        /// </summary>
        private Dictionary<int, LotIsuListData> m_IdEnregistrement2Data;
        /// <summary>
        /// Filled by Modify and EndModify, then shown by PostProcess.
        /// </summary>
        private List<string> m_WarningMessages;
        /// <summary>
        /// Slash-joined label of the requested changes, reused in every warning message of the run.
        /// </summary>
        private string m_TypeModification;

    }
}
