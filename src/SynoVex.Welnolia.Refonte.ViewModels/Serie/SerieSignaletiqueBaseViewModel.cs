/*
 * Binds the descriptive fields of a series to a form. These are category, periodicity, numbering
 * type, languages, ISSN, presentation, instructions, graphic flag, planned notice id and start and
 * end dates. Each editable Welnolia property writes straight into the wrapped SerieSignaletique
 * and marks the record changed, while each ObvoLio counterpart is shown next to it.
 * UpdateViewModel must run before any bound property is read: it installs the model, clears
 * IsChanged, rebuilds the two date view models and rewires their change handlers. Validation
 * through the column indexer checks the ISSN length and the normalized planned notice id.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;

    public class SerieSignaletiqueBaseViewModel : FichePartWithSaveCommandToolTipBase
    {
        /// <summary>
        /// Null until UpdateViewModel runs, so reading any model-backed property before then
        /// throws.
        /// </summary>
        private SerieSignaletique m_Model;
        private ObvoLioDateViewModel m_DateDebutVM;
        private ObvoLioDateViewModel m_DateFinVM;
        /// <summary>
        /// Holds the notice id exactly as typed, while the model receives the normalized copy built
        /// in the setter.
        /// </summary>
        private string m_IdNoticeObvoLioPrevu;

        public IList<IdLibelle<byte>> CategorieList { get; }

        public SerieSignaletiqueBaseViewModel() : base()
        {
            // Categories with Id 0 are left out of the selectable list.
            CategorieList = ClientLayer.InstanceData.Instance.Serie.CategorieList.Where(c => c.Id != 0).ToList();
        }

        /// <summary>
        /// Used for user edits: it raises the notification and sets IsChanged. UpdateViewModel
        /// calls OnPropertyChanged alone, so loading does not make the record dirty.
        /// </summary>
        protected void SignalChanged(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
            IsChanged = true;
        }

        public IList<IdLibelle<short>> PeriodiciteList => ClientLayer.InstanceData.Instance.Serie.PeriodiciteList;

        public IList<IdLibelle<byte>> TypeNumerotationList => ClientLayer.InstanceData.Instance.Serie.TypeNumerotationList;

        public IList<IdLibelle<short>> LangueList => ClientLayer.InstanceData.Instance.Global.LangueList;



        public byte? IdCategorieSerieWelnolia
        {
            get => m_Model.IdCategorieSerieWelnolia;
            set
            {
                if (value != m_Model.IdCategorieSerieWelnolia)
                {
                    m_Model.IdCategorieSerieWelnolia = value;
                    SignalChanged(nameof(IdCategorieSerieWelnolia));
                    // Choosing the collection, catalogue-section or multi-volume category sets
                    // periodicity to 0 only when none is set, and an existing value is kept. The
                    // assignment goes through the setter, so it also notifies and flags a change.
                    if (value == Constants.Serie.Categorie.IdCollection || value == Constants.Serie.Categorie.IdSectionCatalogue || value == Constants.Serie.Categorie.IdPublicationPlusieursVolumes)
                    {
                        if (!this.IdPeriodiciteWelnolia.HasValue)
                            this.IdPeriodiciteWelnolia = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The ObvoLio values are shown read-only; their setters ignore what the binding sends.
        /// </summary>
        public byte? IdCategorieSerieObvoLio
        {
            get => m_Model.IdCategorieSerieObvoLio;
            set
            {
            }
        }

        public short? IdPeriodiciteWelnolia
        {
            get => m_Model.IdPeriodiciteWelnolia;
            set
            {
                if (value != m_Model.IdPeriodiciteWelnolia)
                {
                    m_Model.IdPeriodiciteWelnolia = value;
                    SignalChanged(nameof(IdPeriodiciteWelnolia));
                }
            }
        }

        public short? IdPeriodiciteObvoLio
        {
            get => m_Model.IdPeriodiciteObvoLio;
            set
            {
            }
        }

        public byte? IdTypeNumerotationWelnolia
        {
            get => m_Model.IdTypeNumerotationWelnolia;
            set
            {
                if (value != m_Model.IdTypeNumerotationWelnolia)
                {
                    m_Model.IdTypeNumerotationWelnolia = value;
                    SignalChanged(nameof(IdTypeNumerotationWelnolia));
                }
            }
        }

        public byte? IdTypeNumerotationObvoLio
        {
            get => m_Model.IdTypeNumerotationObvoLio;
            set
            {
            }
        }

        public List<short> IdLangueWelnolia
        {
            // The list is rebuilt from the model's stored XML on each read, so every read returns
            // a new list.
            get => ClientLayer.InstanceData.Instance.Global.IdLanguesXmlToListString(this.m_Model.IdLangueWelnolia);
            set
            {
                var oldValue = ClientLayer.InstanceData.Instance.Global.IdLanguesXmlToListString(this.m_Model.IdLangueWelnolia);
                // At most five languages are kept. For example, seven selected ids are cut to the
                // first five before being stored.
                if (value is not null && value.Count > 5)
                    value = value.Take(5).ToList();
                if (value != oldValue)
                {
                    // The list is stored back in the model in its XML form.
                    m_Model.IdLangueWelnolia = IdLanguesXml.FromList(value, false);
                    SignalChanged(nameof(IdLangueWelnolia));
                }
            }
        }

        public List<short> IdLangueObvoLio
        {
            get => ClientLayer.InstanceData.Instance.Global.IdLanguesXmlToListString(this.m_Model.IdLangueObvoLio);
            set
            {
            }
        }

        public string ISSNWelnolia
        {
            get => m_Model.ISSNWelnolia;
            set
            {
                if (value != m_Model.ISSNWelnolia)
                {
                    m_Model.ISSNWelnolia = value;
                    SignalChanged(nameof(ISSNWelnolia));
                }
            }
        }

        public string ISSNObvoLio
        {
            get => m_Model.ISSNObvoLio;
            set
            {
            }
        }

        public string PresentationWelnolia
        {
            get => m_Model.PresentationWelnolia;
            set
            {
                if (value != m_Model.PresentationWelnolia)
                {
                    m_Model.PresentationWelnolia = value;
                    SignalChanged(nameof(PresentationWelnolia));
                }
            }
        }

        public string ConsigneWelnolia
        {
            get => m_Model.ConsigneWelnolia;
            set
            {
                if (value != m_Model.ConsigneWelnolia)
                {
                    m_Model.ConsigneWelnolia = value;
                    SignalChanged(nameof(ConsigneWelnolia));
                }
            }
        }

        /// <summary>
        /// Replacing the date view model only notifies. Marking the record changed happens in the
        /// date handlers when the date itself is edited.
        /// </summary>
        public ObvoLioDateViewModel DateDebutVM
        {
            get => m_DateDebutVM;
            set
            {
                if (value != m_DateDebutVM)
                {
                    m_DateDebutVM = value;
                    OnPropertyChanged("DateDebutVM");
                }
            }
        }

        public ObvoLioDateViewModel DateFinVM
        {
            get => m_DateFinVM;
            set
            {
                if (value != m_DateFinVM)
                {
                    m_DateFinVM = value;
                    OnPropertyChanged("DateFinVM");
                }
            }
        }

        /// <summary>
        /// Reads the text of the date view model, which exists only after UpdateViewModel has run.
        /// </summary>
        public string DateDebut => this.DateDebutVM.Text;

        public string DateFin => this.DateFinVM.Text;

        public bool GraphiqueWelnolia
        {
            get => m_Model.GraphiqueWelnolia;
            set
            {
                if (value != m_Model.GraphiqueWelnolia)
                {
                    m_Model.GraphiqueWelnolia = value;
                    SignalChanged(nameof(GraphiqueWelnolia));
                }
            }
        }

        public string IdNoticeObvoLioPrevu
        {
            get => m_IdNoticeObvoLioPrevu;
            set
            {
                if (value != m_IdNoticeObvoLioPrevu)
                {
                    m_IdNoticeObvoLioPrevu = value;
                    m_Model.IdNoticeObvoLioPrevu = m_IdNoticeObvoLioPrevu;
                    // Normalization trace: "FRBNF123456789" loses its five-character prefix to
                    // give "123456789". Because that is 9 characters long, the last one is
                    // dropped, leaving "12345678" in the model.
                    if (m_Model.IdNoticeObvoLioPrevu.StartsWith("FRBNF"))
                        m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(5);
                    if (m_Model.IdNoticeObvoLioPrevu.Length == 9)
                        m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(0, 8);
                    // A blank result is stored as null rather than as whitespace.
                    if (string.IsNullOrWhiteSpace(m_Model.IdNoticeObvoLioPrevu))
                        m_Model.IdNoticeObvoLioPrevu = null;
                    SignalChanged(nameof(IdNoticeObvoLioPrevu));
                }
            }
        }

        /// <summary>
        /// Met à jour le viewmodel avec les données fournies.
        /// </summary>
        /// <param name="serieSignaletique"></param>
        public void UpdateViewModel(SerieSignaletique serieSignaletique)
        {
            m_Model = serieSignaletique;
            // Freshly loaded data starts unchanged.
            this.IsChanged = false;
            // The handlers are detached from the previous date view models so that their later
            // changes cannot write into the new model.
            if (DateDebutVM != null)
                DateDebutVM.PropertyChanged -= DateDebut_PropertyChanged;
            if (DateFinVM != null)
                DateFinVM.PropertyChanged -= DateFin_PropertyChanged;
            // Each date view model gets both the Welnolia and the ObvoLio value. Dates before the
            // common era and uncertain dates are disabled for both.
            DateDebutVM = new ObvoLioDateViewModel(m_Model.DateDebutWelnolia, m_Model.DateDebutObvoLio) { CanBeBC = false, CanBeUncertain = false };
            DateFinVM = new ObvoLioDateViewModel(m_Model.DateFinWelnolia, m_Model.DateFinObvoLio) { CanBeBC = false, CanBeUncertain = false };
            DateDebutVM.PropertyChanged += DateDebut_PropertyChanged;
            DateFinVM.PropertyChanged += DateFin_PropertyChanged;
            // Only the editable fields are re-announced here, through OnPropertyChanged rather
            // than SignalChanged, so IsChanged stays false.
            OnPropertyChanged(nameof(IdCategorieSerieWelnolia));
            OnPropertyChanged(nameof(IdPeriodiciteWelnolia));
            OnPropertyChanged(nameof(IdTypeNumerotationWelnolia));
            OnPropertyChanged(nameof(IdLangueWelnolia));
            OnPropertyChanged(nameof(ISSNWelnolia));
            OnPropertyChanged(nameof(PresentationWelnolia));
            OnPropertyChanged(nameof(ConsigneWelnolia));
            OnPropertyChanged(nameof(GraphiqueWelnolia));
            // The backing field is set directly, which bypasses the setter's normalization and
            // change flag. A null id is shown as an empty string.
            m_IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu ?? string.Empty;
            OnPropertyChanged(nameof(IdNoticeObvoLioPrevu));
        }

        /// <summary>
        /// Sender and arguments are ignored. Any property change on the start date copies its date
        /// into the model and marks the record changed.
        /// </summary>
        private void DateDebut_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Any change on the date model copies its date into the editable Welnolia field and
            // marks the record as changed.
            m_Model.DateDebutWelnolia = DateDebutVM.Date;
            SignalChanged("DateDebutVM");
        }

        /// <summary>
        /// Same as the start date: any change copies the end date into the model and flags the
        /// record as changed.
        /// </summary>
        private void DateFin_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            m_Model.DateFinWelnolia = DateFinVM.Date;
            SignalChanged("DateFinVM");
        }

        /// <summary>
        /// Exposes the live instance that all edits were written to, for the caller to save.
        /// </summary>
        public SerieSignaletique Model => m_Model;

        // Implémentation de l'interface IDataErrorInfo

        public override string Error => this.ConcatenatedColumnErrors(nameof(IdCategorieSerieWelnolia),
            nameof(IdPeriodiciteWelnolia), nameof(IdTypeNumerotationWelnolia),
            nameof(IdLangueWelnolia), nameof(ISSNWelnolia), nameof(PresentationWelnolia),
            nameof(ConsigneWelnolia), nameof(GraphiqueWelnolia), nameof(IdNoticeObvoLioPrevu));

        public override string this[string columnName]
        {
            get
            {
                // Only ISSN and the planned notice id have checks. The other branches fall through
                // to return null.
                if (columnName == nameof(IdCategorieSerieWelnolia))
                {
                }
                else if (columnName == nameof(IdPeriodiciteWelnolia))
                {
                }
                else if (columnName == nameof(IdTypeNumerotationWelnolia))
                {
                }
                else if (columnName == nameof(IdLangueWelnolia))
                {
                }
                else if (columnName == nameof(ISSNWelnolia))
                {
                    // A non-empty ISSN must be exactly 9 characters: "1234-5678" passes, while
                    // "12345678" is rejected.
                    if (!string.IsNullOrEmpty(this.ISSNWelnolia) && this.ISSNWelnolia.Length != 9)
                        return "L'ISSN est limité à 9 caractères";
                }
                else if (columnName == nameof(PresentationWelnolia))
                {
                }
                else if (columnName == nameof(ConsigneWelnolia))
                {
                }
                else if (columnName == nameof(GraphiqueWelnolia))
                {
                }

                // This check stands outside the chain above and tests the normalized model value,
                // not the typed text. Typed "FRBNF123456789" becomes "12345678" and passes, while
                // "1234567" fails.
                if (columnName == nameof(IdNoticeObvoLioPrevu))
                {
                    if (!string.IsNullOrEmpty(m_Model.IdNoticeObvoLioPrevu) && m_Model.IdNoticeObvoLioPrevu.Length != 8)
                        return "Id Notice ObvoLio non correct";
                }

                return null;
            }
        }
    }
}
