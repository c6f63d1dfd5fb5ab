/*
 * Edits the indexation of one enregistrement: its theme, genres, Dewey links, publics, lexiques
 * and vedettes. The service returns one IndexationData, and the nested list view models read and
 * write that shared object in place until Save sends the whole object back. The theme drives
 * everything else. Changing it re-checks Dewey, genre and public validity and recomputes
 * IdDeweyLH, while a genre change re-checks only publics and IdDeweyLH. The list results are
 * combined into IsValid, Error and the column indexer, and SaveCommand is enabled only when
 * something changed and Error is empty. Reload has to run after the child lists exist, because it
 * feeds them the freshly loaded model.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Indexation;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Reflection;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// The theme, genre, Dewey and public lists receive this instance and reach its private m_Model
    /// directly. Replacing m_Model in Reload is therefore seen by all of them at once.
    /// </summary>
    public class EnregistrementIndexationViewModel : FichePartWithSaveCommandToolTipBase, INotifyFicheChanged
    {
        readonly private LiensThemeViewModel m_Theme;
        readonly private LiensGenreViewModel m_Genre;
        readonly private LiensDeweyViewModel m_Dewey;
        readonly private LiensPublicViewModel m_Public;
        readonly private LiensLexiqueViewModel m_Lexiques;
        readonly private LiensVedetteViewModel m_Vedettes;
        /// <summary>
        /// Null until Reload succeeds. If the first load fails, it stays null, and the m_Model null
        /// checks in the child lists allow for that case.
        /// </summary>
        private IndexationData m_Model;
        private ICommand m_SaveCommand;
        private ICommand m_ReloadCommand;
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }
        public int IdEnregistrement { get; private set; }
        /// <summary>
        /// Starts with an empty handler, so Save can raise the event without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (a, b) => { };

        /// <summary>
        /// The child lists are created before Reload because Reload fills them from the model it
        /// has just loaded. The lexique and vedette lists take an entity reference to this
        /// enregistrement instead of this instance.
        /// </summary>
        public EnregistrementIndexationViewModel(int idEnregistrement, bool showDialogOnException = true)
        {
            IdEnregistrement = idEnregistrement;

            AutoWidthViewModel = new AutoWidthViewModel();

            EntiteReference entiteEnregistrement = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, idEnregistrement);

            m_Theme = new LiensThemeViewModel(this);
            m_Dewey = new LiensDeweyViewModel(this);
            m_Genre = new LiensGenreViewModel(this);
            m_Public = new LiensPublicViewModel(this);
            m_Lexiques = new LiensLexiqueViewModel(entiteEnregistrement, 5);
            m_Lexiques.ContentChanged += Lexiques_ContentChanged;
            m_Vedettes = new LiensVedetteViewModel(entiteEnregistrement, 5);
            m_Vedettes.ContentChanged += Vedettes_ContentChanged;

            Reload(showDialogOnException);
        }

        /// <summary>
        /// IsMotCleAffiche is re-raised because its value reads the lexique count.
        /// </summary>
        void Lexiques_ContentChanged(object sender, EventArgs e)
        {
            IsChanged = true;
            OnPropertyChanged("IsMotCleAffiche");
        }

        void Vedettes_ContentChanged(object sender, EventArgs e)
        {
            IsChanged = true;
        }

        /// <summary>
        /// Refreshes each public item's IsValid and the parent's IsValid and NeedsEditMode
        /// notifications. It also flags the record as changed, which is why Reload clears IsChanged
        /// at its end.
        /// </summary>
        private void ReevaluatePublic()
        {
            m_Public.ReevaluateProperties();
            OnPropertyChanged("IsValid");
            OnPropertyChanged("NeedsEditMode");
            IsChanged = true;
            AutoWidthViewModel.TriggerAutoWidth();
        }
        /// <summary>
        /// Exposed through IdDeweyLH. It is cleared and refilled rather than replaced, so anything
        /// bound to it keeps the same collection instance.
        /// </summary>
        private ObservableCollection<short> m_IdDeweyLH = new ObservableCollection<short>();

        private void ReevaluateDeweyLH()
        {
            m_IdDeweyLH.Clear();
            // The nullable theme becomes a one-element array, or an empty array when no theme is
            // set. For example, Theme 12 is passed as {12}. The genre and public id lists go in as
            // they are.
            foreach (short t in InstanceData.Instance.Indexation.CalculateDeweyLH(m_Model.Theme.HasValue ? new[] { m_Model.Theme.Value } : new int[] { }, m_Model.Genre, m_Model.Public))
                m_IdDeweyLH.Add(t);
        }

        /// <summary>
        /// Full cascade, run after a theme change or a Dewey or public edit. Dewey and genre items
        /// re-check their validity against the theme, then publics and IdDeweyLH follow.
        /// IsMotCleAffiche is re-raised because it also depends on the theme.
        /// </summary>
        private void ReevaluateDeweyGenrePublicDeweyLH()
        {
            m_Dewey.ReevaluateProperties();
            m_Genre.ReevaluateProperties();
            ReevaluatePublicDeweyLH();
            OnPropertyChanged("IsMotCleAffiche");
        }

        /// <summary>
        /// Lighter cascade used for genre changes. Public validity and IdDeweyLH depend on the
        /// genres, whereas genre and Dewey item validity read only the theme.
        /// </summary>
        private void ReevaluatePublicDeweyLH()
        {
            ReevaluatePublic();
            ReevaluateDeweyLH();
        }

        public LiensThemeViewModel Theme
        {
            get { return m_Theme; }
        }

        public LiensGenreViewModel Genre
        {
            get { return m_Genre; }
        }

        public LiensDeweyViewModel Dewey
        {
            get { return m_Dewey; }
        }

        public LiensPublicViewModel Public
        {
            get { return m_Public; }
        }

        public LiensLexiqueViewModel Lexiques
        {
            get { return m_Lexiques; }
        }

        public LiensVedetteViewModel Vedettes
        {
            get { return m_Vedettes; }
        }

        public IndexationData Model
        {
            get { return m_Model; }
        }

        /// <summary>
        /// Used by ReloadCommand, so a failure there always shows a dialog.
        /// </summary>
        private void Reload()
        {
            Reload(true);
        }

        /// <summary>
        /// Fetches the model, then rebuilds every child list from it. If the service call throws,
        /// m_Model keeps its previous value, and the error is shown only when showDialogOnException
        /// is true.
        /// </summary>
        private void Reload(bool showDialogOnException)
        {
            try
            {
                using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    m_Model = service.Proxy.GetIndexationData(IdEnregistrement);

                // The theme list is reloaded first because its cascade, and the later genre
                // cascade, read the new m_Model.Theme. The public list is rebuilt last, after both
                // cascades have run.
                m_Theme.Reload();
                m_Genre.Reload();
                m_Dewey.Reload();
                m_Public.Reload();
                m_Lexiques.Reload(m_Model.Lexiques);
                m_Vedettes.Reload(m_Model.Vedettes);

                // Rebuilding the lists fires CollectionChanged handlers and ReevaluatePublic, and
                // both set IsChanged.
                ReloadFichesDialogue(m_Model.FichesDialogueOuvertes);

                // Resetting here makes the freshly loaded state count as unchanged despite the
                // flags raised while rebuilding.
                IsChanged = false;
            }
            catch (Exception ex)
            {
                if (showDialogOnException)
                    ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Passes the same list of open dialogue sheets to every child list that has an
        /// OpenFichesDialogue. The public list has none, so it is left out.
        /// </summary>
        private void ReloadFichesDialogue(IList<EnregistrementFD> fichesDialogueOuvertes)
        {
            m_Theme.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Genre.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Dewey.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Lexiques.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Vedettes.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
        }

        /// <summary>
        /// Refreshes only the open dialogue sheets from the service and stores them in the loaded
        /// model. It leaves the indexation values and IsChanged untouched, and it needs m_Model to
        /// be already loaded.
        /// </summary>
        private void ReloadFichesDialogue()
        {
            try
            {
                using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    m_Model.FichesDialogueOuvertes = service.Proxy.GetIndexationFichesDialogue(IdEnregistrement);

                ReloadFichesDialogue(m_Model.FichesDialogueOuvertes);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Syncs the genre order, sends the whole model, then raises FicheChanged. IsChanged is
        /// cleared only after the update call and the event have both completed, so after any
        /// exception it stays true and the save can be tried again.
        /// </summary>
        private void Save()
        {
            try
            {

                string fFonction = "Enregistrement/Indexation/Enregistrer";
                // Trace settings come from the app settings, with empty strings used when the keys
                // are missing.
                TraceIt TraceObj = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodInfo.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", fFonction);
                TraceObj.BeginTrace();
                // Rewrites m_Model.Genre from the list items so the saved order follows
                // m_Genre.List. The item ids themselves are already kept in the model by the Id
                // setters and by Add and Delete.
                m_Model.Genre.Clear();
                foreach (LienGenreViewModel lienGenre in m_Genre.List)
                    m_Model.Genre.Add(lienGenre.Id);

                // UpdateIndexationData receives the full shared model, including Dewey links and
                // publics that the child lists edited in place.
                using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    service.Proxy.UpdateIndexationData(IdEnregistrement, m_Model);

                FicheChanged(this, null);
                TraceObj.EndTrace();
                IsChanged = false;
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex,true);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// True only when no lexique is linked and the current theme requires one. For example,
        /// with an empty lexique list and a theme for which NecessiteLexique is true, the result is
        /// true, and linking one lexique turns it false.
        /// </summary>
        public bool IsMotCleAffiche
        {
            get { return Model.Lexiques.Count == 0 && InstanceData.Instance.Indexation.NecessiteLexique(Model.Theme); }
        }

        public bool IsValid
        {
            // A theme must be present, then the genre, Dewey and public lists must each report
            // valid. These are the same four blocks that Error and the indexer cover.
            get
            {
                if (m_Theme.List.Count == 0)
                    return false;

                if (!m_Genre.IsValid)
                    return false;

                if (!m_Dewey.IsValid)
                    return false;

                if (!m_Public.IsValid)
                    return false;

                return true;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                // Created once. Saving is allowed only with unsaved changes and an empty Error, so
                // a blocking message from any of the four columns disables the command.
                if (m_SaveCommand == null)
                    m_SaveCommand = new DelegateCommand(Save, () => IsChanged && string.IsNullOrEmpty(Error));

                return m_SaveCommand;
            }
        }

        public ICommand ReloadCommand
        {
            get
            {
                // Bound to the parameterless Reload, which always shows a dialog on failure.
                if (m_ReloadCommand == null)
                    m_ReloadCommand = new DelegateCommand(Reload);

                return m_ReloadCommand;
            }
        }

        public IList<short> IdDeweyLH
        {
            get { return m_IdDeweyLH; }
        }

        public override string Error
        {
            // The column names passed here must match the cases in the indexer below.
            get { return this.ConcatenatedColumnErrors("Theme", "Genre", "Dewey", "Public"); }
        }

        public override string this[string columnName]
        {
            get
            {
                // The Theme case is checked here, and the other three columns use the child lists'
                // Error. Unknown names, and Theme when an item exists, fall through to null.
                switch (columnName)
                {
                    case "Theme":
                        if (m_Theme.List.Count == 0)
                            return "Au moins 1 thème est obligatoire";
                        break;
                    case "Genre":
                        return Genre.Error;
                    case "Dewey":
                        return Dewey.Error;
                    case "Public":
                        return Public.Error;
                }
                return null;
            }
        }

        /// <summary>
        /// Has no id field of its own. It reads and writes m_Model.Theme, so reading Id requires
        /// the theme to have a value, and Delete clears the theme only after the item is gone.
        /// </summary>
        public class LienThemeViewModel : RankedListItemViewModel<LiensThemeViewModel>
        {
            readonly private IndexationData m_Model;

            public LienThemeViewModel(LiensThemeViewModel parentViewModel, IndexationData model)
                : base(parentViewModel)
            {
                m_Model = model;
            }

            public int Id
            {
                get { return m_Model.Theme.Value; }
                set
                {
                    // Comparing against the nullable theme avoids raising Libelle when the pick is
                    // unchanged.
                    if (m_Model.Theme != value)
                    {
                        m_Model.Theme = value;
                        OnPropertyChanged("Libelle");
                    }
                }
            }

            public string Libelle
            {
                get { return InstanceData.Instance.Indexation.GetFullLibelleTheme(Id); }
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Holds at most one item, since CanAdd requires an empty list.
        /// </summary>
        public class LiensThemeViewModel : RankedListViewModel<LienThemeViewModel>
        {
            readonly private EnregistrementIndexationViewModel m_ParentViewModel;
            public string codeDewey;

            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

            public LiensThemeViewModel(EnregistrementIndexationViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                OpenFichesDialogue = new OpenFichesDialogueViewModel(parentViewModel.IdEnregistrement, Constants.Systeme.TypeControleAction.FdCTheme);
            }

            public override bool CanAdd
            {
                get { return List.Count == 0; }
            }

            protected override void Add()
            {
                ThemePickerViewModel viewModel = new ThemePickerViewModel();

                // The picked theme is written to the model before the item is added, because the
                // new item reads its Id from m_Model.Theme. CodeSearchDewey is stored so that
                // later Dewey pickers start from the code chosen along with the theme.
                if (viewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Nouveau thème", null, -1) == true)
                {
                    if(viewModel.CheckedItem != null)
                    {
                        m_ParentViewModel.m_Model.Theme = viewModel.CheckedItem;
                        Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model));
                        m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
                        m_ParentViewModel.m_Model.CodeSearchDewey = viewModel.codeDewey;
                    }
                }
            }

            protected override bool CanEdit(LienThemeViewModel item)
            {
                return true;
            }

            protected override void Edit(LienThemeViewModel lien)
            {
                ThemePickerViewModel viewModel = new ThemePickerViewModel(lien.Id);

                if (viewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Edition du thème", null, -1) == true)
                {
                    // The Id setter writes the new theme into the model, and the cascade then
                    // re-checks everything that depends on the theme.
                    lien.Id = (int)viewModel.CheckedItem;
                    m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
                    m_ParentViewModel.m_Model.CodeSearchDewey = viewModel.codeDewey;
                }
            }

            protected override void Delete(LienThemeViewModel item)
            {
                // The theme is cleared after the item leaves the list. The cascade then marks
                // every Dewey item invalid, because a Dewey item's IsValid is false without a
                // theme.
                base.Delete(item);
                m_ParentViewModel.m_Model.Theme = null;
                m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
            }

            public void Reload()
            {
                // Rebuilds from m_Model.Theme and runs the full cascade. During the parent's
                // Reload, the genre and public lists may still hold items from the previous model
                // at this point, and they are rebuilt right after.
                List.Clear();

                if (m_ParentViewModel.m_Model.Theme != null)
                    Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model));

                m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return m_ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Keeps its own copy of the id. That copy must equal an entry in m_Model.Genre so the Id
        /// setter can find its position.
        /// </summary>
        public class LienGenreViewModel : RankedListItemViewModel<LiensGenreViewModel>
        {
            readonly IndexationData m_Model;
            private int m_Id;

            public LienGenreViewModel(LiensGenreViewModel parentViewModel, IndexationData model, int id)
                : base(parentViewModel)
            {
                m_Model = model;
                m_Id = id;
            }

            internal void ReevaluateProperties()
            {
                OnPropertyChanged("IsValid");
            }

            public int Id
            {
                get { return m_Id; }
                set
                {
                    if (m_Id != value)
                    {
                        // Replaces the old id at the same position in the model list, which keeps
                        // the order. For example, with Genre [3, 7], changing the item from 7 to 9
                        // finds index 1 and leaves [3, 9].
                        int index = m_Model.Genre.IndexOf(m_Id);
                        m_Model.Genre[index] = m_Id = value;
                        ReevaluateProperties();
                        OnPropertyChanged("Id");
                        OnPropertyChanged("Libelle");
                    }
                }
            }

            /// <summary>
            /// Depends only on the genre id and the theme, so it changes when either of them
            /// changes.
            /// </summary>
            public bool IsValid
            {
                get { return InstanceData.Instance.Indexation.IsValidGenre(Id, m_Model.Theme); }
            }

            public string Libelle
            {
                get { return InstanceData.Instance.Indexation.GetFullLibelleGenre(Id); }
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return ParentViewModel.AutoWidthViewModel; }
            }
        }

        public class LiensGenreViewModel : RankedListViewModel<LienGenreViewModel>
        {
            readonly private EnregistrementIndexationViewModel m_ParentViewModel;

            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

            public LiensGenreViewModel(EnregistrementIndexationViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                // Any add, removal or rebuild of the list marks the record as changed.
                List.CollectionChanged += List_CollectionChanged;
                OpenFichesDialogue = new OpenFichesDialogueViewModel(parentViewModel.IdEnregistrement, Constants.Systeme.TypeControleAction.FdCGenre);
            }

            void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                m_ParentViewModel.IsChanged = true;
            }

            protected override bool CanEdit(LienGenreViewModel item)
            {
                // Editing is offered only while a model is loaded and its theme offers valid
                // genres.
                return m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidGenre(m_ParentViewModel.m_Model.Theme);
            }

            protected override void Edit(LienGenreViewModel item)
            {
                // The picker receives the theme and a copy of the current genre ids.
                GenrePickerViewModel viewModel = new GenrePickerViewModel(
                    true
                    , false
                    , m_ParentViewModel.m_Model.Theme.Value
                    , item.Id
                    , true, true
                    , null
                    , false
                    , m_ParentViewModel.m_Model.Genre.ToList()
                    );

                if (viewModel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Edition du genre", null, -1) == true)
                {
                    // A pick already in the model, including the item's own id, is ignored, so
                    // editing cannot create a duplicate genre.
                    if (!m_ParentViewModel.m_Model.Genre.Contains(viewModel.CheckedItem.Value))
                    {
                        item.Id = viewModel.CheckedItem.Value;
                        m_ParentViewModel.ReevaluatePublicDeweyLH();
                    }
                }
            }

            public override bool CanAdd
            {
                get
                {
                    // Genres can only be added once a theme is set that offers valid genres. Below
                    // two genres, adding is always allowed. With exactly two, it is still offered
                    // only if one of them is GRNU001.
                    if (m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidGenre(m_ParentViewModel.m_Model.Theme))
                    {
                        if (m_ParentViewModel.m_Model.Theme != null)
                        {
                            if (List.Count >= 2)
                            {
                                // For example, two genres with neither equal to IdGRNU001 return
                                // false, and three or more items always return false.
                                if ((List.Count == 2) && (List.Any(l => l.Id == Constants.Indexation.Genre.IdGRNU001)))
                                    return true;

                                return false;
                            }
                            return true;
                        }
                    }
                    return false;
                }
            }

            protected override void Add()
            {
                GenrePickerViewModel viewModel = new GenrePickerViewModel(
                    true
                    , false
                    , m_ParentViewModel.m_Model.Theme.Value
                    , null
                    , true, false
                    , null
                    , false
                    , m_ParentViewModel.m_Model.Genre.ToList()
                    );

                // CollectGenres gathers every genre checked in the dialog, even when the dialog is
                // cancelled, but the list is used only if the dialog returns true and CheckedItem
                // is set.
                var genresSelected = viewModel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Nouveau genre", null, -1);
                var genreCollected = new List<int>();
                viewModel.CollectChecked(genreCollected);
                if (genresSelected == true)
                {
                    if (viewModel.CheckedItem != null)
                    {
                        foreach (var genre in genreCollected)
                        {
                            // Trace for an empty list with checked genres [A, GRNU001, B, C]: A
                            // brings the count to 1 and GRNU001 brings it to 2. CanAdd still
                            // allows B because of GRNU001, which makes 3. C then hits this return.
                            if (List.Count > 2)
                                return;
                            // Duplicates are skipped and genres are added only while CanAdd allows,
                            // even if more were checked. Publics are re-checked after each added
                            // genre because their validity depends on the genres.
                            if (!m_ParentViewModel.m_Model.Genre.Contains(genre) && CanAdd)
                            {
                                m_ParentViewModel.m_Model.Genre.Add(genre);
                                Add(new LienGenreViewModel(this, m_ParentViewModel.m_Model, genre));
                                m_ParentViewModel.ReevaluatePublicDeweyLH();
                            }
                        }
                    }
                }
            }

            protected override void Delete(LienGenreViewModel item)
            {
                if (m_ParentViewModel != null && m_ParentViewModel.m_Model != null)
                {
                    // The item leaves the list before its id leaves the model. Remove drops only
                    // the first matching id, which is enough because Add and Edit both refuse ids
                    // that are already present.
                    base.Delete(item);
                    m_ParentViewModel.m_Model.Genre.Remove(item.Id);
                    m_ParentViewModel.ReevaluatePublicDeweyLH();
                }
            }

            public void Reload()
            {
                // Rebuilds the items in model order, and the cascade then re-checks publics and
                // IdDeweyLH against the new genres.
                List.Clear();

                foreach (int id in m_ParentViewModel.m_Model.Genre)
                    Add(new LienGenreViewModel(this, m_ParentViewModel.m_Model, id));

                m_ParentViewModel.ReevaluatePublicDeweyLH();
            }

            public bool IsValid
            {
                // Fails on any invalid genre item, on a missing model, or on an empty list when
                // the theme offers valid genres. An empty list is accepted when the theme offers
                // none.
                get
                {
                    foreach (LienGenreViewModel lien in List)
                        if (!lien.IsValid)
                            return false;

                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return false;

                    if (List.Count == 0 && InstanceData.Instance.Indexation.HasValidGenre(m_ParentViewModel.m_Model.Theme))
                        return false;

                    return true;
                }
            }

            public string Error
            {
                // Applies the same rules as IsValid and returns the matching message. With no
                // model it returns the literal text "null", which is non-empty and so still blocks
                // SaveCommand.
                get
                {
                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return "null";

                    foreach (LienGenreViewModel lien in List)
                        if (!lien.IsValid)
                            return "Au moins un genre n'est pas conforme";

                    if(List.Count == 0 && InstanceData.Instance.Indexation.HasValidGenre(m_ParentViewModel.m_Model.Theme))
                        return "TT#623: Pour un thème donné, l'indexations Genre qui a au moins une correspondance doit être renseignée pour pouvoir enregistrer le bloc indexation.";

                    return null;
                }
            }

            /// <summary>
            /// Re-raises IsValid on every item, which is needed after a theme change.
            /// </summary>
            public void ReevaluateProperties()
            {
                foreach (var lien in List)
                    lien.ReevaluateProperties();
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return m_ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Wraps the same LienDewey instance that m_Model.Dewey holds, both after Add and after
        /// Reload, so the setters here change the model directly.
        /// </summary>
        public class LienDeweyViewModel : RankedListItemViewModel<LiensDeweyViewModel>
        {
            readonly IndexationData m_Model;
            readonly LienDewey m_LienDewey;

            public LienDeweyViewModel(LiensDeweyViewModel parentViewModel, IndexationData model, LienDewey lienDewey)
                : base(parentViewModel)
            {
                m_Model = model;
                m_LienDewey = lienDewey;
            }

            /// <summary>
            /// The Dewey code for the current IdDewey. Every pays-littérature lookup below is keyed
            /// on it, so changing IdDewey changes the codes on offer.
            /// </summary>
            private string DeweyCode
            {
                get { return InstanceData.Instance.Indexation.GetDeweyCode(m_LienDewey.IdDewey); }
            }

            internal LienDewey LienDewey
            {
                get { return m_LienDewey; }
                // The three identifying fields and CodePaysLitterature are copied into the
                // existing LienDewey object, and its reference stays the same. The instance held
                // in m_Model.Dewey is updated in place.
                set
                {
                    // The pays code is copied as given, without going through
                    // AssignCodePaysLitterature, and its notifications are raised every time. The
                    // list's Item_PropertyChanged reacts to the CodePaysLitterature notification
                    // and marks the record changed.
                    m_LienDewey.CodePaysLitterature = value.CodePaysLitterature;
                    OnPropertyChanged("CodePaysLitterature");
                    OnPropertyChanged("Libelle");
                    OnPropertyChanged("LibelleAndPays");
                    // The three setters below raise their own notifications only when the value
                    // actually differs.
                    this.IdDewey = value.IdDewey;
                    this.IdNotationGeographique = value.IdNotationGeographique;
                    this.OeuvreOuCritique = value.OeuvreOuCritique;
                }
            }

            internal void ReevaluateProperties()
            {
                OnPropertyChanged("IsValid");
            }

            public int IdDewey
            {
                get { return m_LienDewey.IdDewey; }
                set
                {
                    if (m_LienDewey.IdDewey != value)
                    {
                        // Besides the labels, HasCodePaysLitterature and CodesPaysLitterature are
                        // re-raised because both are computed from DeweyCode.
                        m_LienDewey.IdDewey = value;
                        OnPropertyChanged("IdDewey");
                        ReevaluateProperties();
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleAndPays");
                        OnPropertyChanged("HasCodePaysLitterature");
                        OnPropertyChanged("CodesPaysLitterature");
                    }
                }
            }

            public int IdNotationGeographique
            {
                get { return m_LienDewey.IdNotationGeographique; }
                set
                {
                    if (m_LienDewey.IdNotationGeographique != value)
                    {
                        m_LienDewey.IdNotationGeographique = value;
                        OnPropertyChanged("IdNotationGeographique");
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleAndPays");
                    }
                }
            }

            public LienDewey.OC OeuvreOuCritique
            {
                get { return m_LienDewey.OeuvreOuCritique; }
                set
                {
                    if (m_LienDewey.OeuvreOuCritique != value)
                    {
                        m_LienDewey.OeuvreOuCritique = value;
                        OnPropertyChanged("OeuvreOuCritique");
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleAndPays");
                    }
                }
            }

            public bool IsValid
            {
                get
                {
                    // Always false without a theme. Otherwise DeweyPickerViewModel.IsValidDewey
                    // judges the Dewey, the geographic notation and OeuvreOuCritique against the
                    // theme.
                    if (m_Model.Theme == null)
                        return false;

                    return DeweyPickerViewModel.IsValidDewey(IdDewey, IdNotationGeographique, OeuvreOuCritique, m_Model.Theme.Value);
                }
            }
            public string Libelle
            {
                get
                {
                    // The code includes the notation and OeuvreOuCritique, while the label uses
                    // only the Dewey and the notation.
                    string code = InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(IdDewey, IdNotationGeographique, OeuvreOuCritique);
                    string libelle = InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(IdDewey, IdNotationGeographique);

                    StringBuilder sb = new StringBuilder();

                    // Produces "<pays> <code> - <libellé>", and drops the pays prefix and its
                    // space when CodePaysLitterature is null or empty.
                    if (!string.IsNullOrEmpty(m_LienDewey.CodePaysLitterature))
                        sb.Append(m_LienDewey.CodePaysLitterature).Append(" ");

                    sb.Append(code).Append(" - ").Append(libelle);

                    return sb.ToString();
                }
            }

            public string LibelleAndPays
            {
                get
                {
                    // The pays label comes from the table for this Dewey code. " (<pays>)" is
                    // appended only when that label is non-empty.
                    string pays = IndexationTableData.GetLibellePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);

                    StringBuilder result = new StringBuilder();

                    result.Append(Libelle);

                    if (!string.IsNullOrEmpty(pays))
                        result.Append(" (").Append(pays).Append(")");

                    return result.ToString();
                }
            }

            public bool HasCodePaysLitterature
            {
                // A null array from the table means that this Dewey code offers no
                // pays-littérature choice.
                get { return CodesPaysLitterature != null; }
            }

            public IdLibelle<string>[] CodesPaysLitterature
            {
                get { return IndexationTableData.GetCodesPaysLitterature(DeweyCode); }
            }

            public string CodePaysLitterature
            {
                // The getter maps the stored code through the table for the current Dewey code.
                get { return IndexationTableData.GetCodePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature); }
                set
                {
                    // Comparing against the mapped value means that setting the code already shown
                    // does nothing. The value stored is whatever AssignCodePaysLitterature
                    // returns, which may differ from the value passed in.
                    if (value != CodePaysLitterature)
                    {
                        m_LienDewey.CodePaysLitterature = IndexationTableData.AssignCodePaysLitterature(DeweyCode, value);
                        OnPropertyChanged("CodePaysLitterature");
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleAndPays");
                    }
                }
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Subscribes to every item's PropertyChanged so that pays edits made directly on an item
        /// mark the record changed. Each subscription is removed again in Delete and Reload.
        /// </summary>
        public class LiensDeweyViewModel : RankedListViewModel<LienDeweyViewModel>
        {
            readonly private EnregistrementIndexationViewModel m_ParentViewModel;

            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

            public LiensDeweyViewModel(EnregistrementIndexationViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                List.CollectionChanged += List_CollectionChanged;
                OpenFichesDialogue = new OpenFichesDialogueViewModel(parentViewModel.IdEnregistrement, Constants.Systeme.TypeControleAction.FdCDewey);
            }

            void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                m_ParentViewModel.IsChanged = true;
                // Dewey labels vary in width, so each list change also re-triggers auto width.
                AutoWidthViewModel.TriggerAutoWidth();
            }

            /// <summary>
            /// Compares IdDewey, IdNotationGeographique and OeuvreOuCritique only. Two links that
            /// differ only in CodePaysLitterature count as the same link.
            /// </summary>
            private bool Exists(LienDewey lienDewey)
            {
                foreach (LienDewey ld in m_ParentViewModel.m_Model.Dewey)
                {
                    if (ld.IdDewey == lienDewey.IdDewey
                        && ld.IdNotationGeographique == lienDewey.IdNotationGeographique
                        && ld.OeuvreOuCritique == lienDewey.OeuvreOuCritique)
                    {
                        return true;
                    }
                }

                return false;
            }

            public override bool CanAdd
            {
                // Allows at most two Dewey links, and only while the theme has valid Dewey
                // entries.
                get { return m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidDewey(m_ParentViewModel.m_Model.Theme) && List.Count < 2; }
            }

            protected override void Add()
            {
                // The picker gets the theme and the CodeSearchDewey stored when the theme was
                // picked.
                DeweyPickerViewModel viewModel = new DeweyPickerViewModel(m_ParentViewModel.m_Model.Theme, true, true, null,false,false, m_ParentViewModel.m_Model.CodeSearchDewey);               

                if (viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Nouvelle Dewey", null, -1) == true)
                {
                    // Duplicates found by Exists are dropped silently. No cascade runs here, and
                    // CollectionChanged marks the record changed.
                    if (viewModel.CheckedItem != null && !Exists(viewModel.CheckedItem))
                    {
                        m_ParentViewModel.m_Model.Dewey.Add(viewModel.CheckedItem);
                        LienDeweyViewModel itemViewModel = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, viewModel.CheckedItem);
                        itemViewModel.PropertyChanged += Item_PropertyChanged;
                        Add(itemViewModel);
                    }
                }
            }

            protected override bool CanEdit(LienDeweyViewModel item)
            {
                return m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidDewey(m_ParentViewModel.m_Model.Theme);
            }

            protected override void Edit(LienDeweyViewModel item)
            {
                // The current link is passed to the picker as the preselection.
                DeweyPickerViewModel viewModel = new DeweyPickerViewModel(m_ParentViewModel.m_Model.Theme, true, true, new LienDewey[] { item.LienDewey }, false,false, m_ParentViewModel.m_Model.CodeSearchDewey);

                if (viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Edition de la Dewey", null, -1) == true)
                {
                    // Exists checks the whole model, including the link being edited. Re-picking
                    // the same three values, even with a different pays, therefore changes
                    // nothing.
                    if (viewModel.CheckedItem != null && !Exists(viewModel.CheckedItem))
                    {
                        // Copies the pick into the existing LienDewey, so the model keeps the same
                        // object.
                        item.LienDewey = viewModel.CheckedItem;
                        m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
                    }
                }
            }

            protected override void Delete(LienDeweyViewModel item)
            {
                if (m_ParentViewModel != null && m_ParentViewModel.m_Model != null)
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                    base.Delete(item);
                    // Removal from the model is by reference, which works because the item wraps
                    // the same LienDewey instance stored there.
                    m_ParentViewModel.m_Model.Dewey.Remove(item.LienDewey);
                }
            }

            void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only CodePaysLitterature is tracked. The other changes come through Edit, whose
                // cascade already sets IsChanged.
                if (e.PropertyName == "CodePaysLitterature")
                {
                    m_ParentViewModel.IsChanged = true;
                    AutoWidthViewModel.TriggerAutoWidth();
                }
            }

            public void Reload()
            {
                // Handlers are detached from the old items before clearing, so the discarded view
                // models no longer reach this list.
                foreach (var lien in List)
                    lien.PropertyChanged -= Item_PropertyChanged;

                List.Clear();

                foreach (LienDewey lienDewey in m_ParentViewModel.m_Model.Dewey)
                {
                    LienDeweyViewModel newLien = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, lienDewey);
                    newLien.PropertyChanged += Item_PropertyChanged;
                    Add(newLien);
                }
            }

            public bool IsValid
            {
                get
                {
                    foreach (LienDeweyViewModel lien in List)
                        if (!lien.IsValid)
                            return false;

                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return false;

                    // An empty list is invalid only when the theme both requires a Dewey link and
                    // has valid ones. A theme that requires one but offers none is accepted.
                    if (List.Count == 0 && InstanceData.Instance.Indexation.NecessiteDewey(m_ParentViewModel.m_Model.Theme) && InstanceData.Instance.Indexation.HasValidDewey(m_ParentViewModel.m_Model.Theme))
                        return false;

                    return true;
                }
            }

            public string Error
            {
                get
                {
                    // Follows the IsValid rules with one message per case, and returns the text
                    // "null" when no model is loaded.
                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return "null";

                    foreach (LienDeweyViewModel lien in List)
                        if (!lien.IsValid)
                            return "Au moins un Dewey n'est pas conforme";

                    if(List.Count == 0 && InstanceData.Instance.Indexation.NecessiteDewey(m_ParentViewModel.m_Model.Theme) && InstanceData.Instance.Indexation.HasValidDewey(m_ParentViewModel.m_Model.Theme))
                        return "TT#623: Pour un thème donné, l'indexation Dewey qui a au moins une correspondance doit être renseignée pour pouvoir enregistrer le bloc indexation.";


                    return null;
                }
            }

            public void ReevaluateProperties()
            {
                foreach (var l in List)
                    l.ReevaluateProperties();
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return m_ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Uses the same in-place id replacement as genres: the new id takes the old id's position
        /// in m_Model.Public.
        /// </summary>
        public class LienPublicViewModel : RankedListItemViewModel<LiensPublicViewModel>
        {
            readonly IndexationData m_Model;
            private int m_Id;

            public LienPublicViewModel(LiensPublicViewModel parentViewModel, IndexationData model, int id)
                : base(parentViewModel)
            {
                m_Model = model;
                m_Id = id;
            }

            internal void ReevaluateProperties()
            {
                OnPropertyChanged("IsValid");
            }

            public int Id
            {
                get { return m_Id; }
                set
                {
                    if (m_Id != value)
                    {
                        int index = m_Model.Public.IndexOf(m_Id);
                        m_Model.Public[index] = m_Id = value;
                        OnPropertyChanged("Id");
                        OnPropertyChanged("Libelle");
                        ReevaluateProperties();
                    }
                }
            }

            public bool IsValid
            {
                // Depends on the theme and the full genre list, which is why genre changes rerun
                // ReevaluatePublic.
                get { return InstanceData.Instance.Indexation.IsValidPublic(m_Id, m_Model.Theme, m_Model.Genre); }
            }

            public string Libelle
            {
                get { return InstanceData.Instance.Indexation.GetFullLibellePublic(Id); }
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return ParentViewModel.AutoWidthViewModel; }
            }
        }

        /// <summary>
        /// Unlike the other linked lists, it has no OpenFichesDialogue, so ReloadFichesDialogue
        /// leaves it out.
        /// </summary>
        public class LiensPublicViewModel : RankedListViewModel<LienPublicViewModel>
        {
            readonly private EnregistrementIndexationViewModel m_ParentViewModel;

            public LiensPublicViewModel(EnregistrementIndexationViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                List.CollectionChanged += List_CollectionChanged;
            }

            void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                m_ParentViewModel.IsChanged = true;
                AutoWidthViewModel.TriggerAutoWidth();
            }

            public override bool CanAdd
            {
                get
                {
                    // Allows at most two publics, and only while the theme and genres offer valid
                    // publics.
                    if (m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidPublic(m_ParentViewModel.m_Model.Theme, m_ParentViewModel.m_Model.Genre))
                    {
                        if (m_ParentViewModel.m_Model.Theme != null)
                        {
                            return List.Count < 2;
                        }
                    }
                    return false;
                }
            }

            protected override void Add()
            {
                PublicPickerViewModel viewModel =
                    new PublicPickerViewModel(
                        m_ParentViewModel.m_Model.Theme
                        , m_ParentViewModel.m_Model.Genre
                        , null
                    );

                if (viewModel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Nouveau public", null, -1) == true)
                {
                    if (viewModel.CheckedItem != null)
                    {
                        // A pick already in m_Model.Public is ignored. No cascade runs, and
                        // CollectionChanged flags the change and resizes.
                        if (!m_ParentViewModel.m_Model.Public.Contains((int)viewModel.CheckedItem))
                        {
                            m_ParentViewModel.m_Model.Public.Add((int)viewModel.CheckedItem);
                            Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, (int)viewModel.CheckedItem));
                        }
                    }
                }
            }

            protected override bool CanEdit(LienPublicViewModel item)
            {
                return m_ParentViewModel != null && m_ParentViewModel.m_Model != null && InstanceData.Instance.Indexation.HasValidPublic(m_ParentViewModel.m_Model.Theme, m_ParentViewModel.m_Model.Genre);
            }

            protected override void Edit(LienPublicViewModel item)
            {
                PublicPickerViewModel viewModel = new PublicPickerViewModel(m_ParentViewModel.m_Model.Theme, m_ParentViewModel.m_Model.Genre, item.Id);

                if (viewModel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Edition du public", null, -1) == true)
                {
                    // A pick already present, including the item's own id, leaves the item
                    // unchanged. Otherwise the full cascade re-checks everything.
                    if (!m_ParentViewModel.m_Model.Public.Contains((int)viewModel.CheckedItem))
                    {
                        item.Id = (int)viewModel.CheckedItem;
                        m_ParentViewModel.ReevaluateDeweyGenrePublicDeweyLH();
                    }
                }
            }

            protected override void Delete(LienPublicViewModel item)
            {
                if (m_ParentViewModel != null && m_ParentViewModel.m_Model != null)
                {
                    // Here the id leaves the model before the item leaves the list, and no cascade
                    // follows.
                    m_ParentViewModel.m_Model.Public.Remove(item.Id);
                    base.Delete(item);
                }
            }

            public void Reload()
            {
                // Rebuilds from the model without a cascade. The parent's Reload calls it after
                // the theme and genre reloads have already run theirs.
                List.Clear();

                foreach (int id in m_ParentViewModel.m_Model.Public)
                    Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, id));
            }

            public bool IsValid
            {
                get
                {
                    foreach (LienPublicViewModel lien in List)
                        if (!lien.IsValid)
                            return false;

                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return false;

                    // An empty list is invalid only when the theme and genres offer valid publics.
                    if (List.Count == 0 && InstanceData.Instance.Indexation.HasValidPublic(m_ParentViewModel.m_Model.Theme, m_ParentViewModel.m_Model.Genre))
                        return false;

                    return true;
                }
            }

            public string Error
            {
                get
                {
                    // Uses the same rules and order as IsValid, returns the public message, and
                    // returns the text "null" when no model is loaded.
                    if (m_ParentViewModel == null || m_ParentViewModel.m_Model == null)
                        return "null";

                    foreach (LienPublicViewModel lien in List)
                        if (!lien.IsValid)
                            return "Au moins un public n'est pas conforme";

                    if (List.Count == 0 && InstanceData.Instance.Indexation.HasValidPublic(m_ParentViewModel.m_Model.Theme, m_ParentViewModel.m_Model.Genre))
                        return "TT#623: Pour un thème donné, l'indexation Public qui a au moins une correspondance doit être renseignée pour pouvoir enregistrer le bloc indexation.";


                    return null;
                }
            }

            public void ReevaluateProperties()
            {
                // Re-raises IsValid on every item, which ReevaluatePublic relies on after theme or
                // genre changes.
                foreach (var l in List)
                    l.ReevaluateProperties();
            }

            public AutoWidthViewModel AutoWidthViewModel
            {
                get { return m_ParentViewModel.AutoWidthViewModel; }
            }
        }
    }

}
