/*
 * Edit-panel view model for the commercialisation links of one entity. Reload fetches the entity's
 * own links from ISocieteDomainService and its inherited and consolidated links from
 * ISocieteService, and the entity type decides which of these lists exist. Rows in all three lists
 * carry edit commands that lead to EditC15nLienHeritage. That method opens a dialog and puts the
 * result in m_C15nLienHeritageToSave, then calls Save and clears the field. SaveImplementation
 * sends that pending inheritance change when the field is set, and otherwise sends the edited
 * own-link list. The commands are disabled while the panel holds unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Commercialisation;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Utility;
using System.Configuration;
using WelnoliaUtility;




namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    public class C15nParViewModel : FichePartEditViewModelBase
    {

        #region Fields
        /// <summary>
        /// Backing field for HasLienHeriteList, set by each reload from the entity type.
        /// </summary>
        private bool m_HasLienHeriteList;
        private bool m_HasLienConsolideList;
        /// <summary>
        /// Set per entity type during reload and read by both CanExecute methods, so series and
        /// records never enable the inheritance commands.
        /// </summary>
        private bool m_CanEditLienHeritage;
        private readonly EntiteReferenceLibelle m_Commercialisable;
        private readonly ICommand m_EditLienHeritageCommand;
        private readonly ICommand m_EditLienHeritageHeriteConsolideCommand;
        /// <summary>
        /// Server object from the last reload; Save replaces only its LienWithC15nList and sends
        /// the whole object back.
        /// </summary>
        private C14eLienPropreList m_C14eLienPropreList;
        private List<LienWithC15nViewModel> m_LienWithC15nViewModelList;
        /// <summary>
        /// Non-null only during EditC15nLienHeritage, and its value picks which branch
        /// SaveImplementation takes.
        /// </summary>
        private C15nLienHeritage m_C15nLienHeritageToSave;

        #endregion

        #region Property


        /// <summary>
        /// Rebuilt as a new instance on each reload for every type except departement editorial,
        /// and set to null by ClearImplementation.
        /// </summary>
        public LienWithC15nListViewModel LienWithC15nPropreList { get; private set; }

        public bool HasLienHeriteList
        {
            get { return m_HasLienHeriteList; }

            set
            {
                // Skips the notification when the value is unchanged, so a repeated reload does
                // not refresh bindings needlessly.
                if (value == m_HasLienHeriteList)
                    return;

                m_HasLienHeriteList = value;
                OnPropertyChanged("HasLienHeriteList");
            }
        }

        /// <summary>
        /// Each tuple pairs the entity the links come from with one row view model per link;
        /// EditLienHeritageHeriteConsolide searches these groups to find which entity a clicked row
        /// belongs to.
        /// </summary>
        public IList<Tuple<EntiteReferenceLibelle, List<LienCommercialisationParHeriteConsolideViewModel>>> LienHeriteList { get; private set; }

        public bool HasLienConsolideList
        {
            get { return m_HasLienConsolideList; }

            set
            {
                if (value == m_HasLienConsolideList)
                    return;

                m_HasLienConsolideList = value;
                OnPropertyChanged("HasLienConsolideList");
            }
        }

        public IList<Tuple<EntiteReferenceLibelle, List<LienCommercialisationParHeriteConsolideViewModel>>> LienConsolideList { get; private set; }

        #endregion


        /// <summary>
        /// The two commands are built before Reload because reloading hands them to the row view
        /// models it creates, and those rows keep the reference.
        /// </summary>
        public C15nParViewModel(EntiteReferenceLibelle commercialisable)
        {
            m_Commercialisable = commercialisable;
            m_EditLienHeritageCommand = new DelegateCommand<LienWithC15nListViewModel.ItemViewModel>(EditLienHeritage, CanEditLienHeritage);
            m_EditLienHeritageHeriteConsolideCommand = new DelegateCommand<LienCommercialisationParHeriteConsolideViewModel>(EditLienHeritageHeriteConsolide, CanEditLienHeritageHeriteConsolide);
            Reload();
        }

        #region Implementation of IDataErrorInfo
        /// <summary>
        /// The panel reports no validation error at any level, so it never blocks saving on its own
        /// account.
        /// </summary>
        public override string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for every column, so no field is ever flagged as invalid.
        /// </summary>
        public override string this[string columnName]
        {
            get { return null; }
        }
        #endregion

        #region Nested class: LienCommercialisationParHeriteConsolideViewModel

        /// <summary>
        /// Row for an inherited or consolidated link, holding the link data and the shared edit
        /// command so each row can bind its own edit action.
        /// </summary>
        public class LienCommercialisationParHeriteConsolideViewModel : ViewModelBase
        {

            public ICommand EditHeritageCommand { get; private set; }

            public LienCommercialisationPar LienCommercialisationPar { get; private set; }

            public string CompleteCibleAsString
            {
                // Formats the link's target through the CompleteCibleAsString extension on each
                // read; the value is not cached.
                get { return LienCommercialisationPar.CompleteCibleAsString(); }
            }

            internal LienCommercialisationParHeriteConsolideViewModel(ICommand editHeritageCommand, LienCommercialisationPar lienCommercialisationPar)
            {
                EditHeritageCommand = editHeritageCommand;
                LienCommercialisationPar = lienCommercialisationPar;
            }

        }

        #endregion


        #region Implementation of FichePartEditViewModelBase

        /// <summary>
        /// Which branch runs depends only on m_C15nLienHeritageToSave, so an ordinary save sends
        /// own links and a save from EditC15nLienHeritage sends only the inheritance change.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            if (m_C15nLienHeritageToSave != null)
            {
                using (var proxy = ServiceFactory.CreateService<ISocieteDomainService>())
                {
                    // Missing TraceLog or TraceLogPath settings become empty strings, and the
                    // trace brackets just the service call.
                    var trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Societe/Commercialisation/Enregister(C15n)");
                    trace.BeginTrace();
                    proxy.Proxy.UpdateC15nLienHeritage(m_C15nLienHeritageToSave);
                    trace.EndTrace();
                }
            }
            else
            {
                // A departement editorial has no own-link list: ReloadImplementation never loads
                // m_C14eLienPropreList for it, so saving own links here would have nothing to
                // send.
                if (m_Commercialisable.EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdDepartementEditorial)
                    throw new InvalidOperationException();

                // Takes the Model of each row in the list's current order, so additions, removals
                // and reordering made in the view all reach the server.
                var list = LienWithC15nPropreList.List.Select(ivm => ivm.Content.Model);
                // Writes the edited links into the object loaded by the last reload, so its other
                // data goes back as it came.
                m_C14eLienPropreList.LienWithC15nList = list.ToList();
                using (var proxy = ServiceFactory.CreateService<ISocieteDomainService>())
                {
                    var trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Societe/Commercialisation/Enregister(C14e)");
                    trace.BeginTrace();
                    proxy.Proxy.UpdateC14eLienPropreList(m_C14eLienPropreList);
                    trace.EndTrace();
                }
            }
            // Both branches report the same change kind to whoever listens for fiche changes.
            return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.UpdatedCommercialisationPar };
        }

        protected override bool ReloadImplementation()
        {
            // A departement editorial skips loading own links, so LienWithC15nPropreList keeps its previous value
            // (null after a clear) and the Save branch for own links must not run for it.
            if (m_Commercialisable.EntiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdDepartementEditorial)
            {
                using (var proxy = ServiceFactory.CreateService<ISocieteDomainService>())
                {
                    m_C14eLienPropreList = proxy.Proxy.GetC14eLienPropreList(m_Commercialisable.EntiteReference);
                }

                // Each own link gets a LienViewModel for its Lien, and that is paired with the
                // link data in a LienWithC15nViewModel.
                var localListQuery = from lienWithC15n in m_C14eLienPropreList.LienWithC15nList
                                     select new { lienWithC15n, lienViewModel = new LienViewModel(lienWithC15n.Lien) }
                                         into a
                                         select new LienWithC15nViewModel(a.lienWithC15n, a.lienViewModel);

                m_LienWithC15nViewModelList = localListQuery.ToList();

                LienWithC15nPropreList = new LienWithC15nListViewModel(m_Commercialisable, m_LienWithC15nViewModelList, m_EditLienHeritageCommand, false);
                // The handler goes onto the new instance each reload, so changes to its List are
                // forwarded as changes of this property.
                LienWithC15nPropreList.PropertyChanged += LienWithC15nPropreList_PropertyChanged;
            }

            // Each supported entity type decides which related lists are shown and whether
            // inheritance can be edited; acteurs juridiques and departements editoriaux get both lists, marques only
            // inherited links, series and records neither. Any other type makes the reload fail.
            switch (m_Commercialisable.EntiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    HasLienHeriteList = true;
                    HasLienConsolideList = true;
                    m_CanEditLienHeritage = true;
                    break;
                case Constants.Global.TypeEntite.IdMarque:
                    HasLienHeriteList = true;
                    HasLienConsolideList = false;
                    m_CanEditLienHeritage = true;
                    break;
                case Constants.Global.TypeEntite.IdSerie:
                case Constants.Global.TypeEntite.IdEnregistrement:
                    HasLienHeriteList = false;
                    HasLienConsolideList = false;
                    m_CanEditLienHeritage = false;
                    break;
                default:
                    throw new InvalidOperationException("Invalid TypeEntite: " + m_Commercialisable.EntiteReference.IdTypeEntite);
            }

            // One GetCommercialisationParData call serves both the inherited and the consolidated
            // lists, and it is skipped for series and records.
            if (HasLienHeriteList || HasLienConsolideList)
            {
                CommercialisationParData commercialisationParData;

                using (var proxy = ServiceFactory.CreateService<ISocieteService>())
                {
                    commercialisationParData = proxy.Proxy.GetCommercialisationParData(m_Commercialisable.EntiteReference);
                }

                if (HasLienHeriteList)
                {
                    // Item1 is the entity a group of links comes from, and Item2 becomes its rows,
                    // each built with the shared inherited/consolidated edit command.
                    var query = from t in commercialisationParData.LiensHerites
                                let erl = t.Item1
                                let list = t.Item2.Select(clp => new LienCommercialisationParHeriteConsolideViewModel(m_EditLienHeritageHeriteConsolideCommand, clp)).ToList()
                                select System.Tuple.Create(erl, list);

                    LienHeriteList = query.ToList();
                }
                else
                    LienHeriteList = null;

                if (HasLienConsolideList)
                {
                    var query = from t in commercialisationParData.LiensConsolides
                                let erl = t.Item1
                                let list = t.Item2.Select(clp => new LienCommercialisationParHeriteConsolideViewModel(m_EditLienHeritageHeriteConsolideCommand, clp)).ToList()
                                select System.Tuple.Create(erl, list);

                    LienConsolideList = query.ToList();
                }
                else
                    LienConsolideList = null;
            }

            // Raised after every list is assigned, including the ones this type leaves untouched,
            // so the view reads a consistent set.
            OnPropertyChanged("LienWithC15nPropreList");
            OnPropertyChanged("LienHeriteList");
            OnPropertyChanged("LienConsolideList");
            return true;
        }

        /// <summary>
        /// Re-raises a List change of the own-link list as a change of the whole property, so
        /// bindings on LienWithC15nPropreList refresh.
        /// </summary>
        void LienWithC15nPropreList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "List")
            {
                OnPropertyChanged("LienWithC15nPropreList");
            }
        }

        protected override void ClearImplementation()
        {
            LienWithC15nPropreList = null;
            LienHeriteList = null;
            LienConsolideList = null;
            // Drops any pending inheritance change, so a later save goes back to the own-link
            // branch.
            m_C15nLienHeritageToSave = null;

            OnPropertyChanged("LienWithC15nPropreList");
            OnPropertyChanged("LienHeriteList");
            OnPropertyChanged("LienConsolideList");
        }

        #endregion

        
        #region EditLienHeritage / EditC15nLienHeritage

        /// <summary>
        /// The item is ignored: the command is disabled while there are unsaved changes, and
        /// otherwise it follows the per-type flag.
        /// </summary>
        private bool CanEditLienHeritage(LienWithC15nListViewModel.ItemViewModel itemViewModel)
        {
            if (IsChanged)
                return false;
            return m_CanEditLienHeritage;
        }

        private void EditLienHeritage(LienWithC15nListViewModel.ItemViewModel itemViewModel)
        {
            // Repeats the IsChanged check because Execute can be invoked without CanExecute being
            // consulted first.
            if (IsChanged)
                return;
            if (itemViewModel == null)
                return;
            // A link without an IdLien cannot be addressed by the inheritance service, so nothing
            // happens for it.
            if (!itemViewModel.Content.Model.Lien.IdLien.HasValue)
                return;
            // Own links are edited against the current entity itself.
            EditC15nLienHeritage(m_Commercialisable.EntiteReference, itemViewModel.Content.Model.Lien.IdLien.Value);
        }



        private bool CanEditLienHeritageHeriteConsolide(LienCommercialisationParHeriteConsolideViewModel itemViewModel)
        {
            if (IsChanged)
                return false;
            return m_CanEditLienHeritage;
        }

        /// <summary>
        /// Works out the commercialisable entity from the group that contains the clicked row. It
        /// looks in the inherited list first and then in the consolidated list, so a row in entity
        /// X's group edits the inheritance of the link against X.
        /// </summary>
        private void EditLienHeritageHeriteConsolide(LienCommercialisationParHeriteConsolideViewModel itemViewModel)
        {
            if (!CanEditLienHeritageHeriteConsolide(itemViewModel))
                return;
            if (itemViewModel == null)
                return;
            EntiteReference entiteReferenceCommercialisable = null;
            if (HasLienHeriteList)
            {
                // Each row instance is created for a single group, so at most one tuple contains
                // it and SingleOrDefault does not throw.
                var tupleList = LienHeriteList.SingleOrDefault(t => t.Item2.Contains(itemViewModel));
                if (tupleList != null)
                    entiteReferenceCommercialisable = tupleList.Item1.EntiteReference;
            }
            if (entiteReferenceCommercialisable == null && HasLienConsolideList)
            {
                var tupleList = LienConsolideList.SingleOrDefault(t => t.Item2.Contains(itemViewModel));
                if (tupleList != null)
                    entiteReferenceCommercialisable = tupleList.Item1.EntiteReference;
            }
            // A row found in neither list, for example one left over from before a reload, is
            // ignored.
            if (entiteReferenceCommercialisable == null)
                return;
            EditC15nLienHeritage(entiteReferenceCommercialisable, itemViewModel.LienCommercialisationPar.IdLien);
        }



        /// <summary>
        /// Opens the edit dialog and saves the result at once: the field is set so Save takes the
        /// inheritance branch, then cleared so the next save sends own links. Any exception from
        /// the dialog or the save is shown in an exception dialog.
        /// </summary>
        private void EditC15nLienHeritage(EntiteReference commercialisable, int idLien)
        {
            try
            {
                var c15nLienHeritageToEdit = EditC15nLienHeritageImpl(commercialisable, idLien);
                if (c15nLienHeritageToEdit != null)
                {
                    m_C15nLienHeritageToSave = c15nLienHeritageToEdit;
                    Save();
                    m_C15nLienHeritageToSave = null;
                }
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
            }
        }

        /// <summary>
        /// Fetches the current inheritance of the link and the entity's SocieteConstellation, then
        /// shows them in a modal edit dialog.
        /// </summary>
        internal static C15nLienHeritage EditC15nLienHeritageImpl(EntiteReference commercialisable, int idLien)
        {
            C15nLienHeritage c15nLienHeritage;
            using (var proxy = ServiceFactory.CreateService<ISocieteDomainService>())
            {
                c15nLienHeritage = proxy.Proxy.GetC15nLienHeritage(commercialisable, idLien);
            }
            SocieteConstellation societeConstellation;
            using (var proxy = ServiceFactory.CreateService<ISocieteService>())
            {
                societeConstellation = proxy.Proxy.GetSocieteConstellation(commercialisable, true, true);
            }
            var viewModel = new C15nLienHeritageEditViewModel(c15nLienHeritage, societeConstellation);
            var dialogResult = EditDialogViewModel.ExecuteDialog("C15nLienHeritageEdit", viewModel, "Changer l'héritage d'un lien de commercialisation");
            // A false or null dialog result counts as a cancel, and the method returns null so
            // nothing is saved.
            if (dialogResult.GetValueOrDefault())
            {
                // Copies the dialog's include and exclude choices into the fetched inheritance
                // object's Inclure and Exclure, and that object is what gets saved.
                viewModel.UpdateInclureExclure(c15nLienHeritage.Inclure, c15nLienHeritage.Exclure);
                return c15nLienHeritage;
            }
            return null;
        }

        #endregion
        
        
        
    }
}
