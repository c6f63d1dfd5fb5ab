/*
 * Lets the user attach a lot EAN line to one of three choices: one of the EAN's recordings
 * (enregistrements), one of its brands (marques), or neither ("libre"). A single mode byte drives
 * three radio-style boolean properties, and two index properties hold the selected row in each
 * list, with -1 meaning none. Setting an index to a valid row also switches the mode and clears
 * the other index, so after a selection at most one index is non-negative. Row view models call
 * back into the parent to select a row and then close the hosting dialog, and EndEdit and Error
 * normalise and validate the result.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class EnregistrementMarqueSelectorViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        public LotEANData m_Data;
        byte m_NoChecked;//0:enhistrement, 1:marque, 2: libre

        public ObservableCollection<MarqueViewModel> MarquesList { get; private set; }
        public ObservableCollection<EnregistrementViewModel> EnregistrementsList { get; private set; }

        public string Ean { get { return m_Data.Ean; } }

        public EditDialogViewModel ParentDialog { get; set; }

        /// <summary>
        /// Closing only happens when the selector is hosted in a dialog; without ParentDialog a
        /// selection just updates the indexes.
        /// </summary>
        private void AutoClose()
        {
            if (ParentDialog != null)
                ParentDialog.CloseDialogCommand.Execute(null);//on ferme la boite de dialogue apres avoir selectionne l'enregistrement ou la marque. Fonctionnement inspire de celui du QueryDocument.
        }

        /// <summary>
        /// Radio-style setter: only a true value that changes the mode does anything, and false is
        /// ignored, so an option is unchecked by checking another one. All three Is*Checked
        /// notifications are raised so bound radio buttons refresh together.
        /// </summary>
        public bool IsEnregistrementChecked
        {
            get { return m_NoChecked == 0; }
            set
            {
                if (value == true && m_NoChecked != 0)
                {
                    m_NoChecked = 0;
                    OnPropertyChanged("IsEnregistrementChecked");
                    OnPropertyChanged("IsMarqueChecked");
                    OnPropertyChanged("IsAutreChecked");
                    // Entering recording mode with no row selected picks the first row; the
                    // IndexEnregistrement setter then also clears IndexMarque.
                    if(IndexEnregistrement == -1)
                        IndexEnregistrement = 0;
                }
            }
        }

        public bool IsMarqueChecked
        {
            get { return m_NoChecked == 1; }
            set
            {
                if (value == true && m_NoChecked != 1)
                {
                    m_NoChecked = 1;
                    OnPropertyChanged("IsMarqueChecked");
                    OnPropertyChanged("IsEnregistrementChecked");
                    OnPropertyChanged("IsAutreChecked");
                    // Same default to the first brand row, which clears IndexEnregistrement
                    // through the IndexMarque setter.
                    if (IndexMarque == -1)
                        IndexMarque = 0;
                }
            }
        }

        public bool IsAutreChecked
        {
            get { return m_NoChecked == 2; }
            set
            {
                if (value == true && m_NoChecked != 2)
                {
                    m_NoChecked = 2;
                    OnPropertyChanged("IsAutreChecked");
                    OnPropertyChanged("IsEnregistrementChecked");
                    OnPropertyChanged("IsMarqueChecked");
                    // Free mode keeps no selection in either list.
                    IndexMarque = -1;
                    IndexEnregistrement = -1;
                }
            }
        }

        /// <summary>
        /// The enabled flags are set once in the constructor from whether the EAN has any
        /// recordings or brands.
        /// </summary>
        private bool m_IsEnregistrementEnabled;
        public bool IsEnregistrementEnabled
        {
            get { return m_IsEnregistrementEnabled; }
            set
            {
                if (value != m_IsEnregistrementEnabled)
                {
                    m_IsEnregistrementEnabled = value;
                    OnPropertyChanged("IsEnregistrementEnabled");
                }
            }
        }

        private bool m_IsMarqueEnabled;
        public bool IsMarqueEnabled
        {
            get { return m_IsMarqueEnabled; }
            set
            {
                if (value != m_IsMarqueEnabled)
                {
                    m_IsMarqueEnabled = value;
                    OnPropertyChanged("IsMarqueEnabled");
                }
            }
        }

        /// <summary>
        /// The field is assigned before the cascade, so the nested IsEnregistrementChecked setter
        /// sees the new index and does not reset it to 0, which keeps the mutual setter calls
        /// finite. Example: setting 2 while in brand mode stores 2, switches the mode to 0, then
        /// sets IndexMarque to -1.
        /// </summary>
        private int m_IndexEnregistrement;
        public int IndexEnregistrement
        {
            get { return m_IndexEnregistrement; }
            set
            {
                if (value != m_IndexEnregistrement)
                {
                    m_IndexEnregistrement = value;
                    OnPropertyChanged("IndexEnregistrement");
                    if (value >= 0)
                    {
                        IsEnregistrementChecked = true;
                        IndexMarque = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of IndexEnregistrement: an index of 0 or more switches to brand mode and clears
        /// the recording index, while -1 only stores and notifies.
        /// </summary>
        private int m_IndexMarque;
        public int IndexMarque
        {
            get { return m_IndexMarque; }
            set
            {
                if (value != m_IndexMarque)
                {
                    m_IndexMarque = value;
                    OnPropertyChanged("IndexMarque");
                    if (value >= 0)
                    {
                        IsMarqueChecked = true;
                        IndexEnregistrement = -1;
                    }
                }
            }
        }

        /// <summary>
        /// data supplies the recordings and brands offered for the EAN; li is the description line
        /// being edited, whose IdEnregistrement, IdMarque and IdIsu preselect a row and a mode.
        /// </summary>
        public EnregistrementMarqueSelectorViewModel(LotEANData data, DataContracts.Domain.Lot.DescriptionListData li)
        {
            m_Data = data;
            EnregistrementsList = new ObservableCollection<EnregistrementViewModel>();
            MarquesList = new ObservableCollection<MarqueViewModel>();
            // m_NoChecked starts at 0, so this switches to free mode and, through the setter,
            // moves both indexes from their default 0 to -1.
            IsAutreChecked = true;
            IsEnregistrementEnabled = data.EnregistrementsList.Count != 0;
            IsMarqueEnabled = data.MarquesList.Count != 0;
            m_IndexEnregistrement = -1;
            m_IndexMarque = -1;
            if(data.EnregistrementsList.Count > 0)
            {
                IList<EnregistrementListData> listEnregistrements;
                // Recording details are fetched from the enregistrement service by id, and rows
                // are indexed by their position in this returned list, not in
                // data.EnregistrementsList.
                using(var service = ServiceFactory.CreateService<IEnregistrementService>())
                    listEnregistrements = service.Proxy.GetEnregistrementListData(data.EnregistrementsList.Select(e => e.IdEnregistrement).ToList());

                for (int i = 0; i < listEnregistrements.Count; i++)
                {
                    EnregistrementListData e = listEnregistrements[i];
                    // A match selects that row and switches to recording mode.
                    if (e.EntiteReference.Id == li.IdEnregistrement)
                    {
                        IndexEnregistrement = i;
                    }
                    EnregistrementsList.Add(new EnregistrementViewModel(e, i, this));
                }
            }
            for (int i = 0; i < data.MarquesList.Count; i++)
            {
                IdLibelle<int> m = data.MarquesList[i].Libelle;
                if (m.Id == li.IdMarque)
                {
                    // Brands are processed after recordings, so if the line matches both, the
                    // brand selection wins and clears the recording index.
                    IndexMarque = i;
                }
                MarquesList.Add(new MarqueViewModel(m, i, this));
            }
            // A line without IdIsu defaults to recordings if any exist, else to brands, else to
            // free. Because IsEnregistrementChecked picks row 0 when no recording row is selected,
            // this also overrides a brand preselected just above.
            if(li.IdIsu == null)
            {
                if (data.EnregistrementsList.Count != 0)
                {
                    IsEnregistrementChecked = true;
                }
                else if (data.MarquesList.Count != 0)
                {
                    IsMarqueChecked = true;
                }
                else
                {
                    IsAutreChecked = true;
                }
            }
        }

        public void BeginEdit() { }
        public void CancelEdit() { }
        /// <summary>
        /// Commit step: clears whichever index does not belong to the current mode, so only the
        /// chosen list keeps a selection. BeginEdit and CancelEdit keep no snapshot, so cancelling
        /// restores nothing.
        /// </summary>
        public void EndEdit()
        {
            if(IsEnregistrementChecked)
            {
                IndexMarque = -1;
            }
            else if(IsMarqueChecked)
            {
                IndexEnregistrement = -1;
            }
            else
            {
                IndexEnregistrement = -1;
                IndexMarque = -1;
            }
        }

        /// <summary>
        /// Object-level validation: a message is returned only when recording or brand mode is
        /// active with no row selected, so free mode always passes.
        /// </summary>
        public string Error
        {
            get
            {
                if (IsEnregistrementChecked
                    && IndexEnregistrement < 0)
                    return "Enregistrement non sélectionné";
                else if (IsMarqueChecked
                    && IndexMarque < 0)
                    return "Marque non sélectionnés";
                return null;
            }
        }

        /// <summary>
        /// No per-property errors; all validation goes through Error.
        /// </summary>
        public string this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// Row wrapper for one brand; m_Index is its position in both MarquesList and
        /// data.MarquesList.
        /// </summary>
        public class MarqueViewModel
        {
            int m_Index;
            EnregistrementMarqueSelectorViewModel m_ParentVM;

            public IdLibelle<int> Data { get; set; }

            public ICommand SelectCommand { get; private set; }

            public MarqueViewModel(IdLibelle<int> data, int index, EnregistrementMarqueSelectorViewModel parentVM)
            {
                Data = data;
                SelectCommand = new DelegateCommand(Select);
                m_Index = index;
                m_ParentVM = parentVM;
            }

            /// <summary>
            /// Selecting a row makes it the brand choice, which switches the parent to brand mode,
            /// then closes the dialog. The explicit reset keeps the recording index at -1 even when
            /// IndexMarque already held this row and its setter did nothing.
            /// </summary>
            private void Select()
            {
                m_ParentVM.IndexMarque = m_Index;
                m_ParentVM.IndexEnregistrement = -1;
                m_ParentVM.AutoClose();
            }
        }

        /// <summary>
        /// Row wrapper for one recording, indexed by its position in the list returned by the
        /// enregistrement service; each row builds its own FormatFichierViewModel from the
        /// file-format id.
        /// </summary>
        public class EnregistrementViewModel
        {
            int m_Index;
            EnregistrementMarqueSelectorViewModel m_ParentVM;
            FormatFichierViewModel m_FormatFichierVM;

            public EnregistrementListData Data { get; set; }

            public ICommand SelectCommand { get; private set; }

            public EnregistrementViewModel(EnregistrementListData data, int index, EnregistrementMarqueSelectorViewModel parentVM)
            {
                Data = data;
                SelectCommand = new DelegateCommand(Select);
                m_Index = index;
                m_ParentVM = parentVM;
                m_FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
            }

            public FormatFichierViewModel FormatFichierVM { get { return m_FormatFichierVM; } }

            /// <summary>
            /// Same select-and-close flow as for brands, with the two indexes swapped.
            /// </summary>
            private void Select()
            {
                m_ParentVM.IndexEnregistrement = m_Index;
                m_ParentVM.IndexMarque = -1;
                m_ParentVM.AutoClose();
            }
        }
    }
}
