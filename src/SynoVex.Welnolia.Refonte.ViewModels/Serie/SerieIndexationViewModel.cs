/*
 * Edits the indexation of one serie: its themes, genres, Dewey entries and publics. All four are
 * held in one IndexationData that is fetched from, and written back to, the serie domain service
 * by the serie id. The outer view model owns that model. Four nested list view models read and
 * change it through their parent reference, keeping the model lists and their own item lists in
 * step on each add, edit, delete and reload. Each item view model wraps one entry: an id for
 * themes, genres and publics, or a LienDewey object for Dewey entries. Changes reach the parent's
 * IsChanged flag through the lists' PropertyChanged events and, for the Dewey and public lists,
 * through their collection and item events.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	using System;
	using System.Collections.Specialized;
	using System.Linq;
	using SynoVex.Welnolia.Refonte.ClientLayer;
	using SynoVex.Welnolia.Refonte.ClientLayer.Services;
	using SynoVex.Welnolia.Refonte.DataContracts;
	using SynoVex.Welnolia.Refonte.DataContracts.Data;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
	using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
	using SynoVex.Welnolia.Refonte.ServiceContracts;
	using SynoVex.Welnolia.Refonte.Shared;
	using SynoVex.Welnolia.Refonte.Shared.TableData;
	using SynoVex.Utility.ViewModels;
	using System.Collections.Generic;
	using System.Text;

	public class SerieIndexationViewModel : FichePartEditViewModelBase
	{
		/// <summary>
		/// Key of the serie, passed to both GetIndexationData and UpdateIndexationData.
		/// </summary>
		private readonly int m_IdSerie;
		private readonly LiensThemeViewModel m_Theme;
		private readonly LiensGenreViewModel m_Genre;
		private readonly LiensDeweyViewModel m_Dewey;
		private readonly LiensPublicViewModel m_Public;

		/// <summary>
		/// Replaced on each reload; item view models keep the instance that was current when they
		/// were built, which is why each list rebuilds its items after the fetch.
		/// </summary>
		private IndexationData m_Model;

		public SerieIndexationViewModel(int idSerie)
		{
			m_IdSerie = idSerie;

			// The four lists are created and subscribed before Reload is called, because
			// ReloadImplementation calls Reload on each of them and would find null fields
			// otherwise.
			m_Theme = new LiensThemeViewModel(this);
			m_Theme.PropertyChanged += Indexation_PropertyChanged;

			m_Dewey = new LiensDeweyViewModel(this);
			m_Dewey.PropertyChanged += Indexation_PropertyChanged;

			m_Genre = new LiensGenreViewModel(this);
			m_Genre.PropertyChanged += Indexation_PropertyChanged;

			m_Public = new LiensPublicViewModel(this);
			m_Public.PropertyChanged += Indexation_PropertyChanged;

			Reload();
		}

		/// <summary>
		/// Any property change raised by one of the four lists marks the whole part as changed,
		/// whatever the property name.
		/// </summary>
		private void Indexation_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			IsChanged = true;
		}

		#region indexPicker properties
		public LiensThemeViewModel Theme
		{
			get
			{
				return m_Theme;
			}
		}

		public LiensGenreViewModel Genre
		{
			get
			{
				return m_Genre;
			}
		}

		public LiensDeweyViewModel Dewey
		{
			get
			{
				return m_Dewey;
			}
		}

		public LiensPublicViewModel Public
		{
			get
			{
				return m_Public;
			}
		}
		#endregion

		/// <summary>
		/// The model is fetched and the service holder disposed before the lists rebuild. Each
		/// list's Reload enumerates m_Model, so rebuilding first would fill the lists from the
		/// previous data.
		/// </summary>
		protected override bool ReloadImplementation()
		{
			using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
			{
				m_Model = serviceHolder.Proxy.GetIndexationData(m_IdSerie);
			}
			m_Theme.Reload();
			m_Genre.Reload();
			m_Dewey.Reload();
			m_Public.Reload();
			return true;
		}

		/// <summary>
		/// Sends the full IndexationData for the serie rather than a difference, and tags the
		/// returned change info as an indexation change.
		/// </summary>
		protected override EventArgs SaveImplementation()
		{
			using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
			{
				serviceHolder.Proxy.UpdateIndexationData(m_IdSerie, m_Model);
			}
			return new SerieChangedExtraInfo { Change = SerieChangedExtraInfo.ChangeType.Indexation };
		}

		protected override void ClearImplementation()
		{
		}

		/// <summary>
		/// Always null: no object-level error is reported for this part.
		/// </summary>
		public override string Error
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null for every column name, so no field is flagged.
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				return null;
			}
		}

		#region Theme ViewModels
		/// <summary>
		/// Wraps one theme id stored in IndexationData.Theme, the list it writes back to when its
		/// id changes.
		/// </summary>
		public class LienThemeViewModel : RankedListItemViewModel<LiensThemeViewModel>
		{
			private readonly IndexationData m_Model;

			private int m_Id;

			public LienThemeViewModel(LiensThemeViewModel parentViewModel, IndexationData model, int id)
				: base(parentViewModel)
			{
				m_Model = model;
				m_Id = id;
			}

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
						// The old id is looked up and overwritten at the same position, so the
						// theme keeps its place in the order. In the chained assignment m_Id takes
						// the new value first, and that value is then stored in the model list.
						int index = m_Model.Theme.IndexOf(m_Id);
						m_Model.Theme[index] = m_Id = value;
						OnPropertyChanged("Id");
						OnPropertyChanged("Libelle");
					}
				}
			}


			public string Libelle
			{
				get
				{
					// Label from the shared theme table: code "A1" and libelle "Roman" give "A1 -
					// Roman". It is raised again on each Id change, since it depends on Id.
					Theme obj = InstanceData.Instance.Indexation.Theme[Id];
					return string.Format("{0} - {1}", obj.Code, obj.Libelle);
				}
			}
		}

		public class LiensThemeViewModel : RankedListViewModel<LienThemeViewModel>
		{
			private readonly SerieIndexationViewModel m_ParentViewModel;

			public LiensThemeViewModel(SerieIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
			}

			public override bool CanAdd
			{
				get
				{
					// At most three themes: with two in the list Add stays available, and with
					// three it is refused.
					return List.Count < 3;
				}
			}

			protected override void Add()
			{
				var picker = new ThemePickerViewModel();
				// A theme is added only when the dialog returns true, an item is checked and the
				// id is not already in the model. The model list is updated before the view list,
				// so both keep the same order.
				if (picker.ExecuteDialog(ViewNames.ThemePicker, DialogChildWindowNames.DialogWindow, "Nouveau thème", null, -1) == true)
				{
					if (picker.CheckedItem.HasValue)
					{
						int idTheme = picker.CheckedItem.Value;
						if (!m_ParentViewModel.m_Model.Theme.Contains(idTheme))
						{
							m_ParentViewModel.m_Model.Theme.Add(idTheme);
							Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model, idTheme));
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
				var picker = new ThemePickerViewModel(lien.Id);
				if (picker.ExecuteDialog(ViewNames.ThemePicker, DialogChildWindowNames.ExtendibleDialogWindow, "Edition du thème", null, -1) == true)
				{
					int idTheme = picker.CheckedItem.Value;
					// A pick already present in the model is ignored, including the item's own
					// current id, so no theme appears twice; SignalChanged runs only after an
					// actual change.
					if (!m_ParentViewModel.m_Model.Theme.Contains(idTheme))
					{
						lien.Id = idTheme;
						SignalChanged();
					}
				}
			}

			protected override void Delete(LienThemeViewModel item)
			{
				// Removes the id from the model before the base class removes the view item.
				// Remove drops the first match, which is the only one, since adds and edits reject
				// ids already present.
				m_ParentViewModel.m_Model.Theme.Remove(item.Id);
				base.Delete(item);
			}

			public void Reload()
			{
				// Rebuilds the items from scratch in model order, each one bound to the current
				// model instance.
				List.Clear();
				foreach (int id in m_ParentViewModel.m_Model.Theme)
				{
					Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model, id));
				}
			}
		}
		#endregion

		#region Genre ViewModels
		public class LienGenreViewModel : RankedListItemViewModel<LiensGenreViewModel>
		{
			private readonly IndexationData m_Model;

			private int m_Id;

			public LienGenreViewModel(LiensGenreViewModel parentViewModel, IndexationData model, int id)
				: base(parentViewModel)
			{
				m_Model = model;
				m_Id = id;
			}

			/// <summary>
			/// Raises IsValid so bindings re-read it; item validity is constant here, so this only
			/// refreshes the display.
			/// </summary>
			internal void ReevaluateProperties()
			{
				OnPropertyChanged("IsValid");
			}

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
					var obj = InstanceData.Instance.Indexation.Genre[Id];
					return string.Format("{0} - {1}", obj.Code, obj.Libelle);
				}
			}
		}

		public class LiensGenreViewModel : RankedListViewModel<LienGenreViewModel>
		{
			private readonly SerieIndexationViewModel m_ParentViewModel;

			public LiensGenreViewModel(SerieIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
				List.CollectionChanged += List_CollectionChanged;
			}

			private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
			}

			protected override bool CanEdit(LienGenreViewModel item)
			{
				return true;
			}

			protected override void Edit(LienGenreViewModel item)
			{
				// The picker gets the current genre id and a copy of the model's genre ids made
				// with ToList, so the model list itself is not what the dialog receives.
				var picker = new GenrePickerViewModel(true, false, null, item.Id, m_ParentViewModel.m_Model.Genre.ToList());
				if (picker.ExecuteDialog(ViewNames.GenrePicker, DialogChildWindowNames.ExtendibleDialogWindow, "Edition du genre", null, -1) == true &&
				    !m_ParentViewModel.m_Model.Genre.Contains(picker.CheckedItem.Value))
					item.Id = picker.CheckedItem.Value;
			}

			public override bool CanAdd
			{
				get
				{
					return true;
				}
			}

			protected override void Add()
			{
				// Genres have no count limit. The same guards as for themes apply: dialog
				// accepted, item checked, id not yet present.
				var picker = new GenrePickerViewModel(true, false, null, null, false, false, null, true, m_ParentViewModel.m_Model.Genre.ToList());
				if (picker.ExecuteDialog(ViewNames.GenrePicker, DialogChildWindowNames.ExtendibleDialogWindow, "Nouveau mot clé", null, -1) == true &&
					picker.CheckedItem.HasValue && !m_ParentViewModel.m_Model.Genre.Contains(picker.CheckedItem.Value))
				{
					m_ParentViewModel.m_Model.Genre.Add(picker.CheckedItem.Value);
					Add(new LienGenreViewModel(this, m_ParentViewModel.m_Model, picker.CheckedItem.Value));
				}
			}

			protected override void Delete(LienGenreViewModel item)
			{
				// Here the view item is removed first and the model entry second, the reverse of
				// themes and publics.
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
			/// True when every item is valid, and also for an empty list; since each item returns
			/// true, the result is always true.
			/// </summary>
			public bool IsValid
			{
				get
				{
					foreach (var item in List)
					{
						if (!item.IsValid)
							return false;
					}
					return true;
				}
			}

			/// <summary>
			/// Pushes an IsValid refresh to every genre item.
			/// </summary>
			public void ReevaluateProperties()
			{
				foreach (var item in List)
					item.ReevaluateProperties();
			}
		}
		#endregion

		#region Dewey ViewModels
		public class LienDeweyViewModel : RankedListItemViewModel<LiensDeweyViewModel>
		{
			private readonly IndexationData m_Model;
			/// <summary>
			/// The same LienDewey instance as the one stored in the model's Dewey list: Add and
			/// Reload pass that object to both. The setters below therefore write straight into the
			/// model.
			/// </summary>
			private readonly LienDewey m_LienDewey;

			public LienDeweyViewModel(LiensDeweyViewModel parentViewModel, IndexationData model, LienDewey lienDewey)
				: base(parentViewModel)
			{
				m_Model = model;
				m_LienDewey = lienDewey;
			}

			/// <summary>
			/// Dewey code for the current IdDewey, used as the key for every country-of-literature
			/// lookup below.
			/// </summary>
			private string DeweyCode
			{
				get
				{
					return InstanceData.Instance.Indexation.GetDeweyCode(m_LienDewey.IdDewey);
				}
			}

			// for the dialog
			internal LienDewey LienDewey
			{
				get
				{
					return m_LienDewey;
				}
				// Copies the fields instead of replacing m_LienDewey. The instance held in
				// m_Model.Dewey stays the same one. CodePaysLitterature is copied as stored, with
				// its notifications raised here, since the old country may not apply to the new
				// code; the other fields go through their properties, which raise their own.
				set
				{
					m_LienDewey.CodePaysLitterature = value.CodePaysLitterature;
					OnPropertyChanged("CodePaysLitterature");
					OnPropertyChanged("Libelle");
					OnPropertyChanged("LibelleAndPays");
					IdDewey = value.IdDewey;
					IdNotationGeographique = value.IdNotationGeographique;
					OeuvreOuCritique = value.OeuvreOuCritique;
				}
			}

			internal void ReevaluateProperties()
			{
				OnPropertyChanged("IsValid");
			}

			public int IdDewey
			{
				get
				{
					return m_LienDewey.IdDewey;
				}
				set
				{
					// A new Dewey code can change which country codes apply, so
					// HasCodePaysLitterature and CodesPaysLitterature are raised along with the
					// labels.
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
					// The country code comes first when one is stored, then the code and the
					// label: country "FR", code "843" and libelle "Roman" give "FR 843 - Roman".
					var code = InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(IdDewey, IdNotationGeographique, OeuvreOuCritique);
					var libelle = InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(IdDewey, IdNotationGeographique);
					var sb = new StringBuilder();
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
					// Adds the country name in parentheses when the table gives one for this Dewey
					// code and stored country code, for example "FR 843 - Roman (France)".
					var libellePays = IndexationTableData.GetLibellePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);
					var sb = new StringBuilder();
					sb.Append(Libelle);
					if (!string.IsNullOrEmpty(libellePays))
						sb.Append(" (").Append(libellePays).Append(")");
					return sb.ToString();
				}
			}

			public bool HasCodePaysLitterature
			{
				get
				{
					// True when the table has a list of country codes for the current Dewey code;
					// a null list means no country applies to it.
					return CodesPaysLitterature != null;
				}
			}

			public IdLibelle<string>[] CodesPaysLitterature
			{
				get
				{
					return IndexationTableData.GetCodesPaysLitterature(DeweyCode);
				}
			}

			public string CodePaysLitterature
			{
				get
				{
					// The stored code is passed through the table for the current Dewey code, so
					// the value shown may differ from what m_LienDewey holds.
					return IndexationTableData.GetCodePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);
				}
				set
				{
					// The comparison uses the mapped value from the getter. What is stored is the
					// result of AssignCodePaysLitterature for the Dewey code, not necessarily
					// value itself.
					if (value != CodePaysLitterature)
					{
						m_LienDewey.CodePaysLitterature = IndexationTableData.AssignCodePaysLitterature(DeweyCode, value);
						OnPropertyChanged("CodePaysLitterature");
						OnPropertyChanged("Libelle");
						OnPropertyChanged("LibelleAndPays");
					}
				}
			}
		}

		public class LiensDeweyViewModel : RankedListViewModel<LienDeweyViewModel>
		{
			private readonly SerieIndexationViewModel m_ParentViewModel;

			public LiensDeweyViewModel(SerieIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
				// Every add, removal or clear of Dewey items marks the parent changed.
				List.CollectionChanged += List_CollectionChanged;
			}

			private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				m_ParentViewModel.IsChanged = true;
			}

			/// <summary>
			/// Two entries count as the same when both IdDewey and IdNotationGeographique match;
			/// OeuvreOuCritique and the country code are not compared.
			/// </summary>
			private bool Exists(LienDewey lienDewey)
			{
				foreach (LienDewey ld in m_ParentViewModel.m_Model.Dewey)
				{
					if (ld.IdDewey == lienDewey.IdDewey && ld.IdNotationGeographique == lienDewey.IdNotationGeographique)
						return true;
				}
				return false;
			}

			public override bool CanAdd
			{
				get
				{
					return true;
				}
			}

			protected override void Add()
			{
				var picker = new DeweyPickerViewModel(null, true, true, null, false, false, null);
				// The picked LienDewey is added to the model and then wrapped, so the item and the
				// model share it. The item is subscribed so that its country-code changes reach
				// IsChanged.
				if (picker.ExecuteDialog(ViewNames.DeweyPicker, DialogChildWindowNames.ExtendibleDialogWindow, "Nouvelle Dewey", null, -1) == true && picker.CheckedItem != null && !Exists(picker.CheckedItem))
				{
					m_ParentViewModel.m_Model.Dewey.Add(picker.CheckedItem);
					var item = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, picker.CheckedItem);
					item.PropertyChanged += Item_PropertyChanged;
					Add(item);
				}
			}

			protected override bool CanEdit(LienDeweyViewModel item)
			{
				return true;
			}

			protected override void Edit(LienDeweyViewModel item)
			{
				var picker = new DeweyPickerViewModel(null, true, true, null, false, false, null);
				// Exists also sees the entry being edited, so a pick with the same Dewey and
				// geographic notation is ignored even when only OeuvreOuCritique differs. An
				// accepted pick is copied into the existing instance.
				if (picker.ExecuteDialog(ViewNames.DeweyPicker, DialogChildWindowNames.DialogWindow, "Edition de la Dewey", null, -1) == true && picker.CheckedItem != null && !Exists(picker.CheckedItem))
				{
					item.LienDewey = picker.CheckedItem;
				}
			}

			protected override void Delete(LienDeweyViewModel item)
			{
				// Unsubscribes first so the removed item can no longer mark the parent changed.
				// The model entry is removed last, through the same LienDewey the item wraps.
				item.PropertyChanged -= Item_PropertyChanged;
				base.Delete(item);
				m_ParentViewModel.m_Model.Dewey.Remove(item.LienDewey);
			}

			void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
			{
				// Only CodePaysLitterature changes on an item mark the parent changed through this
				// handler; other item properties are not forwarded here.
				if (e.PropertyName == "CodePaysLitterature")
					m_ParentViewModel.IsChanged = true;
			}

			public void Reload()
			{
				// Old items are unsubscribed before the clear so the discarded view models stop
				// affecting IsChanged.
				foreach (var item in List)
					item.PropertyChanged -= Item_PropertyChanged;
				List.Clear();
				foreach (LienDewey lien in m_ParentViewModel.m_Model.Dewey)
				{
					var item = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, lien);
					item.PropertyChanged += Item_PropertyChanged;
					Add(item);
				}
			}

			/// <summary>
			/// True for an empty list and, since each item returns true, for any list.
			/// </summary>
			public bool IsValid
			{
				get
				{
					foreach (var item in List)
					{
						if (!item.IsValid)
							return false;
					}
					return true;
				}
			}

			public void ReevaluateProperties()
			{
				foreach (var item in List)
					item.ReevaluateProperties();
			}
		}
		#endregion

		#region Public ViewModels
		public class LienPublicViewModel : RankedListItemViewModel<LiensPublicViewModel>
		{
			private readonly IndexationData m_Model;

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
				get
				{
					return m_Id;
				}
				set
				{
					if (m_Id != value)
					{
						int index = m_Model.Public.IndexOf(m_Id);
						// Same in-place overwrite as for themes; here IsValid is raised after Id
						// and Libelle.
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
					var obj = InstanceData.Instance.Indexation.Public[Id];
					return string.Format("{0} - {1}", obj.Code, obj.Libelle);
				}
			}
		}

		public class LiensPublicViewModel : RankedListViewModel<LienPublicViewModel>
		{
			private readonly SerieIndexationViewModel m_ParentViewModel;

			public LiensPublicViewModel(SerieIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
				// Every add, removal or clear of public items marks the parent changed.
				List.CollectionChanged += List_CollectionChanged;
			}

			private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				m_ParentViewModel.IsChanged = true;
			}

			public override bool CanAdd
			{
				get
				{
					return true;
				}
			}

			protected override void Add()
			{
				// The picker receives the model's current genre ids along with no preselected
				// public. The add is guarded as for themes: dialog accepted, item checked, id not
				// yet present.
				var picker = new PublicPickerViewModel(null, m_ParentViewModel.m_Model.Genre, null);
				if (picker.ExecuteDialog(ViewNames.PublicPicker, DialogChildWindowNames.ExtendibleDialogWindow, "Nouveau public", null, -1) == true &&
					picker.CheckedItem.HasValue && !m_ParentViewModel.m_Model.Public.Contains(picker.CheckedItem.Value))
				{
					m_ParentViewModel.m_Model.Public.Add(picker.CheckedItem.Value);
					Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, picker.CheckedItem.Value));
				}
			}

			protected override bool CanEdit(LienPublicViewModel item)
			{
				return true;
			}

			protected override void Edit(LienPublicViewModel item)
			{
				// The current public id is preselected, and a pick already in the model, including
				// that same id, is ignored.
				var picker = new PublicPickerViewModel(null, m_ParentViewModel.m_Model.Genre, item.Id);
				if (picker.ExecuteDialog(ViewNames.PublicPicker, DialogChildWindowNames.ExtendibleDialogWindow, "Edition du public", null, -1) == true &&
					!m_ParentViewModel.m_Model.Public.Contains(picker.CheckedItem.Value))
					item.Id = picker.CheckedItem.Value;
			}

			protected override void Delete(LienPublicViewModel item)
			{
				// The model entry goes first, then the view item, as for themes.
				m_ParentViewModel.m_Model.Public.Remove(item.Id);
				base.Delete(item);
			}

			public void Reload()
			{
				List.Clear();
				// Rebuilds the public items in model order against the current model instance.
				foreach (int id in m_ParentViewModel.m_Model.Public)
				{
					Add(new LienPublicViewModel(this, m_ParentViewModel.m_Model, id));
				}
			}

			public bool IsValid
			{
				get
				{
					foreach (var item in List)
					{
						if (!item.IsValid)
							return false;
					}
					return true;
				}
			}

			public void ReevaluateProperties()
			{
				foreach (var item in List)
					item.ReevaluateProperties();
			}
		}
		#endregion
	}
}
