/*
 * Edits a list of ids of type T as a collection of row view models, all bound to one shared list
 * of id/label choices. Each row's Id change, and each add or removal in IdViewModelList, pushes
 * the current row ids back into the IdList supplied by the caller, unless updates are suspended.
 * BeginEdit keeps a backup of IdList and rebuilds the rows from it with updates suspended;
 * CancelEdit hands the backup back to IdList. Validation reports the first row error found. The
 * byte, short and int subclasses only fix T.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    [Obsolete("Use CheckedIdListViewModelByte instead")]
    public class IdListViewModelByte : IdListViewModel<byte>
    {
        public IdListViewModelByte(IList<byte> idList, IList<IdLibelle<byte>> idLibelleList, string undefinedLibelle) 
            : base(idList, idLibelleList, undefinedLibelle) { }
    }

    [Obsolete("Use CheckedIdListViewModelShort instead")]
    public class IdListViewModelShort : IdListViewModel<short>
    {
        public IdListViewModelShort(IList<short> idList, IList<IdLibelle<short>> idLibelleList, string undefinedLibelle) 
            : base(idList, idLibelleList, undefinedLibelle) { }
    }

    [Obsolete("Use CheckedIdListViewModelInt instead")]
    public class IdListViewModelInt : IdListViewModel<int>
    {
        public IdListViewModelInt(IList<int> idList, IList<IdLibelle<int>> idLibelleList, string undefinedLibelle) 
            : base(idList, idLibelleList, undefinedLibelle) { }
    }

    [Obsolete("Use CheckedIdListViewModel instead")]
    public class IdListViewModel<T> : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region Constructor

        public IdListViewModel(IList<T> idList, IList<IdLibelle<T>> idLibelleList, string undefinedLibelle)
        {
            IdList = idList;
            // The choice list is built once here; rows read it from the parent through
            // IdLibelleList rather than holding their own.
            IdLibelleList = Undefined.GetListWithUndefinedLibelle(idLibelleList, undefinedLibelle);
            IdViewModelList = new ObservableCollection<IdViewModel>();
            // Subscribed before any row exists, so every later Add, Remove and the Clear in
            // BeginEdit reach UpdateIdList.
            IdViewModelList.CollectionChanged += IdViewModelList_CollectionChanged;
            AddCommand = new DelegateCommand(Add); 
            DeleteCommand = new DelegateCommand<IdViewModel>(Delete);
            m_Header = "";

            // Starts empty and only BeginEdit fills it, so a CancelEdit before any BeginEdit hands
            // an empty list to AssignTo.
            m_Backup = new List<T>();
        }

        #endregion


        #region Properties

        public ICommand AddCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }

        public IList<IdLibelle<T>> IdLibelleList { get; private set; }
        public ObservableCollection<IdViewModel> IdViewModelList { get; private set; }
        public IList<T> IdList { get; private set; }

        private string m_Header;
        public string Header
        {
            get { return m_Header; }
            set
            {
                if (value != m_Header)
                {
                    m_Header = value;
                    OnPropertyChanged("Header");
                }
            }
        }


        #endregion


        #region Adding & Deleting item methods

        private void IdViewModelList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateIdList();
        }

        private void Add()
        {
            // New rows start at 0 converted to T, a value that the row's Error rejects. For
            // example, with T = short the row holds (short)0, Error converts it to (long)0 and
            // returns the message, so the user must pick another id.
            Add((T)Convert.ChangeType(0, typeof(T)));
        }

        private void Add(T id)
        {
            var ivm = new IdViewModel(this, id);
            // Rows are watched so that an Id change reaches UpdateIdList; Delete detaches this
            // handler before removing the row.
            ivm.PropertyChanged += IdViewModel_PropertyChanged;
            IdViewModelList.Add(ivm);
        }

        private void Delete(IdViewModel ivm)
        {
            ivm.PropertyChanged -= IdViewModel_PropertyChanged;
            
            IdViewModelList.Remove(ivm);
        }

        #endregion


        #region Update with modifications and publish 

        private void IdViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateIdList();
            // Raised in addition to "IdList" so that bindings to the row collection, including its
            // validation, are evaluated again when a row's Id changes.
            OnPropertyChanged("IdViewModelList");
        }

        private void UpdateIdList()
        {
            // Skipped while BeginEdit rebuilds the rows from IdList; otherwise its Clear and each
            // Add would push partial row lists back into IdList while that list is being read. Row
            // ids go to AssignTo in row order, with IdList as the second argument.
            if (!m_SuspendUpdates)
            {
                CollectionUtils.AssignTo(IdViewModelList.Select(ivm => ivm.Id), IdList);
                OnPropertyChanged("IdList");
            }
        }

        #endregion


        #region IDataErrorInfo

        public string Error
        {
            get { return this["IdViewModelList"]; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "IdViewModelList")
                {
                    // Returns the first non-empty row message in row order. An empty string means
                    // every row is valid, and any other column name also gets an empty string.
                    foreach (var ivm in IdViewModelList)
                    {
                        var message = ivm.Error;
                        
                        if (!string.IsNullOrEmpty(message))
                            return message;    
                    }
                }
                return "";
            }
        }

        #endregion


        #region IEditableObject

        private bool m_SuspendUpdates;
        private IList<T> m_Backup; // Sert à remettre l'ancienne valeur pendant le suspend update

        public void BeginEdit()
        {
            // The backup is taken before the rebuild, so CancelEdit can restore the ids as they
            // stood when editing began.
            CollectionUtils.AssignTo(IdList, m_Backup);

            m_SuspendUpdates = true;

            IdViewModelList.Clear();

            foreach (T item in IdList)
                Add(item);

            m_SuspendUpdates = false;
        }

        public void CancelEdit()
        {
            CollectionUtils.AssignTo(m_Backup, IdList);
        }

        public void EndEdit()
        {
        }

        #endregion

        #region IdViewModel
        public class IdViewModel : ViewModelBase, IDataErrorInfo
        {
            #region Construction
            internal IdViewModel(IdListViewModel<T> parent, T id)
            {
                m_Parent = parent;
                m_Id = id;
            }
            #endregion

            #region Properties
            public ICommand DeleteCommand { get { return m_Parent.DeleteCommand; } }
            public T Id
            {
                get { return m_Id; }
                set
                {
                    // The equality check stops a repeated assignment of the same id from raising
                    // PropertyChanged, and so from triggering a write-back in the parent.
                    if (!value.Equals(m_Id))
                    {
                        m_Id = value;
                        OnPropertyChanged("Id");
                    }
                }
            }
            public IList<IdLibelle<T>> IdLibelleList { get { return m_Parent.IdLibelleList; } }
            #endregion

            #region Error Handling
            public string Error
            {
                get
                {
                    // An id is invalid when Undefined.IsUndefined accepts it or when it converts
                    // to the long value 0, as a freshly added row does; null means the id is
                    // valid.
                    if (Undefined.IsUndefined(Id) || (long)Convert.ChangeType(Id, typeof(long)) == 0)
                        return "Veuillez choisir une autre valeur";

                    return null;
                }
            }

            public string this[string columnName]
            {
                get
                {
                    // Every column name gets the same row-level message.
                    return Error;
                }
            }
            #endregion

            #region Variables
            private IdListViewModel<T> m_Parent;
            private T m_Id;
            #endregion
        }
        #endregion
    }
}
