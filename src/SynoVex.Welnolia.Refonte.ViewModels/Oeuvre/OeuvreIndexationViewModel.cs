/*
 * Edits the indexing of one work (oeuvre). Reload fetches an IndexationData record from the oeuvre
 * domain service. Its theme, genre, Dewey and public lists are spread into four nested list view
 * models, and the lexicon and vedette lists go to their own view models. The nested list classes
 * change the shared m_Model lists in place as the user adds, edits or deletes links through picker
 * dialogs, so Save only sends m_Model back. Edits reach the parent by setting IsChanged, through
 * collection-changed handlers, ContentChanged events or ReevaluateAll and ReevaluatePublic.
 * m_Model must be loaded before any list's Reload runs, because each list rebuilds its items from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Indexation;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	
/// <summary>
/// Groups the six link lists of one oeuvre and exposes Save and Reload commands. SaveCommand is
/// offered only when something changed and the genre, Dewey and public lists report valid.
/// </summary>
public class OeuvreIndexationViewModel : FichePartWithSaveCommandToolTipBase
        , INotifyFicheChanged
{
	/// <summary>
	/// The oeuvre id passed to GetIndexationData on every Reload.
	/// </summary>
	private readonly int m_IdOeuvre;
	private readonly LiensThemeViewModel m_Theme;
	private readonly LiensGenreViewModel m_Genre;
	private readonly LiensDeweyViewModel m_Dewey;
	private readonly LiensPublicViewModel m_Public;
	private readonly LiensLexiqueViewModel m_Lexiques;
	private readonly LiensVedetteViewModel m_Vedettes;

	/// <summary>
	/// Shared with the nested list view models, which read and modify its Theme, Genre, Dewey and
	/// Public lists directly. Reload replaces it as a whole, and the list Reloads then rebuild
	/// their items against the new instance.
	/// </summary>
	private IndexationData m_Model;
	
    #region INotifyFicheChanged Members

    /// <summary>
    /// Événement permettant de signaler que le contenu de la fiche a été modifiée.
    /// </summary>
    public event FicheChangedEventHandler FicheChanged = delegate { };

    #endregion

	/// <summary>
	/// Both commands are created lazily on first read and reused afterwards.
	/// </summary>
	private ICommand m_SaveCommand = null;
	private ICommand m_ReloadCommand = null;

    /// <summary>
    /// False while Reload or Save call the service. Reload sets it back to true only after every
    /// list is rebuilt, so a failed load leaves it false.
    /// </summary>
    private bool m_IsEnabled = false;
    public bool IsEnabled
    {
        get { return m_IsEnabled; }
        set
        {
            // Skips the notification when the value does not change.
            if (value != m_IsEnabled)
            {
                m_IsEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
    }

	/// <summary>
	/// Builds every child view model before calling Reload, because Reload fills each of them. The
	/// theme, Dewey, genre and public lists get this parent so they can reach m_Model. The lexicon
	/// and vedette lists get an entity reference instead and report edits only through
	/// ContentChanged.
	/// </summary>
	public OeuvreIndexationViewModel(int idOeuvre)
	{
		m_IdOeuvre = idOeuvre;

		// Identifies this oeuvre by entity type and id for the lexicon and vedette view models.
		EntiteReference entiteReference = new EntiteReference(Constants.Global.TypeEntite.IdOeuvre, idOeuvre);

		m_Theme = new LiensThemeViewModel(this);
		m_Dewey = new LiensDeweyViewModel(this);
		m_Genre = new LiensGenreViewModel(this);
        m_Public = new LiensPublicViewModel(this);
        m_Lexiques = new LiensLexiqueViewModel(entiteReference, ParentTypes.LienOeuvreLexique);
        m_Lexiques.ContentChanged += Lexiques_ContentChanged;
        m_Vedettes = new LiensVedetteViewModel(entiteReference, ParentTypes.OeuvreVedette);
        m_Vedettes.ContentChanged += Vedettes_ContentChanged;

		// Initialisation des données relatives aux liens
		Reload();
	}

    /// <summary>
    /// Any lexicon edit marks the fiche as changed, which is half of SaveCommand's can-execute
    /// test.
    /// </summary>
    private void Lexiques_ContentChanged(object sender, EventArgs e)
    {
		IsChanged = true;
    }

    private void Vedettes_ContentChanged(object sender, EventArgs e)
    {
		IsChanged = true;
    }

    /// <summary>
    /// Permet de réévaluer les propriétés liées au public.
    /// </summary>
    private void ReevaluatePublic()
    {
        // Refreshes the public items, then raises IsValid and NeedsEditMode so bindings re-read
        // them, and marks the fiche as changed. The genre list calls this on each collection
        // change and after an edit.
        m_Public.ReevaluateProperties();
        OnPropertyChanged("IsValid");
        OnPropertyChanged("NeedsEditMode");
		IsChanged = true;
    }

    /// <summary>
    /// Permet de réévaluer toutes les propriétés de la vue "OeuvreIndexation".
    /// </summary>
    private void ReevaluateAll()
    {
        // Refreshes the Dewey and genre items first, then runs ReevaluatePublic, so every call
        // also sets IsChanged to true.
        m_Dewey.ReevaluateProperties();
        m_Genre.ReevaluateProperties();
        ReevaluatePublic();
    }

    /// <summary>
    /// Permet de retourner la liste des thèmes associées à la fiche.
    /// </summary>
    public LiensThemeViewModel Theme
    {
        get { return m_Theme; }
    }

    /// <summary>
    /// Permet de retourner la liste des genres associés à la fiche.
    /// </summary>
    public LiensGenreViewModel Genre
    {
        get { return m_Genre; }
    }

    /// <summary>
    /// Permet de retourner la liste des classifications Dewey associées à la fiche.
    /// </summary>
    public LiensDeweyViewModel Dewey
    {
        get { return m_Dewey; }
    }

    /// <summary>
    /// Permet de retourner la liste des publics associés à la fiche.
    /// </summary>
    public LiensPublicViewModel Public
    {
        get { return m_Public; }
    }

    /// <summary>
    /// Permet de retourner la liste des mots-clés associés à la fiche.
    /// </summary>
    public LiensLexiqueViewModel Lexiques
    {
        get { return m_Lexiques; }
    }

    /// <summary>
    /// Permet de retourner la liste des vedettes associés à la fiche.
    /// </summary>
    public LiensVedetteViewModel Vedettes
    {
        get { return m_Vedettes; }
    }

    /// <summary>
    /// Permet de recharger les données relatives à l'indexation.
    /// </summary>
    private void Reload()
    {
        // The order matters: m_Model must be replaced before any list Reload, because each list
        // rebuilds from it.
        try
        {
            IsEnabled = false;
            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.IOeuvreDomainService>())
            {
                // Replaces the whole record. List items built before this still point at the old
                // instance until their list reloads.
                m_Model = serviceHolder.Proxy.GetIndexationData(m_IdOeuvre);
            }
            m_Theme.Reload();
            m_Genre.Reload();
            m_Dewey.Reload();
            m_Public.Reload();
            // The lexicon and vedette lists get their data passed in, rather than reading the
            // parent's model.
            m_Lexiques.Reload(m_Model.Lexiques);
            m_Vedettes.Reload(m_Model.Vedettes);
            IsEnabled = true;
			// Cleared last, because clearing and refilling the lists raises collection changes
			// whose handlers set IsChanged to true.
			IsChanged = false;
        }
        catch (Exception ex)
        {
            // After a failure IsEnabled stays false and IsChanged is left as it was.
            ExceptionDialogViewModel.ShowDialog(ex);
        }
    }

	#region Sauvegarde
	/// <summary>
	/// Enregistre les modifications apportées au workspace.
	/// </summary>
	private void Save()
	{
		// Enregistrement des liens
		try
		{
			IsEnabled = false;

			using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.IOeuvreDomainService>())
			{
				// Sends the whole model. The list view models have already written every edit into
				// it, so nothing is gathered from the lists here.
				serviceHolder.Proxy.UpdateIndexationData(m_Model);
			}
			// Raised only after the service call returns. The event starts with an empty delegate,
			// so invoking it needs no null test.
			FicheChanged(this, null);
			IsChanged = false;
		}
		catch(OptimisticLockViolationException ex)
		{
			// A concurrency conflict gets its own error display. IsChanged stays true, so the
			// edits remain pending and Save stays available.
			UIVisualizerService.ShowExceptionError(ex, true);
		}
		catch (Exception ex)
		{
			ExceptionDialogViewModel.ShowDialog(ex);
		}
	}

    /// <summary>
    /// Permet de déterminer si toutes les composantes de l'indexation sont dans un état valide.
    /// </summary>
    public bool IsValid
    {
        // Theme links are not checked. Each shown link item's IsValid returns true, so with these
        // item classes the result is true for any content, including empty lists.
        get
        {
            if (!m_Genre.IsValid)
            {
                return false;
            }

            if (!m_Dewey.IsValid)
            {
                return false;
            }

            if (!m_Public.IsValid)
            {
                return false;
            }

            return true;
        }
    }


	public ICommand SaveCommand
	{
		get
		{
			if (m_SaveCommand == null)
			{
				// Save is offered only when something changed and the lists are valid.
				m_SaveCommand = new DelegateCommand(Save, () => IsChanged && IsValid);
			}
			return m_SaveCommand;
		}
	}

	public ICommand ReloadCommand
	{
		get
		{
			if (m_ReloadCommand == null)
			{
				m_ReloadCommand = new DelegateCommand(Reload);
			}
			return m_ReloadCommand;
		}
	}

	#endregion

	public override string Error
	{
		get
		{
			// Combines the column errors for the Genre, Dewey and Public properties.
			return this.ConcatenatedColumnErrors("Genre", "Dewey", "Public");
		}
	}

	public override string this[string columnName]
	{
		get
		{
			// No column reports an error of its own.
			return null;
		}
	}


	/// <summary>
	/// One theme link. It keeps the theme id and a reference to the shared model, so changing Id
	/// rewrites the matching entry of m_Model.Theme.
	/// </summary>
	public class LienThemeViewModel
		: RankedListItemViewModel<LiensThemeViewModel>
	{
		#region Fields
		private readonly IndexationData m_Model;

		private int m_Id;

		#endregion

		#region Constructors
		public LienThemeViewModel(LiensThemeViewModel parentViewModel, IndexationData model, int id)
			: base(parentViewModel)
		{
			this.m_Model = model;
			this.m_Id = id;
		}
		#endregion

		#region Methods
        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienTheme.
        /// </summary>
        internal void ReevaluateProperties()
        {
            OnPropertyChanged("IsValid");
        }
		#endregion

		#region Properties

		public int Id
		{
			get
			{
				return this.m_Id;
			}

			set
			{
				if(this.m_Id != value)
				{
					// The old id's slot is found before m_Id is overwritten. The chained
					// assignment then writes the new value to both the model slot and the field.
					// Example: Theme [3, 7] with this Id 7 set to 9 gives index 1 and Theme [3,
					// 9]. The lookup relies on ids being unique, which Add and Edit keep by
					// refusing an id already linked.
					int index = this.m_Model.Theme.IndexOf(this.m_Id);
					this.m_Model.Theme[index] = this.m_Id = value;
                    ReevaluateProperties();
					this.OnPropertyChanged("Id");
					this.OnPropertyChanged("Libelle");
				}
			}
		}

        public bool IsValid
        {
            get
            {
                return true;
            }
        }

		public string Libelle
		{
			get
			{
				// Looks the theme up by id in the cached indexation tables and shows it as "code -
				// label".
				var row = InstanceData.Instance.Indexation.Theme[Id];

				return string.Format("{0} - {1}", row.Code, row.Libelle);
			}
		}
		#endregion
	}



	/// <summary>
	/// The theme link list. Its collection changes run the parent's full ReevaluateAll, which marks
	/// the fiche as changed.
	/// </summary>
	public class LiensThemeViewModel
		: RankedListViewModel<LienThemeViewModel>
	{
		#region Fields
		private readonly OeuvreIndexationViewModel m_ParentViewModel;
		#endregion

		#region Constructors
		public LiensThemeViewModel(OeuvreIndexationViewModel parentViewModel)
		{
			this.m_ParentViewModel = parentViewModel;
			List.CollectionChanged += List_CollectionChanged;
		}

        #endregion

        #region Methods
        private void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
			m_ParentViewModel.ReevaluateAll();
        }

		public override bool CanAdd
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Opens the theme picker. On OK with a selection that is not already linked, the id is
        /// added to the model first and then an item is added to the list. That list change marks
        /// the fiche as changed.
        /// </summary>
        protected override void Add()
        {
            ThemePickerViewModel thp = new ThemePickerViewModel();

			// The dialog result is compared with true, so cancel and a null result are handled
			// alike.
			if(thp.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Nouveau thème", null, -1) == true)
            {
                if (thp.CheckedItem.HasValue)
                {
                    if (!m_ParentViewModel.m_Model.Theme.Contains(thp.CheckedItem.Value))
                    {
                        m_ParentViewModel.m_Model.Theme.Add(thp.CheckedItem.Value);
                        Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model, thp.CheckedItem.Value));
                    }
                }
            }
        }

		protected override bool CanEdit(LienThemeViewModel item)
		{
			return true;
		}

		protected override void Edit(LienThemeViewModel lien)
		{
			// The picker opens with the current theme id preselected.
			var viewModel = new ThemePickerViewModel(lien.Id);

			if(viewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Edition du thème", null, -1) == true)
			{
				// CheckedItem.Value is read without a HasValue test, unlike in Add. A theme that
				// is already linked is refused, so the model keeps each theme id only once.
				if (!m_ParentViewModel.m_Model.Theme.Contains(viewModel.CheckedItem.Value))
				{
					// Setting Id rewrites the model slot in place. The list itself does not change
					// and raises no collection event, so ReevaluateAll is called explicitly to
					// mark the fiche as changed.
					lien.Id = viewModel.CheckedItem.Value;
					m_ParentViewModel.ReevaluateAll();
				}
			}
		}

        protected override bool CanDelete(LienThemeViewModel item)
        {
            return true;
        }

        protected override void Delete(LienThemeViewModel item)
        {
            // The view list is updated first, then the id is removed from the model so the next
            // Save drops the link.
            base.Delete(item);
            m_ParentViewModel.m_Model.Theme.Remove(item.Id);
            m_ParentViewModel.ReevaluateAll();
        }

		public void Reload()
		{
			// Rebuilds one item per model id, in model order. Each Add raises a collection change,
			// which is why the parent resets IsChanged after all lists reload.
			List.Clear();
			foreach (int id in m_ParentViewModel.m_Model.Theme)
			{
				Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model, id));
			}
		}
		#endregion

	}

    /// <summary>
    /// One genre link. Like the theme link, it rewrites its slot in m_Model.Genre when Id changes.
    /// </summary>
    public class LienGenreViewModel
        : RankedListItemViewModel<LiensGenreViewModel>
    {
        #region Fields
        private readonly IndexationData m_Model;

        private int m_Id;

        #endregion

        #region Constructors
        public LienGenreViewModel(LiensGenreViewModel parentViewModel, IndexationData model, int id)
            : base(parentViewModel)
        {
            this.m_Model = model;
            m_Id = id;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienGenre.
        /// </summary>
        internal void ReevaluateProperties()
        {
            OnPropertyChanged("IsValid");
        }

        #endregion

        #region Properties
        public int Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                if (m_Id != value)
                {
                    // Same in-place slot rewrite as the theme link: find the old id's index, then
                    // write the new id to both the model and the field.
                    int index = m_Model.Genre.IndexOf(m_Id);
                    m_Model.Genre[index] = m_Id = value;
                    ReevaluateProperties();
                    OnPropertyChanged("Id");
                    OnPropertyChanged("Libelle");
                }
            }
        }


        public bool IsValid
        {
            get
            {
                return true;
            }
        }


        public string Libelle
        {
            get
            {
                // Shown as "code - label" from the cached genre table.
                var row = InstanceData.Instance.Indexation.Genre[Id];

				return string.Format("{0} - {1}", row.Code, row.Libelle);
            }
        }


        #endregion
    }

    /// <summary>
    /// The genre link list. Its collection changes call ReevaluatePublic rather than ReevaluateAll,
    /// so the Dewey and genre items are not refreshed.
    /// </summary>
    public class LiensGenreViewModel
        : RankedListViewModel<LienGenreViewModel>
    {
        #region Fields
        private readonly OeuvreIndexationViewModel m_ParentViewModel;
        #endregion

        #region Constructors
        public LiensGenreViewModel(OeuvreIndexationViewModel parentViewModel)
        {
            m_ParentViewModel = parentViewModel;
            List.CollectionChanged += List_CollectionChanged;
        }
        #endregion

        private void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            m_ParentViewModel.ReevaluatePublic();
        }
        #region Methods

		public override bool CanAdd
		{
			get
			{
				return true;
			}
		}

        protected override void Add()
        {
            // The genre picker receives a ToList copy of the genres already linked, so it gets its
            // own list, not the model's.
            var viewModel = new GenrePickerViewModel(true, false, default(int?), default(int?), false, false, null, true,
                                                     m_ParentViewModel.m_Model.Genre.ToList());

            if (viewModel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Nouveau mot clé", null, -1) == true)
            {
                // The selection is taken only when present and not yet linked, which keeps each
                // genre id unique in the model.
                if (viewModel.CheckedItem.HasValue && !m_ParentViewModel.m_Model.Genre.Contains(viewModel.CheckedItem.Value))
                {
                    m_ParentViewModel.m_Model.Genre.Add(viewModel.CheckedItem.Value);
                    Add(new LienGenreViewModel(this, m_ParentViewModel.m_Model, viewModel.CheckedItem.Value));
                }
            }
        }

        protected override bool CanEdit(LienGenreViewModel item)
        {
            return true;
        }

		protected override void Edit(LienGenreViewModel item)
        {
            // The picker opens with the current genre and the linked genres.
            var viewModel = new GenrePickerViewModel(true, false, item.Id, m_ParentViewModel.m_Model.Genre.ToList());

            if (viewModel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Edition du genre", null, -1) == true)
            {
                if (!m_ParentViewModel.m_Model.Genre.Contains(viewModel.CheckedItem.Value))
                {
                    // The Id change edits the model in place without a collection event, so
                    // ReevaluatePublic is called to mark the fiche as changed.
                    item.Id = viewModel.CheckedItem.Value;
                    m_ParentViewModel.ReevaluatePublic();
                }
            }
        }

        protected override void Delete(LienGenreViewModel item)
        {
            // After the view item goes, the genre id is removed from the model so the next Save
            // drops it.
            base.Delete(item);
            m_ParentViewModel.m_Model.Genre.Remove(item.Id);
        }

        public void Reload()
        {
            List.Clear();
            foreach (int id in m_ParentViewModel.m_Model.Genre)
            {
                Add(new LienGenreViewModel(this, m_ParentViewModel.m_Model, id));
            }
        }

        /// <summary>
        /// True only when every item is valid. An empty list is valid.
        /// </summary>
        public bool IsValid
        {
            get 
            {
                foreach (LienGenreViewModel lien in List)
                {
                    if (!lien.IsValid)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienGenre.
        /// </summary>
        public void ReevaluateProperties()
        {
            foreach (LienGenreViewModel lien in List)
            {
                lien.ReevaluateProperties();
            }
        }
        #endregion

    }

	/// <summary>
	/// One Dewey link. It wraps the LienDewey object held in the model's Dewey list and edits that
	/// object's fields directly, so no index lookup is needed, unlike the int-based links.
	/// </summary>
	public class LienDeweyViewModel
		: RankedListItemViewModel<LiensDeweyViewModel>
	{
		#region Fields
		private readonly IndexationData m_Model;

        private readonly LienDewey m_LienDewey;

		#endregion

		#region Constructors
		public LienDeweyViewModel(LiensDeweyViewModel parentViewModel, IndexationData model, LienDewey lienDewey)
			: base(parentViewModel)
		{
			m_Model = model;
            m_LienDewey = lienDewey;
		}
		#endregion

		#region Methods
        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienDewey.
        /// </summary>
        internal void ReevaluateProperties()
        {
            OnPropertyChanged("IsValid");
        }

        /// <summary>
        /// The Dewey code for the current IdDewey, used as the key for every literature-country
        /// lookup. It is read on each access, so it follows IdDewey changes.
        /// </summary>
        private string DeweyCode
        {
            get { return InstanceData.Instance.Indexation.GetDeweyCode(m_LienDewey.IdDewey); }
        }
        #endregion

        #region Properties
        internal LienDewey LienDewey
        {
            get
            {
                return m_LienDewey;
            }

            // The fields are copied into the existing LienDewey instead of replacing the
            // reference. The model list holds that instance, so this write reaches the data that
            // is saved. Each property setter raises its own notifications. CodePaysLitterature is
            // copied too, since the old country may not apply to the new code.
            set
            {
                // Written to the field directly, not through the CodePaysLitterature setter, so
                // the picked value is stored without the AssignCodePaysLitterature mapping.
                m_LienDewey.CodePaysLitterature = value.CodePaysLitterature;
                OnPropertyChanged("CodePaysLitterature");
                OnPropertyChanged("Libelle");
                OnPropertyChanged("LibelleAndPays");
                // The remaining fields go through their setters, which skip unchanged values and
                // raise notifications only for what changed.
                IdDewey = value.IdDewey;
                IdNotationGeographique = value.IdNotationGeographique;
                OeuvreOuCritique = value.OeuvreOuCritique;
            }
        }

        public int IdDewey
        {
            get
            {
                return m_LienDewey.IdDewey;
            }

            set
            {
                // A new Dewey code can change which literature countries apply, so
                // HasCodePaysLitterature and CodesPaysLitterature are raised too.
                // ReevaluateProperties raises IsValid.
                if (m_LienDewey.IdDewey != value)
                {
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
            get
            {
                return m_LienDewey.IdNotationGeographique;
            }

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
            get
            {
                return m_LienDewey.OeuvreOuCritique;
            }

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
                return true;
            }
        }

		public string Libelle
		{
			get
			{
                // The display text is the country code and a space when a country code is set,
                // then the code for the Dewey, geographic notation and oeuvre-or-critique
                // combination, " - ", and its label. Example: country "AB", code "C" and label "D"
                // give "AB C - D"; without a country, "C - D".
                string deweyIndiceNgOcCode = InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(IdDewey, IdNotationGeographique, OeuvreOuCritique);
                string deweyIndiceNgLibelle = InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(IdDewey, IdNotationGeographique);

                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrEmpty(m_LienDewey.CodePaysLitterature))
                {
                    sb.Append(m_LienDewey.CodePaysLitterature).Append(" ");
                }
                sb.Append(deweyIndiceNgOcCode).Append(" - ").Append(deweyIndiceNgLibelle);

                return sb.ToString();
            }
		}

        public string LibelleAndPays
        {
            get
            {
                // Looks up the country's label for the current Dewey code and appends it in
                // parentheses only when it is neither null nor empty.
                string paysLibelle = IndexationTableData.GetLibellePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);

                StringBuilder sb = new StringBuilder();
                sb.Append(Libelle);
                if (!string.IsNullOrEmpty(paysLibelle))
                {
                    sb.Append(" (").Append(paysLibelle).Append(")");
                }

                return sb.ToString();
            }
        }

        public bool HasCodePaysLitterature
        {
            // True whenever the Dewey code has a country table, even an empty one, since only null
            // counts as none.
            get { return CodesPaysLitterature != null; }
        }

        public IdLibelle<String>[] CodesPaysLitterature
        {
            get { return IndexationTableData.GetCodesPaysLitterature(DeweyCode); }
        }

        public string CodePaysLitterature
        {
            get
            {
                // Returns the stored code as mapped by GetCodePaysLitterature for the current
                // Dewey code, not the raw field.
                return IndexationTableData.GetCodePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);
            }

            set
            {
                // Compared with the mapped getter value. The stored value is the result of
                // AssignCodePaysLitterature for the current Dewey code. The parent list listens
                // for this property name to mark the fiche as changed.
                if (value != CodePaysLitterature)
                {
                    m_LienDewey.CodePaysLitterature = IndexationTableData.AssignCodePaysLitterature(DeweyCode, value);
                    OnPropertyChanged("CodePaysLitterature");
                    OnPropertyChanged("Libelle");
                    OnPropertyChanged("LibelleAndPays");
                }
            }
        }

		#endregion
	}

	/// <summary>
	/// The Dewey link list. Collection changes mark the fiche as changed directly, and per-item
	/// country edits are caught through each item's PropertyChanged.
	/// </summary>
	public class LiensDeweyViewModel
		: RankedListViewModel<LienDeweyViewModel>
	{
		#region Fields
		private readonly OeuvreIndexationViewModel m_ParentViewModel;
		#endregion

		#region Constructors
        public LiensDeweyViewModel(OeuvreIndexationViewModel parentViewModel)
        {
            m_ParentViewModel = parentViewModel;
            List.CollectionChanged += List_CollectionChanged;
        }
        #endregion

        private void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            m_ParentViewModel.IsChanged = true;
        }

        /// <summary>
        /// Two links match when both IdDewey and IdNotationGeographique are equal. OeuvreOuCritique
        /// and the country code are ignored, so a link that differs only in those is refused.
        /// </summary>
        private bool Exists(LienDewey lienDewey)
        {
            foreach (LienDewey ld in m_ParentViewModel.m_Model.Dewey)
            {
                if (ld.IdDewey == lienDewey.IdDewey && ld.IdNotationGeographique == lienDewey.IdNotationGeographique)
                {
                    return true;
                }
            }

            return false;
        }


        #region Methods

		public override bool CanAdd
		{
			get
			{
				return true;
			}
		}

		protected override void Add()
		{
			var viewModel = new DeweyPickerViewModel();

            // CheckedItem is a LienDewey object. A null selection is ignored like a cancel.
            if (viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Nouvelle Dewey", null, -1) == true && viewModel.CheckedItem != null)
			{
                if (!Exists(viewModel.CheckedItem))
                {
                    // The picked object itself is added to the model and wrapped, so later edits
                    // through the item reach that model entry.
                    m_ParentViewModel.m_Model.Dewey.Add(viewModel.CheckedItem);
                    LienDeweyViewModel item = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, viewModel.CheckedItem);
                    // Country code changes do not touch the collection, so the list listens to
                    // each item to mark the fiche as changed.
                    item.PropertyChanged += Item_PropertyChanged;
                    Add(item);
                }
            }
        }

		protected override bool CanEdit(LienDeweyViewModel item)
		{
			return true;
		}

		protected override void Edit(LienDeweyViewModel item)
		{
			// Unlike the other Edit methods, the picker opens without the current value.
			DeweyPickerViewModel viewModel = new DeweyPickerViewModel();

			if (viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Edition de la Dewey", null, -1) == true)
			{
                if (viewModel.CheckedItem != null && !Exists(viewModel.CheckedItem))
                {
                    // Copies the picked fields into the existing LienDewey. ReevaluateAll then
                    // marks the fiche as changed, since no collection event fires.
                    item.LienDewey = viewModel.CheckedItem;
                    m_ParentViewModel.ReevaluateAll();
                }
			}
		}

		protected override void Delete(LienDeweyViewModel item)
		{
            // Unsubscribes first, so a removed item no longer reaches this list.
            item.PropertyChanged -= Item_PropertyChanged;
            base.Delete(item);
            // Removes the LienDewey this item wraps from the model.
            m_ParentViewModel.m_Model.Dewey.Remove(item.LienDewey);
		}

        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only country code changes mark the fiche as changed here. Dewey changes made through
            // Edit are covered by ReevaluateAll.
            if (e.PropertyName == "CodePaysLitterature")
            {
                m_ParentViewModel.IsChanged = true;
            }
        }

		public void Reload()
		{
            // Detaches the handlers from the old items before the list is cleared and rebuilt, so
            // discarded items are not kept linked to this list.
            foreach (LienDeweyViewModel item in List)
            {
                item.PropertyChanged -= Item_PropertyChanged;
            }

			List.Clear();
			foreach (LienDewey lienDewey in m_ParentViewModel.m_Model.Dewey)
			{
                LienDeweyViewModel item = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, lienDewey);
                item.PropertyChanged += Item_PropertyChanged;
				Add(item);
			}
		}

        public bool IsValid
        {
            get 
            {
                foreach (LienDeweyViewModel item in List)
                {
                    if (!item.IsValid)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienDewey.
        /// </summary>
        public void ReevaluateProperties()
        {
            // Makes each Dewey item raise IsValid again.
            foreach (LienDeweyViewModel item in List)
            {
                item.ReevaluateProperties();
            }
        }
        #endregion
    }

    /// <summary>
    /// One public link. It rewrites its slot in m_Model.Public when Id changes.
    /// </summary>
    public class LienPublicViewModel
        : RankedListItemViewModel<LiensPublicViewModel>
    {
        #region Fields
        private readonly IndexationData m_Model;

        private int m_Id;

        #endregion
        #region Constructors
        public LienPublicViewModel(LiensPublicViewModel parentViewModel, IndexationData model, int id)
            : base(parentViewModel)
        {
            m_Model = model;

            m_Id = id;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienPublic.
        /// </summary>
        internal void ReevaluateProperties()
        {
            OnPropertyChanged("IsValid");
        }
        #endregion
        
        #region Properties
        public int Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                if (m_Id != value)
                {
                    // Same in-place slot rewrite: the old id's index is found before the new id
                    // replaces it in both the model and the field.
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
            get
            {
                return true;
            }
        }

        public string Libelle
        {
            get
            {
                // Shown as "code - label" from the cached public table.
                var row = InstanceData.Instance.Indexation.Public[Id];

				return string.Format("{0} - {1}", row.Code, row.Libelle);
            }
        }

        #endregion

    }

    /// <summary>
    /// The public link list. Collection changes mark the fiche as changed directly.
    /// </summary>
    public class LiensPublicViewModel
        : RankedListViewModel<LienPublicViewModel>
    {
        #region Fields
        private readonly OeuvreIndexationViewModel m_ParentViewModel;
        #endregion

        #region Constructors
        public LiensPublicViewModel(OeuvreIndexationViewModel parentViewModel)
        {
            m_ParentViewModel = parentViewModel;
            List.CollectionChanged += List_CollectionChanged;
        }

        private void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            m_ParentViewModel.IsChanged = true;
        }
        #endregion

        #region Methods

		public override bool CanAdd
		{
			get
			{
				return true;
			}
		}

		protected override void Add()
		{
            // Passing null opens the picker without a preselected public.
            var viewModel = new PublicPickerViewModel(null);

            if (viewModel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Nouveau public", null, -1) == true)
            {
                // The selection is added only when present and not yet linked, which keeps ids
                // unique for the slot lookup in LienPublicViewModel.Id.
                if (viewModel.CheckedItem.HasValue && !m_ParentViewModel.m_Model.Public.Contains(viewModel.CheckedItem.Value))
                {
                    m_ParentViewModel.m_Model.Public.Add(viewModel.CheckedItem.Value);
                    Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, viewModel.CheckedItem.Value));
                }
            }
        }

        protected override bool CanEdit(LienPublicViewModel item)
        {
            return true;
        }

        protected override void Edit(LienPublicViewModel item)
        {
            // The picker opens with the current public preselected.
            var viewModel = new PublicPickerViewModel(item.Id);

            if (viewModel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Edition du public", null, -1) == true)
            {
                if (!m_ParentViewModel.m_Model.Public.Contains(viewModel.CheckedItem.Value))
                {
                    // The in-place Id change raises no collection event, so ReevaluateAll marks
                    // the fiche as changed.
                    item.Id = viewModel.CheckedItem.Value;
                    m_ParentViewModel.ReevaluateAll();
                }
            }
        }

        protected override void Delete(LienPublicViewModel item)
        {
            // Here the model is updated before base.Delete, the reverse of the theme, genre and
            // Dewey lists.
            m_ParentViewModel.m_Model.Public.Remove(item.Id);
            base.Delete(item);
        }

        public void Reload()
        {
            // Rebuilds one item per model id. Each Add marks the fiche as changed, which Reload in
            // the parent then resets.
            List.Clear();
            foreach (int id in m_ParentViewModel.m_Model.Public)
            {
                Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, id));
            }
        }

        /// <summary>
        /// True only when every public item is valid. An empty list is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (LienPublicViewModel lien in List)
                {
                    if (!lien.IsValid)
                    {
                        return false;
                    }
                }

                return true;

            }
        }

        /// <summary>
        /// Permet de réévaluer les propriétés de la vue LienPublic.
        /// </summary>
        public void ReevaluateProperties()
        {
            foreach (LienPublicViewModel lien in List)
            {
                lien.ReevaluateProperties();
            }
        }
        #endregion

    }
}
}
