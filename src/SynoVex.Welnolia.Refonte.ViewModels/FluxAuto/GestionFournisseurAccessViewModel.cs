/*
 * Supplier settings editor for automatic feeds. It loads every supplier row in the background,
 * keeps the loaded rows as a reference list, and shows an editable list holding ShallowCopy
 * results of those rows. Every row added or replaced in the editable list is recoloured: boolean
 * flags turn green or red, and the supplier and export name turn green when they differ from the
 * reference row. Replaced rows are also added to or removed from a modified set by comparing them
 * with the reference row at the same index. Save sends only that set to the service and then
 * reloads. Cancel and Refresh reload without saving, and both Save and Cancel are enabled only
 * while the set is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.UIControls.ResultList;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.FluxAuto;
using SynoVex.Utility.ViewModels.Commands;


namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class GestionFournisseurAccessViewModel : AccessPanelViewModel
    {
        /// <summary>
        /// Editable rows bound to the view; each is a ShallowCopy of the reference row at the same
        /// index.
        /// </summary>
        ObservableCollectionAndProperties<FluxAutoGestionFournisseurData> m_List;
        /// <summary>
        /// Rows as loaded from the service; they are the reference used for change detection and
        /// colouring.
        /// </summary>
        ObservableCollectionAndProperties<FluxAutoGestionFournisseurData> m_ListInitial;
        /// <summary>
        /// Backing store for List_Modified. Assigning it directly raises no change notification.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FluxAutoGestionFournisseurData> m_List_Modified { get; set; }
        readonly BackgroundProcessViewModel m_BackgroundProcess;
        ICommand m_EnregistrerCommand;
        ICommand m_AnnulerCommand;
        ICommand m_RefreshCommand;

        /// <summary>
        /// Every call replaces all three collections with empty ones, hooks the handler to the new
        /// List, and starts a background load. Save, Cancel and Refresh all reload through this
        /// method, which drops any unsaved edits.
        /// </summary>
        private void Init()
        {
            List = new ObservableCollectionAndProperties<FluxAutoGestionFournisseurData>();
            m_ListInitial = new ObservableCollectionAndProperties<FluxAutoGestionFournisseurData>();
            m_List_Modified = new System.Collections.ObjectModel.Collection<FluxAutoGestionFournisseurData>();

            this.List.CollectionChanged += FluxAutoGestionFournisseurList_CollectionOrPropertyChanged;

            // Load runs in the background and returns the service rows, which are then passed to
            // InitializeList.
            m_BackgroundProcess.Run(Load, InitializeList);

            Title = "FluxAuto - Gestion Fournisseur";
        }

        public GestionFournisseurAccessViewModel()
        {
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Init();


        }

        public ObservableCollectionAndProperties<FluxAutoGestionFournisseurData> List
        {
            get { return m_List; }
            set
            {
                if (m_List != value)
                {
                    m_List = value;
                    OnPropertyChanged("List");
                }
            }
        }

        public System.Collections.ObjectModel.Collection<FluxAutoGestionFournisseurData> List_Modified
        {
            get { return m_List_Modified; }
            set
            {
                if (m_List_Modified != value)
                {
                    m_List_Modified = value;
                    OnPropertyChanged("List_Modified");
                }
            }
        }

        /// <summary>
        /// Only Add and Replace are handled; removals, moves and resets leave the modified set and
        /// the colours unchanged.
        /// </summary>
        private void FluxAutoGestionFournisseurList_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    {
                        CheckValues(e.NewStartingIndex);

                        return;
                    }

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    {
                        // The row is compared with m_ListInitial at the same index using !=. If
                        // they differ, the row is added to the modified set once; if they are
                        // equal, it is removed from the set, which undoes a change that was
                        // reverted.
                        if (m_List[e.NewStartingIndex] != m_ListInitial[e.NewStartingIndex])
                        {
                            if (!m_List_Modified.Contains(m_List[e.NewStartingIndex]))
                            {
                                m_List_Modified.Add(m_List[e.NewStartingIndex]);
                            }
                        }
                        else
                        {
                            if (m_List_Modified.Contains(m_List[e.NewStartingIndex]))
                            {
                                m_List_Modified.Remove(m_List[e.NewStartingIndex]);

                            }
                        }
                        CheckValues(e.NewStartingIndex);
                        return;
                    }
            }
        }

        /// <summary>
        /// Sets colour names on the row at ListIndex. Each boolean flag (Actif, MajDilicom,
        /// EligibleAPLH, EligibleLDSLH, Export) gets a Green background when true and Red when
        /// false, always with White text. For example, Actif=false gives Red on White.
        /// </summary>
        private void CheckValues(int ListIndex)
        {
            if (m_List != null && m_List.ElementAt(ListIndex) != null)
            {
                if (m_List[ListIndex].Actif)
                {
                    m_List[ListIndex].ActifBackgroundColor = "Green";
                    m_List[ListIndex].ActifColor = "White";
                }
                else
                {
                    m_List[ListIndex].ActifBackgroundColor = "Red";
                    m_List[ListIndex].ActifColor = "White";
                }
                if (m_List[ListIndex].MajDilicom)
                {
                    m_List[ListIndex].MajDilicomBackgroundColor = "Green";
                    m_List[ListIndex].MajDilicomColor = "White";
                }
                else
                {
                    m_List[ListIndex].MajDilicomBackgroundColor = "Red";
                    m_List[ListIndex].MajDilicomColor = "White";
                }
                if (m_List[ListIndex].EligibleAPLH)
                {
                    m_List[ListIndex].EligibleAPLHBackgroundColor = "Green";
                    m_List[ListIndex].EligibleAPLHColor = "White";
                }
                else
                {
                    m_List[ListIndex].EligibleAPLHBackgroundColor = "Red";
                    m_List[ListIndex].EligibleAPLHColor = "White";
                }
                if (m_List[ListIndex].EligibleLDSLH)
                {
                    m_List[ListIndex].EligibleLDSLHBackgroundColor = "Green";
                    m_List[ListIndex].EligibleLDSLHColor = "White";
                }
                else
                {
                    m_List[ListIndex].EligibleLDSLHBackgroundColor = "Red";
                    m_List[ListIndex].EligibleLDSLHColor = "White";
                }
                if (m_List[ListIndex].Export)
                {
                    m_List[ListIndex].ExportBackgroundColor = "Green";
                    m_List[ListIndex].ExportColor = "White";
                }
                else
                {
                    m_List[ListIndex].ExportBackgroundColor = "Red";
                    m_List[ListIndex].ExportColor = "White";
                }

                // Text fields are compared with the reference row at the same index. A value that
                // differs gets a Green background with White text; an equal value gets White with
                // Black text.
                if (m_ListInitial != null && m_ListInitial.ElementAt(ListIndex) != null)
                {

                    if (m_List[ListIndex].ExportName != m_ListInitial[ListIndex].ExportName)
                    {
                        m_List[ListIndex].ExportNameBackgroundColor = "Green";
                        m_List[ListIndex].ExportNameColor = "White";
                    }
                    else
                    {
                        m_List[ListIndex].ExportNameBackgroundColor = "White";
                        m_List[ListIndex].ExportNameColor = "Black";
                    }
                    if (m_List[ListIndex].Fournisseur != m_ListInitial[ListIndex].Fournisseur)
                    {
                        m_List[ListIndex].FournisseurBackgroundColor = "Green";
                        m_List[ListIndex].FournisseurColor = "White";
                    }
                    else
                    {
                        m_List[ListIndex].FournisseurBackgroundColor = "White";
                        m_List[ListIndex].FournisseurColor = "Black";
                    }
                }
                else
                {
                    // Without a reference row, only the ExportName background is reset.
                    m_List[ListIndex].ExportNameBackgroundColor = "White";
                }

            };
            // Raised after the colours are set, even when m_List is null.
            OnPropertyChanged("List");
        }

        private void Enregistrer()
        {
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                // Only the rows in the modified set are sent; unchanged rows are not transmitted.
                service.Proxy.UpdateFluxAutoGestionFournisseurInfos(this.m_List_Modified);

                // Reloading from the server replaces the modified set with an empty one, which
                // disables Save and Cancel again.
                Init();

                UIVisualizerService.ShowInformation(Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Mise à jour effectuée !", null);
            }
        }

        private void Annuler()
        {
            Init();
        }
        private ICollection<FluxAutoGestionFournisseurData> Load()
        {
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                return service.Proxy.GetFluxAutoGestionFournisseurInfos();

            }
        }

        /// <summary>
        /// m_ListInitial is filled completely before any row is added to m_List. Each add on m_List
        /// triggers CheckValues, which needs the reference row at the same index to already exist.
        /// The modified set is emptied afterwards, so the initial load counts as no change.
        /// </summary>
        private void InitializeList(ICollection<FluxAutoGestionFournisseurData> list)
        {
            foreach (var data in list)
            {
                this.m_ListInitial.Add(data);
            }
            m_ListInitial.ToList().ForEach(x => this.m_List.Add(x.ShallowCopy()));
            this.m_List_Modified.Clear();
        }
        public ICommand RefreshCommand
        {
            get
            {
                if (m_RefreshCommand == null)
                {
                    // Refresh has no enable condition and reloads even when there are unsaved
                    // changes.
                    m_RefreshCommand = new DelegateCommand(Init);
                }
                return m_RefreshCommand;
            }
        }
        public ICommand AnnulerCommand
        {
            get
            {
                if (m_AnnulerCommand == null)
                {
                    m_AnnulerCommand = new DelegateCommand(Annuler, CanAnnulerCommand);
                }
                return m_AnnulerCommand;
            }
        }
        private bool CanAnnulerCommand()
        {
            // Cancel is available only when at least one row has been recorded as modified.
            if (this.List_Modified.Count() > 0)
            {
                return true;
            }

            return false;
        }
        public ICommand EnregistrerCommand
        {
            get
            {
                if (m_EnregistrerCommand == null)
                {
                    m_EnregistrerCommand = new DelegateCommand(Enregistrer, CanEnregistrerCommand);
                }
                return m_EnregistrerCommand;
            }
        }
        private bool CanEnregistrerCommand()
        {
            // Same rule as Cancel: Save is enabled only while the modified set holds one or more
            // rows.
            if (this.List_Modified.Count() > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The runner that Init uses to load supplier rows off the calling thread.
        /// </summary>
        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
    }
}
