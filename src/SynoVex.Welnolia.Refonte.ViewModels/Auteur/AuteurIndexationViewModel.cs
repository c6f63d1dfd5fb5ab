/*
 * Loads an author's indexation data (theme ids and Dewey links) from IAuteurDomainService and
 * presents it as two ranked lists, each capped at three entries. The parent, both list view models
 * and every row share one AuteurIndexationData instance, and edits go straight into it: theme rows
 * overwrite their entry in IdTheme, and Dewey rows mutate the LienDewey objects held in the
 * model's Dewey list. SaveImplementation therefore sends back the same object that was loaded,
 * with no copy step. Reloading replaces the model first and then rebuilds both lists from it, and
 * any property change raised by either list marks the part as changed.
 */
using System;
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class AuteurIndexationViewModel : FichePartEditViewModelBase
	{
		private readonly int m_IdAuteur;
		private readonly LiensThemeViewModel m_Theme;
		private readonly LiensDeweyViewModel m_Dewey;

		private AuteurIndexationData m_Model;

		public AuteurIndexationViewModel(int idAuteur)
		{
			// Both lists are built before Reload because ReloadImplementation calls their Reload,
			// and they read the parent's m_Model through their m_ParentViewModel reference.
			m_IdAuteur = idAuteur;
			m_Theme = new LiensThemeViewModel(this);
			m_Theme.PropertyChanged += Indexation_PropertyChanged;
			m_Dewey = new LiensDeweyViewModel(this);
			m_Dewey.PropertyChanged += Indexation_PropertyChanged;
			Reload();
		}

		private void Indexation_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any notification from either list, including the whole-list ones raised by Add, Edit
			// or Delete, is treated as an unsaved edit.
			IsChanged = true;
		}

		public LiensThemeViewModel Theme
		{
			get { return m_Theme; }
		}

		public LiensDeweyViewModel Dewey
		{
			get { return m_Dewey; }
		}

		protected override bool ReloadImplementation()
		{
			using (ServiceHolder<IAuteurDomainService> auteurService = ServiceFactory.CreateService<IAuteurDomainService>())
			{
				// The model is replaced before the lists are rebuilt because both lists enumerate
				// m_ParentViewModel.m_Model; rebuilding first would show the previous data.
				m_Model = auteurService.Proxy.GetIndexationData(m_IdAuteur);
			}

			m_Theme.Reload();
			m_Dewey.Reload();

			OnPropertyChanged("Theme");
			OnPropertyChanged("Dewey");

			return true;
		}

		protected override void ClearImplementation()
		{
		}

		protected override EventArgs SaveImplementation()
		{
			using (ServiceHolder<IAuteurDomainService> auteurService = ServiceFactory.CreateService<IAuteurDomainService>())
			{
				// The model sent here is the one the rows have been editing in place since the
				// last reload.
				auteurService.Proxy.UpdateIndexationData(m_IdAuteur, m_Model);
			}
			return new AuteurChangedExtraInfo { Change = AuteurChangedExtraInfo.ChangeType.Indexation };
		}

		public override string Error
		{
			// No validation is done for this part, so Error and the indexer always return null.
			get { return null; }
		}

		public override string this[string columnName]
		{
			get { return null; }
		}

		#region Theme01ViewModel

		/// <summary>
		/// One row per theme id; m_Id mirrors one entry of the shared model's IdTheme list.
		/// </summary>
		public class LienThemeViewModel : RankedListItemViewModel<LiensThemeViewModel>
		{
			private readonly AuteurIndexationData m_Model;
			private int m_Id;

			public LienThemeViewModel(LiensThemeViewModel parentViewModel, AuteurIndexationData model, int id)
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
						// IndexOf finds the first match only, so this relies on IdTheme holding no
						// duplicates, which the Contains checks in Add and Edit keep true.
						int idx = m_Model.IdTheme.IndexOf(m_Id);
						// Overwriting in place keeps the row's rank: with IdTheme [4, 7], changing
						// row 7 to 9 finds index 1 and gives [4, 9].
						m_Model.IdTheme[idx] = m_Id = value;
						OnPropertyChanged("Id");
						OnPropertyChanged("Libelle");
					}
				}
			}

			public string Libelle
			{
				get
				{
					// The lookup uses the current Id, so Libelle follows each Id change; the
					// setter raises it for that reason.
					var theme = InstanceData.Instance.Indexation.Theme[Id];
					return string.Format("{0} - {1}", theme.Code, theme.Libelle);
				}
			}
		}

		#endregion

		#region Theme01ListViewModel

		public class LiensThemeViewModel : RankedListViewModel<LienThemeViewModel>
		{
			private readonly AuteurIndexationViewModel m_ParentViewModel;

			public LiensThemeViewModel(AuteurIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
			}

			public override bool CanAdd
			{
				// Add is offered only while fewer than three themes are listed.
				get { return List.Count < 3; }
			}

			protected override void Add()
			{
				var viewModel = new ThemePickerViewModel();
				bool? result = viewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Nouveau thème", height: -1);
				// A cancelled or closed dialog, or no checked item, leaves the list unchanged.
				if (result.HasValue && result.Value)
				{
					if (viewModel.CheckedItem.HasValue)
					{
						int idTheme = viewModel.CheckedItem.Value;
						// A theme already present is ignored without a message, which keeps the
						// ids in IdTheme unique.
						if (!m_ParentViewModel.m_Model.IdTheme.Contains(idTheme))
						{
							// The id is appended to the model and the row to the view list in the
							// same order, so row positions match IdTheme positions.
							m_ParentViewModel.m_Model.IdTheme.Add(idTheme);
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
				var viewModel = new ThemePickerViewModel(lien.Id);
				bool? result = viewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Edition du thème", height: -1);
				if (result.HasValue && result.Value)
				{
					int idTheme = viewModel.CheckedItem.Value;
					// Picking the row's own theme also fails this check, so confirming the dialog
					// unchanged does nothing.
					if (!m_ParentViewModel.m_Model.IdTheme.Contains(idTheme))
					{
						lien.Id = idTheme;
						SignalChanged();
					}
				}
			}

			protected override void Delete(LienThemeViewModel item)
			{
				// Removal is by value, which is unambiguous because ids are kept unique.
				m_ParentViewModel.m_Model.IdTheme.Remove(item.Id);
				base.Delete(item);
			}

			public void Reload()
			{
				// Rows are rebuilt one per id in model order; no per-row handlers are attached, so
				// there is nothing to detach here.
				List.Clear();
				foreach (int idTheme in m_ParentViewModel.m_Model.IdTheme)
				{
					Add(new LienThemeViewModel(this, m_ParentViewModel.m_Model, idTheme));
				}
			}
		}

		#endregion

		#region Dewey01ViewModel

		/// <summary>
		/// Wraps one LienDewey from the model's Dewey list; the field holds that same object, so
		/// every setter below edits the model directly.
		/// </summary>
		public class LienDeweyViewModel : RankedListItemViewModel<LiensDeweyViewModel>
		{
			private readonly AuteurIndexationData m_Model;
			private readonly LienDewey m_LienDewey;

			public LienDeweyViewModel(LiensDeweyViewModel parentViewModel, AuteurIndexationData model, LienDewey lienDewey)
				: base(parentViewModel)
			{
				m_Model = model;
				m_LienDewey = lienDewey;
			}

			private string DeweyCode
			{
				// Resolved from the current IdDewey on each read, so the literature-country
				// lookups below follow Dewey changes.
				get { return InstanceData.Instance.Indexation.GetDeweyCode(m_LienDewey.IdDewey); }
			}

			internal LienDewey LienDewey
			{
				get { return m_LienDewey; }
				set
				{
					// Values are copied into the existing object rather than replacing it, so the
					// entry in m_Model.Dewey stays the object that Delete later removes.
					m_LienDewey.CodePaysLitterature = value.CodePaysLitterature;
					m_LienDewey.OeuvreOuCritique = value.OeuvreOuCritique;
					// Going through the property setters raises their own notifications, but only
					// for ids that actually differ.
					IdDewey = value.IdDewey;
					IdNotationGeographique = value.IdNotationGeographique;
					// CodePaysLitterature is raised so the parent list's Item_PropertyChanged
					// signals the change.
					OnPropertyChanged("CodePaysLitterature");
					OnPropertyChanged("Libelle");
					OnPropertyChanged("LibelleAndPays");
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
					if (m_LienDewey.IdDewey != value)
					{
						m_LienDewey.IdDewey = value;
						OnPropertyChanged("IdDewey");
						OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleAndPays");
                        // The country-code availability depends on the Dewey code, so those two
                        // properties are re-announced too.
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

			public string Libelle
			{
				get
				{
                    // The code string also takes OeuvreOuCritique into account, while the label
                    // uses only the Dewey and geographic ids.
                    string deweyCode = InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(IdDewey, IdNotationGeographique, m_LienDewey.OeuvreOuCritique);
                    string libelle = InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(IdDewey, IdNotationGeographique);
					var sb = new StringBuilder();
					// Uses the stored code, not the looked-up CodePaysLitterature property: an
					// empty code gives "code - label", a code "X" gives "X code - label".
					if (!string.IsNullOrEmpty(m_LienDewey.CodePaysLitterature))
						sb.Append(m_LienDewey.CodePaysLitterature).Append(" ");
					sb.Append(deweyCode).Append(" - ").Append(libelle);
					return sb.ToString();
				}
			}

		    public string LibelleAndPays
		    {
                get
                {
                    string pays = IndexationTableData.GetLibellePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);
                    var sb = new StringBuilder();
                    sb.Append(Libelle);
                    if (!string.IsNullOrEmpty(pays))
                        sb.Append(" (").Append(pays).Append(")");
                    return sb.ToString();
                }
		    }

			public bool HasCodePaysLitterature
			{
				get
				{
					// True whenever the lookup returns an array, even an empty one; false only on
					// null.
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
					return IndexationTableData.GetCodePaysLitterature(DeweyCode, m_LienDewey.CodePaysLitterature);
				}

                set
                {
                    // The comparison is against the looked-up value, and what is stored is the
                    // value returned by AssignCodePaysLitterature, not necessarily the input.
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

		#endregion

		#region Dewey01ListViewModel

		public class LiensDeweyViewModel : RankedListViewModel<LienDeweyViewModel>
		{
			private readonly AuteurIndexationViewModel m_ParentViewModel;

			public LiensDeweyViewModel(AuteurIndexationViewModel parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
			}

			/// <summary>
			/// Entries count as duplicates when IdDewey and IdNotationGeographique both match;
			/// CodePaysLitterature and OeuvreOuCritique are not compared.
			/// </summary>
			private bool Exists(LienDewey lienDewey)
			{
				foreach (LienDewey item in m_ParentViewModel.m_Model.Dewey)
				{
					if (item.IdDewey == lienDewey.IdDewey && item.IdNotationGeographique == lienDewey.IdNotationGeographique)
						return true;
				}
				return false;
			}

			public override bool CanAdd
			{
				// Same three-entry cap as the theme list.
				get { return List.Count < 3; }
			}

			protected override void Add()
			{
                var viewModel = new DeweyPickerViewModel();
				bool? result = viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Nouvelle Dewey", height: -1);
				if (result.HasValue && result.Value && viewModel.CheckedItem != null)
				{
                    if (!Exists(viewModel.CheckedItem))
					{
						m_ParentViewModel.m_Model.Dewey.Add(viewModel.CheckedItem);
						LienDeweyViewModel model = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, viewModel.CheckedItem);
						// Rows are subscribed so that an in-row country-code edit reaches
						// SignalChanged.
						model.PropertyChanged += Item_PropertyChanged;
						Add(model);
					}
				}
			}

			protected override bool CanEdit(LienDeweyViewModel item)
			{
				return true;
			}

			protected override void Edit(LienDeweyViewModel item)
			{
                var viewModel = new DeweyPickerViewModel();
				bool? result = viewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Edition de la Dewey", height: -1);
				// Because Exists also matches the row being edited, re-picking the same Dewey and
				// geographic pair is refused, even when only OeuvreOuCritique differs.
				if (result.HasValue && result.Value && viewModel.CheckedItem != null && !Exists(viewModel.CheckedItem))
				{
					item.LienDewey = viewModel.CheckedItem;
					SignalChanged();
				}
			}

			protected override void Delete(LienDeweyViewModel item)
			{
				// The handler is detached first so the removed row can no longer signal the list.
				item.PropertyChanged -= Item_PropertyChanged;
				base.Delete(item);
				// Removal is by the row's LienDewey object, the same instance that Add or Reload
				// put into the model.
				m_ParentViewModel.m_Model.Dewey.Remove(item.LienDewey);
			}

			private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				// Other row notifications are ignored here; Add, Edit and Delete signal on their
				// own.
				if (e.PropertyName == "CodePaysLitterature")
					SignalChanged();
			}

			public void Reload()
			{
				foreach (LienDeweyViewModel item in List)
				{
					// Old rows are unsubscribed before being dropped so that, once discarded, they
					// cannot call SignalChanged.
					item.PropertyChanged -= Item_PropertyChanged;
				}
				
				List.Clear();

				foreach (LienDewey dewey in m_ParentViewModel.m_Model.Dewey)
				{
					LienDeweyViewModel model = new LienDeweyViewModel(this, m_ParentViewModel.m_Model, dewey);
					model.PropertyChanged += Item_PropertyChanged;
					Add(model);
				}
			}
		}

		#endregion
	}
}
