/*
 * Edits the brands attached to a series, kept as two lists: active brands and historical brands.
 * Each list is a MarquesViewModel holding one MarqueViewModel row per SerieMarqueLiaisonData.
 * SetModel fills both lists and clears IsChanged. Active rows get optional dates and historical
 * rows get mandatory dates. GetModel writes the rows back into the same model in list order and
 * clears IsChanged again. Any property change raised by either list marks the part as changed. Row
 * edits and additions call the list's SignalChanged. Validation requires at least one active brand
 * and then checks each row's dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieMarquesPartViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Set only by SetModel and reused by GetModel, so SetModel must be called before GetModel.
        /// </summary>
        private SerieMarqueLiaisonsData m_Model;
        private readonly MarquesViewModel m_MarquesAcvives;
        private readonly MarquesViewModel m_MarquesHistoriques;
        private bool m_IsChanged;

        public MarquesViewModel MarquesActives
        {
            get
            {
                return m_MarquesAcvives;
            }
        }
        public MarquesViewModel MarquesHistoriques
        {
            get
            {
                return m_MarquesHistoriques;
            }
        }

        public SerieMarquesPartViewModel()
        {
            this.m_MarquesAcvives = new MarquesViewModel(false);
            // Any property change from the active list, whatever its name, marks the part as
            // changed and is re-raised as "MarquesActives".
            this.m_MarquesAcvives.PropertyChanged += MarquesActives_PropertyChanged;
            this.m_MarquesHistoriques = new MarquesViewModel(true);
            this.m_MarquesHistoriques.PropertyChanged += MarquesHistoriques_PropertyChanged;
        }

        private void MarquesActives_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            OnPropertiesChanged("MarquesActives");
        }

        private void MarquesHistoriques_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            OnPropertiesChanged("MarquesHistoriques");
        }

        public bool IsChanged
        {
            get
            {
                return m_IsChanged;
            }
            set
            {
                if (value != this.m_IsChanged)
                {
                    this.m_IsChanged = value;
                    this.OnPropertyChanged("IsChanged");
                    // NeedsEditMode is just IsChanged, so both names are notified together.
                    this.OnPropertyChanged("NeedsEditMode");
                }
            }
        }

        public bool NeedsEditMode
        {
            get
            {
                return IsChanged;
            }
        }

        public string Error
        {
            //Add "primary" error messages concerning the object itself (not its properties and collections)
            //they have precedence on the errors of the sub-items
            get
            {
                // Only one message is returned, checked in this order: the missing active brands
                // message first, then the first row error found among active rows, then among
                // historical rows.
                string result = this.ConcatenatedColumnErrors("MarquesActives");
                if (!string.IsNullOrEmpty(result))
                    return result;

                foreach (MarqueViewModel item in MarquesActives.List)
                {
                    if (!string.IsNullOrEmpty(item.Error))
                        return item.Error;
                }

                foreach (MarqueViewModel item in MarquesHistoriques.List)
                {
                    if (!string.IsNullOrEmpty(item.Error))
                        return item.Error;
                }

                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "MarquesActives")
                {
                    // An empty active list, for example after its last row is removed, yields this
                    // message; the historical list may be empty.
                    if (MarquesActives.List.Count == 0)
                        return "Les marques actives manquent";
                }

                return null;
            }
        }

        /// <summary>
        /// One brand row over a SerieMarqueLiaisonData; the dateMandatory flag given at creation
        /// decides whether both dates are required.
        /// </summary>
        public class MarqueViewModel : RankedListItemViewModel<MarquesViewModel>, IEditableObject, IDataErrorInfo
        {
            /// <summary>
            /// Brand details fetched lazily by Data and cached until Model is replaced.
            /// </summary>
            private MarqueData m_Data;
            private SerieMarqueLiaisonData m_Model;
            private readonly bool m_DateMandatory;

            public MarqueViewModel
                (MarquesViewModel parentViewModel, 
                SerieMarqueLiaisonData model, 
                bool dateMandatory)
                : base(parentViewModel)
            {
                this.m_Model = model;
                this.m_DateMandatory = dateMandatory;
            }

            public SerieMarqueLiaisonData Model
            {
                get
                {
                    return m_Model;
                }
                set
                {
                    if (m_Model != value)
                    {
                        m_Model = value;
                        // Clearing the cache makes the next Data read fetch the details of the
                        // newly assigned brand.
                        this.m_Data = null;
                        this.OnPropertyChanged("Model");

                        this.OnPropertyChanged("DateDebut");
                        this.OnPropertyChanged("DateFin");
                        this.OnPropertyChanged("Coéditeur");

                        this.OnPropertyChanged("Libelle");
                        this.OnPropertyChanged("LibelleDate");
                        this.OnPropertyChanged("SegmentIsbnStringList");
                    }
                }
            }

            #region Dialog

            public EntiteReference EntiteReference
            {
                get
                {
                    // Returns null when there is no model; otherwise the model's Marque is read
                    // directly.
                    if (m_Model != null)
                        return m_Model.Marque.EntiteReference;
                    else
                        return null;
                }
            }

            #endregion

            #region backed model

            public string Libelle
            {
                get
                {
                    return m_Model.Marque.Libelle;
                }
            }

            public Nullable<DateTime> DateDebut
            {
                get
                {
                    return m_Model.DateDebut;
                }
                set
                {
                    if (m_Model.DateDebut != value)
                    {
                        m_Model.DateDebut = value;
                        this.OnPropertyChanged("DateDebut");
                        this.OnPropertyChanged("LibelleDate");
                    }
                }
            }
            public Nullable<DateTime> DateFin
            {
                get
                {
                    return m_Model.DateFin;
                }
                set
                {
                    if (m_Model.DateFin != value)
                    {
                        m_Model.DateFin = value;
                        this.OnPropertyChanged("DateFin");
                        this.OnPropertyChanged("LibelleDate");
                    }
                }
            }

            public bool Coéditeur
            {
                get
                {
                    return m_Model.Coéditeur;
                }
                set
                {
                    if (m_Model.Coéditeur != value)
                    {
                        m_Model.Coéditeur = value;
                        this.OnPropertyChanged("Coéditeur");
                    }
                }
            }

            #endregion

            #region non backed model

            private MarqueData Data
            {
                get
                {
                    // The first read calls the company service with the brand's reference and
                    // casts the result to MarqueData. On failure the exception dialog is shown and
                    // m_Data stays null, so the next read tries again.
                    if (m_Data == null)
                    {
                        try
                        {
                            using (ServiceHolder<ISocieteService> serviceComponent = ServiceFactory.CreateService<ISocieteService>())
                            {
                                m_Data = (MarqueData)serviceComponent.Proxy.GetSocieteData(Model.Marque.EntiteReference);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionDialogViewModel.ShowDialog(ex);
                        }
                    }

                    return m_Data;
                }
                set
                {
                    m_Data = value;
                    // Assigning data also replaces the model's brand with the data's reference and
                    // label, which is why Libelle and the segment list are notified.
                    this.m_Model.Marque = m_Data.EntiteReferenceLibelle;
                    this.OnPropertyChanged("Libelle");
                    this.OnPropertyChanged("SegmentIsbnStringList");
                }
            }

            public string SegmentIsbnStringList
            {
                get
                {
                    var result = new StringBuilder();
                    // Segments are joined one per line with no trailing line break, so segments A
                    // and B give "A", a line break, then "B".
                    foreach (var segment in Data.SegmentsISBN)
                    {
                        if (result.Length > 0)
                            result.AppendLine();

                        result.Append(segment);
                    }

                    return result.ToString();
                }
            }
            public string LibelleDate
            {
                get
                {
                    // Dates use dd/MM/yyyy with the French culture. The dash appears when either
                    // date exists, so a start date alone gives "start-", an end date alone gives
                    // "-end", and neither gives an empty string.
                    var debut = DateDebut.HasValue ? DateDebut.Value.ToString("dd/MM/yyyy", FrenchCulture.CultureInfo) : string.Empty;
                    var fin = DateFin.HasValue ? DateFin.Value.ToString("dd/MM/yyyy", FrenchCulture.CultureInfo) : string.Empty;
                    var result = new StringBuilder();
                    result.Append(debut);
                    if ((debut.Length > 0) || (fin.Length > 0))
                    {
                        result.Append("-");
                    }
                    result.Append(fin);
                    return result.ToString();
                }
            }

            #endregion

            #region IEditableObject

            /// <summary>
            /// The edit hooks do nothing, so a row's changes are not rolled back by CancelEdit.
            /// </summary>
            public void BeginEdit()
            {
            }
            public void CancelEdit()
            {
            }
            public void EndEdit()
            {
            }

            #endregion

            #region IDataErrorInfo

            public string Error
            {
                get
                {
                    // Combines the DateDebut and DateFin column messages.
                    return this.ConcatenatedColumnErrors("DateDebut", "DateFin");
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "DateDebut":
                            // When dates are not mandatory, as for active rows, a missing date
                            // passes.
                            if (m_DateMandatory)
                            {
                                if (!DateDebut.HasValue)
                                    return "Date de début obligatoire";
                            }
                            break;
                        case "DateFin":
                            if (m_DateMandatory)
                            {
                                if (!DateFin.HasValue)
                                    return "Date de fin obligatoire";
                            }
                            break;
                    }

                    return null;
                }
            }
            #endregion
        }

        public class MarquesViewModel : RankedListViewModel<MarqueViewModel>
        {
            /// <summary>
            /// Updated on every Reload and passed to rows added later through Add.
            /// </summary>
            private bool m_DateMandatory;
            /// <summary>
            /// Fixed at construction; it only decides the co-publisher default in Add.
            /// </summary>
            private readonly bool m_Historique;

            public  MarquesViewModel(bool historique)
            {
                this.m_Historique = historique;
            }

            public void Reload(IEnumerable<SerieMarqueLiaisonData> marques, bool dateMandatory)
            {
                this.m_DateMandatory = dateMandatory;
                List.Clear();
                foreach (var marque in marques)
                {           
                    var item = new MarqueViewModel(this, marque, dateMandatory);
                    List.Add(item);
                    // The handler links row edits to the list's SignalChanged.
                    item.PropertyChanged += MarqueViewModel_PropertyChanged;
                }
            }

            private void MarqueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                SignalChanged();
            }

            protected override bool CanEdit(MarqueViewModel item)
            {
                return true;
            }
            protected override void Edit(MarqueViewModel item)
            {
                // On confirmation the row gets a brand-new liaison holding only the chosen brand,
                // so its dates and co-publisher flag return to their defaults. The Model setter
                // then clears the cached details and refreshes every derived property.
                var viewModel = new MarqueLinkSearchViewModel(null);
                if (viewModel.ShowChangeDialog())
                {
                    var model = new SerieMarqueLiaisonData();
                    model.Marque = new EntiteReferenceLibelle(viewModel.EntiteReference, viewModel.Libelle);

                    item.Model = model;
                    SignalChanged();
                }
            }
            public override bool CanAdd
            {
                get
                {
                    return true;
                }
            }
            protected override void Add()
            {
                var viewModel = new MarqueLinkSearchViewModel(null);

                if (viewModel.ShowNewDialog())
                {
                    var model = new SerieMarqueLiaisonData();
                    model.Marque = new EntiteReferenceLibelle(viewModel.EntiteReference, viewModel.Libelle);

                    // In the active list the first brand added is not a co-publisher, and any
                    // brand added while the list already has at least one row is marked as one;
                    // historical rows never are.
                    if (!m_Historique)
                    {
                        if (List.Count >= 1)
                        {
                            model.Coéditeur = true;
                        }
                    }

                    // The row uses the date rule from the last Reload, so it matches the rows
                    // already in this list.
                    var item = new MarqueViewModel(this, model, m_DateMandatory);
                    Add(item);
                    item.PropertyChanged += MarqueViewModel_PropertyChanged;
                    SignalChanged();
                }
            }
        }

        public void SetModel(SerieMarqueLiaisonsData model)
        {
            this.m_Model = model;
            // Active rows get optional dates (false) and historical rows get mandatory dates
            // (true).
            this.MarquesActives.Reload(model.Actives, false);
            this.MarquesHistoriques.Reload(model.Historiques, true);
            this.IsChanged = false;
        }

        public SerieMarqueLiaisonsData GetModel()
        {
            // The same instance passed to SetModel is emptied and refilled from the rows in their
            // current order, then returned.
            m_Model.Actives.Clear();
            m_Model.Historiques.Clear();
            foreach (MarqueViewModel item in MarquesActives.List)
            {
                m_Model.Actives.Add(item.Model);
            }                           
            foreach (MarqueViewModel item in MarquesHistoriques.List)
            {
                m_Model.Historiques.Add(item.Model);
            }

            IsChanged = false;
            return m_Model;
        }
    }
}
