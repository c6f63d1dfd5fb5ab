/*
 * Builds a search screen where the user assembles a result list by typing codes one at a time or
 * loading them from a file. Each code is sent to the enregistrement service with a rank, and the
 * returned rows are appended to a list that shares its query with a ventilator tree. The
 * constructor wires the list, ventilator and search-completed events. It puts the list on tab 0
 * and a fiche detail view over the same list on tab 1, then calls InternalSearch to reset the
 * query and sort by Rang. Both entry paths take ranks from the shared m_Index counter, so ranks
 * keep growing across them.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class RechercheDouchageAccesViewModel : AccessViewModel<RechercheDouchageQueryViewModel, RechercheDouchageQuery>
    {
        private readonly RechercheDouchageListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        private bool m_IsEanBoxFocused;

        public ICommand EANEnterCommand { get; private set; }
        public ICommand LoadEansFileCommand { get; private set; }
        public ICommand DeleteEansCommand { get; private set; }

        public RechercheDouchageAccesViewModel()
            : base(0, new RechercheDouchageQueryViewModel(new RechercheDouchageQuery()))
        {
            Title = "Recherche par douchage";

            // The list and its ventilator are built on Query.Model, so both work from the same
            // query object.
            m_ListWithVentilateur = new RechercheDouchageListWithVentilator(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            // The fiche view wraps the same list instance, so its selected index points into the
            // search results.
            m_FicheList = new RechercheDouchageFicheListViewModel(m_ListWithVentilateur.List);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            EANEnterCommand = new DelegateCommand(AddEAN);
            LoadEansFileCommand = new DelegateCommand(LoadEansFile);
            DeleteEansCommand = new DelegateCommand(DeleteEans, CanDeleteEans);

            // Tab changes are watched so the query panel collapses when the user leaves the result
            // list tab.
            Tabs.PropertyChanged += This_PropertyChanged;

            // When the query asks for a search, the request is routed back to this view model's
            // Search.
            Query.RequestSearch = Search;

            m_BackgroundProcess = new BackgroundProcessViewModel();

            // Resets the query, ventilator and sort before any code is entered; it does not call
            // the service.
            InternalSearch();

            IsEanBoxFocused = true;

        }

        /// <summary>
        /// Does no lookup of its own: it drops the selected fiche, clears the ventilator path,
        /// reinitialises the query, and forces a Rang ascending sort so rows show in entry order.
        /// </summary>
        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            Query.Reinit();

            var sd = m_ListWithVentilateur.List.List.SortDescriptions;
            sd.Clear();
            sd.Add(new SortDescription("Rang", ListSortDirection.Ascending));
            // The sort is set both on the collection view's SortDescriptions and on the list's own
            // Sort parameter, so the two stay in agreement.
            m_ListWithVentilateur.List.Sort = new[] { new SortParam<RechercheDouchageOrderBy>() { Sort = RechercheDouchageOrderBy.Rang, Descending = false } };
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        /// <summary>
        /// Rows are deleted and tab 0 is selected before base.Reinit. InternalSearch then restores
        /// the cleared ventilator and the Rang sort. m_Index is not reset here.
        /// </summary>
        protected override void Reinit()
        {
            m_ListWithVentilateur.List.DeleteAllItems();
            Tabs.SelectedTab = 0;
            base.Reinit();
            InternalSearch();
        }

        /// <summary>
        /// After a search completes, focus goes back to the code entry box through both the bound
        /// flag and IBoundFocus.
        /// </summary>
        public void List_SearchCompleted()
        {
            IsEanBoxFocused = true;
            Resolve<IBoundFocus>().SetFocus();
        }

        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTab")
            {
                // Any tab other than 0 collapses the query panel; returning to tab 0 does not
                // expand it again.
                if (Tabs.SelectedTab != 0)
                {
                    IsQueryExpanded = false;
                }
            }
        }

        #region IsEanBoxFocused
        public bool IsEanBoxFocused
        {
            get { return m_IsEanBoxFocused; }
            set
            {
                m_IsEanBoxFocused = value;
                OnPropertyChanged("IsEanBoxFocused");
            }
        }
        #endregion

        #region BackgroundProcess
        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
        #endregion

        /// <summary>
        /// Rank counter starting at 1 and incremented once per code sent by AddEAN and
        /// LoadEansFile. Nothing here resets it, so ranks keep increasing for the life of this view
        /// model.
        /// </summary>
        private int m_Index = 1;

        /// <summary>
        /// A null entry counts as empty; the text is trimmed and dashes removed, so " 12-34-5 " is
        /// sent as "12345" with the current rank. If nothing is left, no service call is made.
        /// </summary>
        private void AddEAN()
        {
            var eanWithoutDashes = (EANRecherche ?? string.Empty).Trim().Replace("-", "");
            if (eanWithoutDashes.Length > 0)
            {
                // A fresh service holder is created and disposed for this single lookup.
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                {
                    var data = serviceHolder.Proxy.RechercheDouchageEAN(
                            (new[] { new RechercheDouchageReference(eanWithoutDashes, m_Index++) })
                        );
                    m_ListWithVentilateur.List.AddItems(data);
                }
            }
            // The box is cleared whether or not a lookup was made, ready for the next code.
            EANRecherche = string.Empty;
        }

        #region EANRecherche
        private string m_EANRecherche;

        public string EANRecherche
        {
            get { return m_EANRecherche; }
            set
            {
                // The change notification is raised only when the value actually differs.
                if (m_EANRecherche != value)
                {
                    m_EANRecherche = value;
                    OnPropertyChanged("EANRecherche");
                }
            }
        }
        #endregion

        #region file EAN
        /// <summary>
        /// A null file name means the user cancelled the dialog, and nothing happens.
        /// </summary>
        private void LoadEansFile()
        {
            var fileName = DialogService.ChooseFile("Choisissez un fichier contenant des numéros EAN");
            if (fileName == null)
                return;

            // Distinct compares the raw strings before dashes are removed, so "12-3" and "123" are
            // both sent.
            var eans = FileUploadQueryViewModel.ExtractIsbnsEansFromFile(fileName).Distinct();

            // The first delegate runs in the background and collects all chunk results. The second
            // adds them to the list in one call.
            m_BackgroundProcess.Run(() =>
            {
                var resultList = new List<RechercheDouchageListData>();
                foreach (var eanChunk in eans.AsChunks(500))
                {
                    // Each chunk gets its own service holder, disposed before the next chunk
                    // starts.
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        var references = eanChunk.Select(ean => new RechercheDouchageReference(ean.Replace("-", ""), m_Index++))
                                                 .ToList();
                        resultList.AddRange(serviceHolder.Proxy.RechercheDouchageEAN(references));
                    }

                }
                return resultList;
            },
                (resultList) =>
                {
                    m_ListWithVentilateur.List.AddItems(resultList);
                });
        }
        #endregion

        #region delete EANs
        /// <summary>
        /// Deletion is enabled only while at least one line is checked.
        /// </summary>
        private bool CanDeleteEans()
        {
            return m_ListWithVentilateur.List.CheckedIds.GetCount(true) > 0;
        }

        /// <summary>
        /// Removes the checked lines from the list by their Content, without calling the service.
        /// </summary>
        private void DeleteEans()
        {
            var eanList = m_ListWithVentilateur.List.EnumerateCheckedLines().Select(l => l.Content).ToList();
            m_ListWithVentilateur.List.DeleteItems(eanList);
        }
        #endregion

        /// <summary>
        /// Detail view over the result list. It reads a 1-based selection index and shows the
        /// headered synthese of the row's enregistrement.
        /// </summary>
        private class RechercheDouchageFicheListViewModel : FicheListViewModel
        {
            public RechercheDouchageFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public bool DesactivateAutoFocusInProgressWindow
            {
                get
                {
                    return true;
                }
            }

            public override string PagerPrefix
            {
                get { return "Douchages"; }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // Index 1 maps to row 0; the result list is cast to RechercheDouchageListViewModel
                // to index it.
                var douchageRechercheLine = ((RechercheDouchageListViewModel)m_ResultList)[selectedFicheIndex - 1];
                // Returns null when the row or its enregistrement reference is missing.
                if (douchageRechercheLine != null && douchageRechercheLine.EnregistrementEntiteReference != null)
                {
                    return douchageRechercheLine.EnregistrementEntiteReference.GetHeaderedSynthese();
                }
                else
                {
                    return null;
                }
            }

            public bool CreateMode { get; set; }
        }

    }
}
