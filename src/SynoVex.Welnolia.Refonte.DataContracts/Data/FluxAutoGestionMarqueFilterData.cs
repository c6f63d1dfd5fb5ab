/*
 * Holds a mode, a priority, the choice lists for both, and three checkable type lists named ET, OU
 * and SAUF, all bindable and serializable. The full constructor builds each type list from the
 * whole type dictionary and checks the entries whose keys appear in the byte collection passed in.
 * It also wires item handlers so that toggling any item's Check raises PropertyChanged for
 * TypeListET. The type-list setters move these item handlers from the outgoing collection to the
 * incoming one. DeleteCommand forwards execution to DeleteRequested subscribers.
 */
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;
using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    [DataContract]
    public class FluxAutoGestionMarqueFilterData : INotifyPropertyChanged
    {
        /// <summary>
        /// These are public fields rather than properties: DataMember still serializes them, but
        /// assigning them raises no notification.
        /// </summary>
        [DataMember]
        public int IdMarqueGestionFilter;
        [DataMember]
        public int IdMarqueGestion;

        private byte _IdMode;
        private byte _Priorite;
        private ObservableCollection<IdLibelle<byte>> _ModeList;
        private ObservableCollection<IdLibelle<byte>> _PrioriteList;
        private ObservableCollection<IdLibelleCheck<byte>> _TypeListET;
        private ObservableCollection<IdLibelleCheck<byte>> _TypeListOU;
        private ObservableCollection<IdLibelleCheck<byte>> _TypeListSAUF;

        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Whichever of the three type lists the item belongs to, the notification names
        /// TypeListET. A Check change therefore does not refresh bindings on TypeListOU or
        /// TypeListSAUF.
        /// </summary>
        private void OnItemCheckChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Check")
            {
                // Déclencher la notification de TypeListET lorsque l'un des items change
                Notify(nameof(TypeListET));
            }
        }
        /// <summary>
        /// Subscribes every current item, then adds a CollectionChanged handler that subscribes
        /// added items and unsubscribes removed ones. Clear raises a Reset event with no OldItems,
        /// so cleared items keep their subscription.
        /// </summary>
        private void AttachCollectionHandlers(ObservableCollection<IdLibelleCheck<byte>> collection)
        {
            if (collection == null) return;

            // Attacher les gestionnaires pour les éléments existants
            foreach (var item in collection)
            {
                item.PropertyChanged += OnItemCheckChanged;
            }

            // Gérer les ajouts/suppressions dynamiques
            collection.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (IdLibelleCheck<byte> item in e.NewItems)
                    {
                        item.PropertyChanged += OnItemCheckChanged;
                    }
                }

                if (e.OldItems != null)
                {
                    foreach (IdLibelleCheck<byte> item in e.OldItems)
                    {
                        item.PropertyChanged -= OnItemCheckChanged;
                    }
                }
            };
        }
        /// <summary>
        /// Unsubscribes only the current items. The anonymous CollectionChanged handler added by
        /// AttachCollectionHandlers cannot be referenced here, so it stays on the collection and
        /// keeps subscribing later additions.
        /// </summary>
        private void DetachCollectionHandlers(ObservableCollection<IdLibelleCheck<byte>> collection)
        {
            if (collection == null) return;

            foreach (var item in collection)
            {
                item.PropertyChanged -= OnItemCheckChanged;
            }
        }
        /// <summary>
        /// Adds a second, separate handler to each item. Unlike AttachCollectionHandlers, it does
        /// not follow later additions or removals.
        /// </summary>
        private void SubscribeCheckList(IEnumerable<IdLibelleCheck<byte>> list)
        {
            if (list == null) return;
            foreach (var item in list)
                item.PropertyChanged += OnSubItemChanged;
        }
        private void OnSubItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields the same Check name that OnItemCheckChanged compares against, so both
            // handlers react to the same changes.
            if (e.PropertyName == nameof(IdLibelleCheck<byte>.Check))
                Notify(nameof(TypeListET));   // ← notifie la propriété du filtre parent
        }

        [DataMember]
        public byte IdMode
        {
            get => _IdMode;
            set { if (_IdMode != value) { _IdMode = value; Notify(nameof(IdMode)); } }
        }

        [DataMember]
        public byte Priorite
        {
            get => _Priorite;
            set { if (_Priorite != value) { _Priorite = value; Notify(nameof(Priorite)); } }
        }

        [DataMember]
        public ObservableCollection<IdLibelle<byte>> ModeList
        {
            get => _ModeList;
            // Compares references only: reassigning the same instance after editing its contents
            // raises no notification, and the collection's own CollectionChanged covers content
            // edits.
            set { if (!ReferenceEquals(_ModeList, value)) { _ModeList = value; Notify(nameof(ModeList)); } }
        }

        [DataMember]
        public ObservableCollection<IdLibelle<byte>> PrioriteList
        {
            get => _PrioriteList;
            set { if (!ReferenceEquals(_PrioriteList, value)) { _PrioriteList = value; Notify(nameof(PrioriteList)); } }
        }

        [DataMember]
        public ObservableCollection<IdLibelleCheck<byte>> TypeListET
        {
            get => _TypeListET;
            // Detaches item handlers from the outgoing collection before attaching to the incoming
            // one, so items of a replaced collection stop notifying this object. Both helpers skip
            // null on either side.
            set { if (!ReferenceEquals(_TypeListET, value)) { DetachCollectionHandlers(_TypeListET); _TypeListET = value; AttachCollectionHandlers(_TypeListET); Notify(nameof(TypeListET)); } }
        }

        [DataMember]
        public ObservableCollection<IdLibelleCheck<byte>> TypeListOU
        {
            get => _TypeListOU;
            set { if (!ReferenceEquals(_TypeListOU, value)) { DetachCollectionHandlers(_TypeListOU); _TypeListOU = value; AttachCollectionHandlers(_TypeListOU); Notify(nameof(TypeListOU)); } }
        }
        [DataMember]
        public ObservableCollection<IdLibelleCheck<byte>> TypeListSAUF
        {
            get => _TypeListSAUF;
            set { if (!ReferenceEquals(_TypeListSAUF, value)) { DetachCollectionHandlers(_TypeListSAUF); _TypeListSAUF = value; AttachCollectionHandlers(_TypeListSAUF); Notify(nameof(TypeListSAUF)); } }
        }

        /// <summary>
        /// Only creates DeleteCommand; all lists stay null and all ids and byte values stay zero.
        /// </summary>
        public FluxAutoGestionMarqueFilterData()
        {
            DeleteCommand = new DelegateCommand(OnDelete, CanDeleteCommand);
        }
        /// <summary>
        /// Each source collection must be non-null, since CreateTypeList calls Contains on it. Each
        /// item ends up with three Check subscriptions: OnItemCheckChanged from CreateTypeList,
        /// OnItemCheckChanged again from the setter's attach, and OnSubItemChanged from
        /// SubscribeCheckList. One toggle therefore raises the TypeListET notification three times.
        /// </summary>
        public FluxAutoGestionMarqueFilterData(int idMarqueGestion, ObservableCollection<byte> typeET, ObservableCollection<byte> typeOU, ObservableCollection<byte> typeSAUF)
        {
            IdMarqueGestion = idMarqueGestion;
            TypeListET = CreateTypeList(typeET);
            TypeListOU = CreateTypeList(typeOU);
            TypeListSAUF = CreateTypeList(typeSAUF);

            SubscribeCheckList(TypeListET);
            SubscribeCheckList(TypeListOU);
            SubscribeCheckList(TypeListSAUF);
            // Keeps only the dictionary entries whose label equals the name of Et or Ou, turning
            // each key into a byte id with that label.
            ModeList = new ObservableCollection<IdLibelle<byte>>(FluxAutoMarqueGestionFilterOperateurExtensions.GetDictionnary().Where(m => m.Value == FluxAutoMarqueGestionFilterOperateur.Et.ToString() || m.Value == FluxAutoMarqueGestionFilterOperateur.Ou.ToString()).Select(obj => IdLibelle.New<byte>(obj.Key, obj.Value)));
            // Priorities run from 1 to 10, each labelled with its own number; for example, id 3
            // has label 3.
            PrioriteList = new ObservableCollection<IdLibelle<byte>>(Enumerable.Range(1, 10).Select(obj => IdLibelle.New((byte)obj, obj.ToString())));

            DeleteCommand = new DelegateCommand(OnDelete, CanDeleteCommand);
        }
        #region Commandes

        #region Delete
        public ICommand DeleteCommand { get; set; }

        public event EventHandler DeleteRequested;

        /// <summary>
        /// Raises DeleteRequested and leaves the removal to subscribers; nothing happens when there
        /// are none.
        /// </summary>
        public void OnDelete()
        {
            DeleteRequested?.Invoke(this, EventArgs.Empty);
        }

        public bool CanDeleteCommand()
        {
            return true;
        }
        #endregion Delete

        #endregion Commandes

        /// <summary>
        /// Creates a fresh item for every dictionary entry, checked when source contains its key.
        /// For a source of 2 and 5, only the entries keyed 2 and 5 start checked. Each call creates
        /// its own items, so the three lists never share an item.
        /// </summary>
        private ObservableCollection<IdLibelleCheck<byte>> CreateTypeList(ObservableCollection<byte> source)
        {
            var clone = new ObservableCollection<IdLibelleCheck<byte>>(FluxAutoMarqueGestionFilterTypeExtensions.GetDictionnary().Select(obj=> IdLibelleCheck.New<byte>(obj.Key, obj.Value, source.Contains(obj.Key))));

            AttachCollectionHandlers(clone);
            return clone;
        }

        /// <summary>
        /// The copy shares every collection and item with the original, and the item handlers still
        /// point at the original. Check changes made through the copy therefore notify the
        /// original's PropertyChanged subscribers.
        /// </summary>
        public FluxAutoGestionMarqueFilterData ShallowCopy()
        {
            return (FluxAutoGestionMarqueFilterData)this.MemberwiseClone();
        }
    }
}
