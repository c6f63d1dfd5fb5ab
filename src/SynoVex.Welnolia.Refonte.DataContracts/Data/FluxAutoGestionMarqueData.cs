/*
 * Holds one row of data that a view binds to and that is serialized as a data contract.
 * MarqueOnix, MarqueBdd, MarqueId, Actif, Filtres and FilterExist raise PropertyChanged, but only
 * when their value actually changes. Id, the supplier fields, the dates and the user id are plain
 * auto-properties that raise nothing. Both constructors build EditGestionFilterCommand, which is
 * not a data member. Executing it only raises EditGestionFilterCommandRequested, so the edit is
 * handled by whoever subscribed to this instance.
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
    public class FluxAutoGestionMarqueData : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public and null-checked, so callers can also raise a notification for properties whose
        /// setters do not notify, such as Id or DateCreation.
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
        /// Target of EditGestionFilterCommand. It does no work itself and only forwards to
        /// EditGestionFilterCommandRequested subscribers, so executing the command has no effect
        /// when none are attached.
        /// </summary>
        public void OnEditGestionFilter()
        {
            EditGestionFilterCommandRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always true, so this object never reports the command as disabled.
        /// </summary>
        public bool CanEditGestionFilter()
        {
            return true;
        }
        #endregion EditGestionFilter

        #endregion Commandes

        /// <summary>
        /// MemberwiseClone copies field references. The copy therefore shares the original's
        /// command object, which was built from the original's methods. It also keeps the
        /// PropertyChanged and EditGestionFilterCommandRequested subscriber lists as they were at
        /// copy time.
        /// </summary>
        public FluxAutoGestionMarqueData ShallowCopy()
        {
            return (FluxAutoGestionMarqueData)this.MemberwiseClone();
        }

        #region Properties
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int? IdFournisseur { get; set; }

        [DataMember]
        public string Fournisseur { get; set; }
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
                // Returning early on equal values keeps PropertyChanged from firing on no-op
                // assignments. String equality compares content, so assigning an equal string
                // stays silent.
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
                // Nullable comparison treats two nulls as equal, so setting null again raises
                // nothing, while changing null to 5 notifies.
                if (m_MarqueId == value)
                {
                    return;
                }

                m_MarqueId = value;
                NotifyPropertyChanged("MarqueId");
            }
        }
        #endregion MarqueId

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

        #region FilterExist
        private bool m_filterExist;
        [DataMember]
        public bool FilterExist
        {
            get
            {
                return m_filterExist;
            }
            set
            {
                if (m_filterExist == value)
                {
                    return;
                }

                m_filterExist = value;
                NotifyPropertyChanged("FilterExist");
            }
        }
        #endregion FilterExist

        /// <summary>
        /// From here on, the properties are auto-implemented and raise no change notification when
        /// set.
        /// </summary>
        [DataMember]
        public DateTime DateCreation { get; set; }
        [DataMember]
        public DateTime DateModification { get; set; }
        [DataMember]
        public int idUtilisateurModification { get; set; }
        #endregion Properties

        /// <summary>
        /// The command is created only in the constructors. DataContractSerializer builds instances
        /// without running constructors, so a deserialized object has a null
        /// EditGestionFilterCommand until one is assigned.
        /// </summary>
        public FluxAutoGestionMarqueData()
        {
            EditGestionFilterCommand = new DelegateCommand(OnEditGestionFilter, CanEditGestionFilter);
        }

        /// <summary>
        /// Does the same setup as the parameterless constructor, after setting Id. The command is
        /// created again here because this constructor does not chain to the other one.
        /// </summary>
        public FluxAutoGestionMarqueData(int pId)
        {
            Id = pId;
            EditGestionFilterCommand = new DelegateCommand(OnEditGestionFilter, CanEditGestionFilter);
        }

    }
}
