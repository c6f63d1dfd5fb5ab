/*
 * Holds values bound to a view and serialized as a data contract, several of which mirror
 * FluxAutoGestionMarqueData (MarqueOnix, MarqueBdd, MarqueId, Actif, Filtres). MarqueId, Actif and
 * Filtres each have a companion Enabled flag that is its own notifying property. Nothing in this
 * class links a flag to its value, so any rule about ignoring a disabled value belongs to the code
 * that reads them. Change-guarded setters raise PropertyChanged, and EditGestionFilterCommand
 * forwards execution to EditGestionFilterCommandRequested subscribers.
 */
using SynoVex.Welnolia.Refonte.Constants;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    [DataContract]
    public class FluxAutoGestionMarqueDataFilter : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public and null-checked, so callers may raise a notification for any name, including
        /// IdFournisseur and DateCreation, which do not notify on their own.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion INotifyPropertyChanged

        #region Commandes

        #region EditGestionFilter
        public ICommand EditGestionFilterCommand { get; set; }

        public event EventHandler EditGestionFilterCommandRequested;

        /// <summary>
        /// Only forwards to EditGestionFilterCommandRequested subscribers; with none attached,
        /// executing the command does nothing.
        /// </summary>
        public void OnEditGestionFilter()
        {
            EditGestionFilterCommandRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always true, so the command never reports itself disabled.
        /// </summary>
        public bool CanEditGestionFilter()
        {
            return true;
        }
        #endregion EditGestionFilter

        #endregion Commandes

        #region Properties
        /// <summary>
        /// Plain auto-property: assigning it raises no PropertyChanged.
        /// </summary>
        [DataMember]
        public int? IdFournisseur { get; set; }

        #region Limit
        private int m_Limit;
        [DataMember]
        public int Limit
        {
            get
            {
                return m_Limit;
            }
            set
            {
                if (m_Limit == value)
                {
                    return;
                }

                m_Limit = value;
                NotifyPropertyChanged("Limit");
            }
        }
        #endregion Limit

        #region MarqueOnix
        private string m_MarqueOnix;
        [DataMember]
        public string MarqueOnix
        {
            get
            {
                return m_MarqueOnix;
            }
            set
            {
                if (m_MarqueOnix == value)
                {
                    return;
                }

                m_MarqueOnix = value;
                NotifyPropertyChanged("MarqueOnix");
            }
        }
        #endregion MarqueOnix

        #region MarqueBdd
        private string m_MarqueBdd;
        [DataMember]
        public string MarqueBdd
        {
            get
            {
                return m_MarqueBdd;
            }
            set
            {
                if (m_MarqueBdd == value)
                {
                    return;
                }

                m_MarqueBdd = value;
                NotifyPropertyChanged("MarqueBdd");
            }
        }
        #endregion MarqueBdd

        #region MarqueId
        private int? m_MarqueId;
        [DataMember]
        public int? MarqueId
        {
            get
            {
                return m_MarqueId;
            }
            set
            {
                if (m_MarqueId == value)
                {
                    return;
                }

                m_MarqueId = value;
                NotifyPropertyChanged("MarqueId");
            }
        }
        #endregion MarqueId

        #region MarqueIdEnabled
        /// <summary>
        /// Independent of MarqueId: setting this flag does not clear or change MarqueId, and the
        /// reverse holds too.
        /// </summary>
        private bool m_marqueIdEnabled;
        [DataMember]
        public bool MarqueIdEnabled
        {
            get
            {
                return m_marqueIdEnabled;
            }
            set
            {
                if (m_marqueIdEnabled == value)
                {
                    return;
                }

                m_marqueIdEnabled = value;
                NotifyPropertyChanged("MarqueIdEnabled");
            }
        }
        #endregion MarqueIdEnabled

        #region Actif
        private bool m_actif;
        [DataMember]
        public bool Actif
        {
            get
            {
                return m_actif;
            }
            set
            {
                if (m_actif == value)
                {
                    return;
                }

                m_actif = value;
                NotifyPropertyChanged("Actif");
            }
        }
        #endregion Actif

        #region ActifEnabled
        private bool m_actifEnabled;
        [DataMember]
        public bool ActifEnabled
        {
            get
            {
                return m_actifEnabled;
            }
            set
            {
                if (m_actifEnabled == value)
                {
                    return;
                }

                m_actifEnabled = value;
                NotifyPropertyChanged("ActifEnabled");
            }
        }
        #endregion ActifEnabled

        #region Filtres
        private bool m_filtres;
        [DataMember]
        public bool Filtres
        {
            get
            {
                return m_filtres;
            }
            set
            {
                if (m_filtres == value)
                {
                    return;
                }

                m_filtres = value;
                NotifyPropertyChanged("Filtres");
            }
        }
        #endregion Filtres

        #region FiltresEnabled
        private bool m_filtresEnabled;
        [DataMember]
        public bool FiltresEnabled
        {
            get
            {
                return m_filtresEnabled;
            }
            set
            {
                if (m_filtresEnabled == value)
                {
                    return;
                }

                m_filtresEnabled = value;
                NotifyPropertyChanged("FiltresEnabled");
            }
        }
        #endregion FiltresEnabled

        [DataMember]
        public DateTime DateCreation { get; set; }
        #endregion Properties

        /// <summary>
        /// These setters run before anyone can subscribe, so the Limit and MarqueIdEnabled
        /// assignments raise no events. ActifEnabled and FiltresEnabled stay false and the Marque
        /// strings stay null. DataContractSerializer skips this constructor, so a member missing
        /// from the data stays 0 or false rather than 100 or true, and the command stays null.
        /// </summary>
        public FluxAutoGestionMarqueDataFilter()
        {
            Limit = 100;
            MarqueIdEnabled = true;
            EditGestionFilterCommand = new DelegateCommand(OnEditGestionFilter, CanEditGestionFilter);
        }
    }
}
