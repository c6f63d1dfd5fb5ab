/*
 * Lists products in a bindable collection and drives their add, edit and delete through
 * IProduitService. The constructor sets an ascending sort by Id and calls Load, which passes
 * GetProduitList and BuildProduitList with m_Sort to the shared BackgroundProcessViewModel; Add
 * reuses the same pair to refetch the whole list after creating a product. Each line wraps a
 * ProduitListData with its own settings view model, and its IsEditing flag, set while an update is
 * pending, disables the line's commands through their CanExecute predicates. Delete calls the
 * service directly and then drops the line from List.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
	public class ProduitListViewModel : AccessPanelViewModel
	{
		#region [ ProduitLineViewModel ]

		public class ProduitLineViewModel : CommonLineViewModel<ProduitListData>
		{
			private readonly ProduitSettingsViewModel m_Settings;
			private bool m_IsEditing;

			public ProduitLineViewModel(int index, ProduitListData data) : base(index, null, data, null)
			{
				m_Settings = new ProduitSettingsViewModel(data.Settings);
				m_Settings.PropertyChanged += Settings_PropertyChanged;
			}

			/// <summary>
			/// When Nom changes, copies it into Content.Libelle and raises Libelle, so anything
			/// bound to the row label follows an edit without reloading the list.
			/// </summary>
			private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				if (e.PropertyName == "Nom")
				{
					Content.Libelle = Settings.Nom;
					OnPropertyChanged("Libelle");
				}
			}

			public DateTime CreationQuand
			{
				get { return Content.Creation.Quand; }
			}

			public string CreationQui
			{
				get { return InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.Creation.IdUtilisateur); }
			}

			public DateTime? LastExecution
			{
				get { return Content.LastExecution; }
				// Internal, so it is set from this assembly (here by the Edit callback); it raises
				// LastExecution only when the value differs, comparing nullable dates so null to
				// null counts as no change.
				internal set
				{
					DateTime? previous = Content.LastExecution;

					if (value != previous)
					{
						Content.LastExecution = value;
						OnPropertyChanged("LastExecution");
					}
				}
			}

			public ProduitSettingsViewModel Settings
			{
				get { return m_Settings; }
			}

			public bool IsEditing
			{
				get { return m_IsEditing; }
				set
				{
					if (value != m_IsEditing)
					{
						m_IsEditing = value;
						OnPropertyChanged("IsEditing");
					}
				}
			}
		}

		#endregion

		#region [ Fields & Constructors ]

		private readonly BackgroundProcessViewModel m_BackgroundProcess;
		private readonly ObservableCollection<ProduitLineViewModel> m_List;
		private ProduitSort[] m_Sort;

		public ProduitListViewModel()
		{
			Title = "Produits";
			ToolTip = "Produits";

			m_List = new ObservableCollection<ProduitLineViewModel>();
			m_BackgroundProcess = new BackgroundProcessViewModel();

			// A one-element sort, ascending by Id; Add reuses this same array for its refetch.
			m_Sort = new[] { new ProduitSort { Sort = ProduitSort.OrderBy.Id, Descending = false } };

			Load();
		}

		#endregion
		#region [ Private - Methods ]

		private IList<ProduitListData> GetProduitList(ProduitSort[] sort)
		{
			using (ServiceHolder<IProduitService> client = ServiceFactory.CreateService<IProduitService>())
			{
				return client.Proxy.GetList(sort);
			}
		}

		/// <summary>
		/// Replaces every row and renumbers indexes from 0 in the order the service returned them.
		/// </summary>
		private void BuildProduitList(IList<ProduitListData> list)
		{
			m_List.Clear();
			int index = 0;

			foreach (ProduitListData produit in list)
				m_List.Add(new ProduitLineViewModel(index++, produit));
		}

        private void Load()
		{
		    m_BackgroundProcess.Run(GetProduitList, BuildProduitList, m_Sort);
		}

	    private void Edit(ProduitLineViewModel item)
		{
            ProduitSettingsViewModel produitSettings= item.Settings;

            // Settings are edited in place; a cancelled dialog puts the values saved by BeginEdit
            // back through CancelEdit, and only OK sends them to the server.
            if (EditDialogViewModel.ExecuteDialog("ProduitLine", produitSettings, String.Format("Edition du produit {0}", item.Settings.Nom)) == true)
	        {
	            // Set before the update is queued and cleared in the completion callback, which
	            // blocks Edit, Delete and CreateEntityFiche on this row in the meantime.
	            item.IsEditing = true;
	            // The row and its settings are passed as one Tuple argument, which the work
	            // delegate unpacks as Item1 and Item2.
	            m_BackgroundProcess.Run((Tuple<ProduitLineViewModel, ProduitSettingsViewModel> arg) =>
	            {
	                using (ServiceHolder<IProduitService> client = ServiceFactory.CreateService<IProduitService>())
	                {
	                    // Immediate execution is requested only when the settings allow it and the
	                    // user chose it; for example, ExecuteImmediately true with
	                    // IsExecutableImmediately false sends false.
	                    return client.Proxy.Update(arg.Item1.EntiteReference.Id, arg.Item2.Model, arg.Item2.IsExecutableImmediately && arg.Item2.ExecuteImmediately);
	                }
	            }, lastExecution =>
	            {
	                // A null result keeps the previous LastExecution; only a returned date
	                // replaces it.
	                if (lastExecution.HasValue)
	                    item.LastExecution = lastExecution;

	                item.IsEditing = false;
	            }, Tuple.Create(item, produitSettings));
	        }
		}

		private void Delete(ProduitLineViewModel item)
		{
			// Removal from the server and from List happens only on a Yes reply; the service call
			// comes first, so if it throws, Remove is not reached and the row stays listed.
			if (UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.YesNo, string.Format("Etes-vous sur de vouloir supprimer le produit \"{0}\", y compres ses statistiques?", item.Settings.Nom), "Suppression d'un produit") == MessageBoxReply.Yes)
			{
				using (ServiceHolder<IProduitService> client = ServiceFactory.CreateService<IProduitService>())
				{
					client.Proxy.Delete(item.EntiteReference.Id);
				}

				List.Remove(item);
			}
		}

		private void Add()
		{
            // Starts from empty ProduitSettings; nothing is sent unless the dialog returns true.
            ProduitSettingsViewModel model = new ProduitSettingsViewModel(new ProduitSettings());
            
            if (EditDialogViewModel.ExecuteDialog("ProduitSettings", model, "Ajout d'un produit") == true)
			{
			    m_BackgroundProcess.Run((ProduitSettingsViewModel s) =>
			    {
			        using (ServiceHolder<IProduitService> client = ServiceFactory.CreateService<IProduitService>())
			        {
			            client.Proxy.Add(s.Model, s.IsExecutableImmediately && s.ExecuteImmediately);
			        }

			        // Refetches the full list with the current sort, so the new product appears
			        // with its server data and the rows are renumbered.
			        return GetProduitList(m_Sort);
			    }, BuildProduitList, model);
			}
		}

		#endregion
		#region [ Properties ]

        public BackgroundProcessViewModel BackgroundProcess
	    {
	        get { return m_BackgroundProcess; }
	    }

        public ObservableCollection<ProduitLineViewModel> List
		{
			get { return m_List; }
		}

		#endregion
		#region [ Commands ]

        private ICommand m_EditCommand;
        private ICommand m_DeleteCommand;
        private ICommand m_AddCommand;
        private ICommand m_CreateEntityFicheCommand;

        public ICommand EditCommand
        {
            get
            {
                // Commands are created lazily on first read and then reused.
                if (m_EditCommand == null)
                    m_EditCommand = new DelegateCommand<ProduitLineViewModel>(Edit, item => item != null && !item.IsEditing);

                return m_EditCommand;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                // Deletion needs a row that is not being edited and that has either immediately
                // executable settings or no LastExecution yet.
                if (m_DeleteCommand == null)
                    m_DeleteCommand = new DelegateCommand<ProduitLineViewModel>(Delete, item => item != null && !item.IsEditing && (item.Settings.IsExecutableImmediately || !item.LastExecution.HasValue));

                return m_DeleteCommand;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                if (m_AddCommand == null)
                    m_AddCommand = new DelegateCommand(Add);

                return m_AddCommand;
            }
        }

        public ICommand CreateEntityFicheCommand
        {
            get
            {
                // Offered only for rows with a LastExecution; forwards the row's EntiteReference
                // to the global command.
                if (m_CreateEntityFicheCommand == null)
                    m_CreateEntityFicheCommand = new DelegateCommand<ProduitLineViewModel>(item => GlobalCommands.CreateEntityFicheCommand.Execute(item.EntiteReference), item => item != null && !item.IsEditing && item.LastExecution.HasValue);

                return m_CreateEntityFicheCommand;
            }
        }

		public override bool IsMatch(object argument)
		{
			// Matches only when the argument is the Type object of this class itself, not an
			// instance of it.
			return argument is Type && (Type) argument == typeof (ProduitListViewModel);
		}

		#endregion
	}
}
