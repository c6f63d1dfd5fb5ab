/*
 * Edits the descriptive record of one work, held in a single OeuvreSignaletique object that every
 * property reads and writes. Reload fetches that record from the domain service and wraps its
 * dates, language selections and literary prizes in child editors that snapshot their values with
 * BeginEdit. Change events from the form and from every child editor set IsChanged. Save copies
 * the child editors' values back into the record, sends it to the service and raises FicheChanged.
 * Validation runs through the IDataErrorInfo indexer, which folds in each prize's own errors, and
 * the save command can run only while the record is loaded, changed and free of errors.
 */
#region using

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	/// <summary>
	/// Between Clear and a successful Reload the record field is null, and most getters read it
	/// directly; only Resume guards against null, so bound properties must not be read until a load
	/// succeeds.
	/// </summary>
	public class OeuvreSignaletiqueViewModel : FichePartWithSaveCommandToolTipBase, INotifyFicheChanged
	{
		#region construction

		/// <summary>
		/// The category passed here is left out of the categories searched when an identical work
		/// is linked.
		/// </summary>
		public OeuvreSignaletiqueViewModel(int idOeuvre, byte idCatégorie)
		{
			m_IdOeuvre = idOeuvre;
			m_IdCatégorie = idCatégorie;

			// The predicate is evaluated each time the command is queried, so it follows
			// IsChanged, IsLoaded and Error as they change.
			this.SaveCommand = new DelegateCommand(Save, () => IsChanged && IsValid);
			this.ReloadCommand = new DelegateCommand(Reload);
			// Any property change that IsRealPropertyChange accepts marks the form as changed;
			// Reload clears the flag again at its end.
			this.PropertyChanged += OeuvreSignaletiqueViewModel_PropertyChanged;

			InstanceData lInstanceData = InstanceData.Instance;
			this.MediaList = lInstanceData.Oeuvre.MediaList;
			this.LangueList = lInstanceData.Global.LangueList;
			this.PrixLitteraires = new ObservableCollection<PrixLitteraireViewModel>();
			// Adding or removing a prize raises CollectionChanged, which marks the form as
			// changed.
			this.PrixLitteraires.CollectionChanged += PrixLitteraires_CollectionChanged;
			this.EditLienIdentiqueCommand = new DelegateCommand(EditLienIdentique);
			this.DeleteLienIdentiqueCommand = new DelegateCommand(DeleteLienIdentique);
			// Reload must come last because it fills the collection and relies on the handlers
			// wired above.
			Reload();
		}

		/// <summary>
		/// Only one identical-work link can exist at a time, so an existing link must be deleted
		/// before a new one is picked.
		/// </summary>
		private void EditLienIdentique()
		{
			if(m_OeuvreSignaletique.OeuvreIdentique != null)
				return;

			// The search covers categories 1 to 3 minus the work's own category; for example,
			// category 2 searches categories 3 and 1.
			OeuvreQuery lQuery = new OeuvreQuery();
			lQuery.IdCategorie.Add(3);
			lQuery.IdCategorie.Add(2);
			lQuery.IdCategorie.Add(1);
			lQuery.IdCategorie.Remove(m_IdCatégorie);

		    OeuvrePickerViewModel lDialog = new OeuvrePickerViewModel(true, lQuery);

			// Both false and null count as a cancel; only an explicit true goes on.
			bool? lResult = lDialog.ExecuteDialog("OeuvrePicker", "DialogWindow", "Rechercher une œuvre identique");

			if(lResult != true)
				return;

			OeuvreListData lData = lDialog.List.CheckedListData;

			if(lData == null)
				return;

			try
			{
				// The summary of the picked work comes from IOeuvreService, not the domain
				// service. If the call fails, the error is shown, the link stays empty, and the
				// notifications below are still raised.
				using(var lSrv = ServiceFactory.CreateService<IOeuvreService>())
					m_OeuvreSignaletique.OeuvreIdentique = lSrv.Proxy.GetOeuvreSummaryData(lData.EntiteReference.Id);
			}
			catch(Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
			}

			// Both Can… properties depend on OeuvreIdentique, so they are raised together with it
			// to refresh which link command the view offers.
			OnPropertiesChanged("OeuvreIdentique", "CanEditLienIdentiqueCommand", "CanDeleteLienIdentiqueCommand");
		}

		private void DeleteLienIdentique()
		{
			m_OeuvreSignaletique.OeuvreIdentique = null;
			OnPropertiesChanged("OeuvreIdentique", "CanEditLienIdentiqueCommand", "CanDeleteLienIdentiqueCommand");
		}

		#endregion

		#region PropertyChanged

		private void OeuvreSignaletiqueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(this.IsRealPropertyChange(e.PropertyName))
				IsChanged = true;
		}

		#endregion

		#region Méthodes
		/// <summary>
		/// The form is disabled during the save, and the edited child values are copied into the
		/// record before it is sent.
		/// </summary>
		private void Save()
		{
			try
			{
				IsEnabled = false;
				IsLoaded = false;

				// ISTC is edited in its own field and reaches the record only here, in whatever
				// format the user left it.
				m_OeuvreSignaletique.ISTC = m_ISTC;

				this.Date1erePublicationVM.EndEdit();
				m_OeuvreSignaletique.Date1erePublication = this.Date1erePublicationVM.Date;
				this.DateFinPublicationVM.EndEdit();
				m_OeuvreSignaletique.DateFinPublication = this.DateFinPublicationVM.Date;

				// The language editors are only closed here; no value is copied back from them in
				// this method.
				this.IdsLangueOriginale.EndEdit();
				this.IdsLangueInitiale.EndEdit();

				// The prize list is rebuilt from the collection in its current order, so removed
				// rows drop out and added rows are included.
				m_OeuvreSignaletique.PrixLitteraireObtenuList.Clear();
				foreach(PrixLitteraireViewModel lLitteraireViewModel in this.PrixLitteraires)
				{
					lLitteraireViewModel.EndEdit();
					m_OeuvreSignaletique.PrixLitteraireObtenuList.Add(lLitteraireViewModel.Model);
				}

				using(ServiceHolder<IOeuvreDomainService> lSrv = ServiceFactory.CreateService<IOeuvreDomainService>())
					lSrv.Proxy.UpdateOeuvreSignaletique(m_OeuvreSignaletique);

				// After a successful save, IsEnabled and IsLoaded are left false by this method.
				FicheChanged(this, null);
				IsChanged = false;
			}
			catch(OptimisticLockViolationException ex)
			{
				UIVisualizerService.ShowExceptionError(ex, true);
			}
			catch(Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
				IsEnabled = true;
				IsLoaded = true;
			}
		}

		/// <summary>
		/// Clear runs first so that a failed fetch leaves the record null and the form disabled;
		/// the catch clears again for the same reason.
		/// </summary>
		private void Reload()
		{
			try
			{
				Clear();

				using(ServiceHolder<IOeuvreDomainService> lSrv = ServiceFactory.CreateService<IOeuvreDomainService>())
					this.m_OeuvreSignaletique = lSrv.Proxy.GetOeuvreSignaletique(m_IdOeuvre);

				this.OnPropertyChanged("IdMedia");
				// The stored ISTC is formatted with '-' separators when it is valid; the ISTC
				// validation tests this formatted text.
				this.ISTC = IstcUtils.FormatIstcIfValid(m_OeuvreSignaletique.ISTC, '-');

				// Handlers are detached from the previous date editors so that they stop raising
				// notifications on this form; on the first load both editors are still null.
				if(this.Date1erePublicationVM != null)
					this.Date1erePublicationVM.PropertyChanged -= Date1erePublication_PropertyChanged;
				if(this.DateFinPublicationVM != null)
					this.DateFinPublicationVM.PropertyChanged -= DateFinPublication_PropertyChanged;

				this.Date1erePublicationVM = new ObvoLioDateViewModel(m_OeuvreSignaletique.Date1erePublication);
				this.Date1erePublicationVM.BeginEdit();
				this.Date1erePublicationVM.PropertyChanged += Date1erePublication_PropertyChanged;
				this.OnPropertyChanged("Date1erePublicationVM");

				this.DateFinPublicationVM = new ObvoLioDateViewModel(m_OeuvreSignaletique.DateFinPublication);
				this.DateFinPublicationVM.BeginEdit();
				this.DateFinPublicationVM.PropertyChanged += DateFinPublication_PropertyChanged;
				this.OnPropertyChanged("DateFinPublicationVM");

				// Language entries with Id 0 are left out of both language choice lists.
				var lContentList = InstanceData.Instance.Global.LangueList.Where(x => x.Id != 0).ToList();
				this.IdsLangueOriginale = new CheckedIdListViewModelShort(m_OeuvreSignaletique.IdsLangueOriginale, lContentList);
				this.IdsLangueOriginale.MaxContentLibelles = int.MaxValue;
				this.IdsLangueOriginale.PropertyChanged += IdsLangueOriginale_PropertyChanged;
				this.IdsLangueOriginale.BeginEdit();
				this.OnPropertyChanged("IdsLangueOriginale");

				this.IdsLangueInitiale = new CheckedIdListViewModelShort(m_OeuvreSignaletique.IdsLangueInitiale, lContentList);
				this.IdsLangueInitiale.MaxContentLibelles = int.MaxValue;
				this.IdsLangueInitiale.PropertyChanged += IdsLangueInitiale_PropertyChanged;
				this.IdsLangueInitiale.BeginEdit();
				this.OnPropertyChanged("IdsLangueInitiale");

				this.OnPropertyChanged("PremierRoman");

				// Clearing and refilling the collection raises CollectionChanged, which sets
				// IsChanged; the reset at the end of this method undoes that.
				this.PrixLitteraires.Clear();
				foreach(OeuvrePrixLitteraire lLitteraire in m_OeuvreSignaletique.PrixLitteraireObtenuList)
				{
				    PrixLitteraireViewModel lNewViewModel = new PrixLitteraireViewModel(this, lLitteraire);
				    lNewViewModel.BeginEdit();
					lNewViewModel.PropertyChanged += PrixLitteraireViewModel_PropertyChanged;
                    this.PrixLitteraires.Add(lNewViewModel);
				}
				// These properties read straight from the new record, so they are raised once it
				// is in place.
				this.OnPropertiesChanged("Resume", "HorsSerie", "UniformeTextuelle", "OeuvreIdentique", "CanEditLienIdentiqueCommand", "CanDeleteLienIdentiqueCommand");

				IsEnabled = true;
				IsLoaded = true;
				// IsChanged is reset last because the notifications above can set it.
				IsChanged = false;
			}
			catch(Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
				Clear();
			}
		}

		private void IdsLangueOriginale_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged("IdsLangueOriginale");
			IsChanged = true;
		}

		private void IdsLangueInitiale_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged("IdsLangueInitiale");
			IsChanged = true;
		}

        private void PrixLitteraireViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("PrixLitteraires");
            IsChanged = true;
        }

		private void Date1erePublication_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged("Date1erePublicationVM");
			this.OnPropertyChanged("Date1erePublicationText");
			IsChanged = true;
		}

		private void DateFinPublication_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged("DateFinPublicationVM");
			this.OnPropertyChanged("DateFinPublicationText");
			IsChanged = true;
		}

		private void PrixLitteraires_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.OnPropertyChanged("PrixLitteraires");
			IsChanged = true;
		}


		/// <summary>
		/// Sets the record field to null, so getters that read it directly must not be used until
		/// Reload succeeds.
		/// </summary>
		private void Clear()
		{
			m_OeuvreSignaletique = null;
			IsEnabled = false;
			IsLoaded = false;
		}
		#endregion

		#region propriétés
		public ICommand SaveCommand { get; private set; }
		public ICommand ReloadCommand { get; private set; }

		public bool IsEnabled
		{
			get { return m_IsEnabled; }
			set
			{
				if(value != m_IsEnabled)
				{
					m_IsEnabled = value;
					OnPropertyChanged("IsEnabled");
				}
			}
		}

		/// <summary>
		/// Also raises IsValid, because IsValid depends on this flag.
		/// </summary>
		public bool IsLoaded
		{
			get { return m_IsLoaded; }
			private set
			{
				if(value != m_IsLoaded)
				{
					m_IsLoaded = value;
					OnPropertyChanged("IsLoaded");
					OnPropertyChanged("IsValid");
				}
			}
		}

		/// <summary>
		/// Error here is the override below, which combines the per-column messages.
		/// </summary>
		public bool IsValid
		{
			get { return IsLoaded && String.IsNullOrEmpty(Error); }
		}

		/// <summary>
		/// Reads and writes the record directly; Reload raises IdMedia as soon as a new record is
		/// fetched.
		/// </summary>
		public Int16 IdMedia
		{
            get { return m_OeuvreSignaletique.IdMedia;  }
		    set
		    {
                if (value != m_OeuvreSignaletique.IdMedia)
		        {
                    m_OeuvreSignaletique.IdMedia = value;
                    OnPropertyChanged("IdMedia");
		        }
		    }
		}
		public IList<IdLibelle<Int16>> MediaList { get; private set; }

		public string ISTC
		{
			get { return m_ISTC; }
			set
			{
				if(value != m_ISTC)
				{
					m_ISTC = value;
					OnPropertyChanged("ISTC");
				}
			}
		}

		public ObvoLioDateViewModel Date1erePublicationVM { get; private set; }

		public ObvoLioDateViewModel DateFinPublicationVM { get; private set; }

		public CheckedIdListViewModelShort IdsLangueOriginale { get; private set; }

		public CheckedIdListViewModelShort IdsLangueInitiale { get; private set; }

		public IList<IdLibelle<Int16>> LangueList { get; private set; }

		public bool PremierRoman
		{
            get { return m_OeuvreSignaletique.PremierRoman;  }
			set
            {
                if (value != m_OeuvreSignaletique.PremierRoman)
                {
                    m_OeuvreSignaletique.PremierRoman = value;
                    OnPropertyChanged("PremierRoman");
                }
            }
		}

		public ObservableCollection<PrixLitteraireViewModel> PrixLitteraires { get; private set; }

		#region Left column : Résumé et Prix littéraires

		/// <summary>
		/// Only the getter handles a missing record, returning an empty string; the setter needs a
		/// loaded record.
		/// </summary>
		public string Resume
		{
            get { return m_OeuvreSignaletique == null ? "" : m_OeuvreSignaletique.Resume; }
            set
            {
                if (value != m_OeuvreSignaletique.Resume)
                {
                    m_OeuvreSignaletique.Resume = value;
                    OnPropertyChanged("Resume");
                }
            }
		}

	    public bool HorsSerie
	    {
            get { return m_OeuvreSignaletique.HorsSerie;  }
            set
            {
                if (value != m_OeuvreSignaletique.HorsSerie)
                {
                    m_OeuvreSignaletique.HorsSerie = value;
                    OnPropertyChanged("HorsSerie");
                }
            }
	    }

	    public bool UniformeTextuelle
	    {
            get { return m_OeuvreSignaletique.UniformeTextuelle;  }
            set
            {
                if (value != m_OeuvreSignaletique.UniformeTextuelle)
                {
                    m_OeuvreSignaletique.UniformeTextuelle = value;
                    OnPropertyChanged("UniformeTextuelle");
                }
            }
	    }

		#region Prix littéraires

		/// <summary>
		/// Wraps one prize model. A prize is identified either by a list selection
		/// (IdPrixLitteraire) or by a free-text Nom, never both at once.
		/// </summary>
		public class PrixLitteraireViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
		{
			#region Constructeur
			public PrixLitteraireViewModel(OeuvreSignaletiqueViewModel parentViewModel, OeuvrePrixLitteraire model)
			{
				m_ParentViewModel = parentViewModel;
				// A null model is replaced by a new empty prize, which is how AddPrixLitteraire
				// creates rows.
				this.Model = model ?? new OeuvrePrixLitteraire();

				// A placeholder entry with Id -1 and an empty label comes first so the user can
				// clear the selection. The setter maps -1 to null. Building a list per row keeps
				// the placeholder out of the shared prize list.
				m_MyPrixLitteraireList = new List<IdLibelle<Int16>>();
				m_MyPrixLitteraireList.Add(new IdLibelle<Int16>(-1, ""));
				m_MyPrixLitteraireList.AddRange(InstanceData.Instance.Global.PrixLitteraireList);
			}
			#endregion

			#region Propriétés
			public Int16? IdPrixLitteraire
			{
				get { return Model.IdPrixLitteraire; }
				set
				{
					Int16? lValue = value;
					// For example, picking the placeholder stores null, after which a free Nom no
					// longer fails validation.
					if(lValue == -1)
						lValue = null;
					if(lValue != Model.IdPrixLitteraire)
					{
						Model.IdPrixLitteraire = lValue;
						OnPropertyChanged("IdPrixLitteraire");
						// Nom is raised too because its validation depends on IdPrixLitteraire.
						OnPropertyChanged("Nom");
					}
				}
			}

			public byte IdPrixLitteraireCode
			{
				get { return Model.IdPrixLitteraireCode; }
				set
				{
					byte lValue = value;
					if(lValue != Model.IdPrixLitteraireCode)
					{
						Model.IdPrixLitteraireCode = lValue;
						OnPropertyChanged("IdPrixLitteraireCode");
					}
				}
			}

			public string Nom
			{
				get { return Model.Nom; }
				set
				{
					// A null name is stored as an empty string, which the Nom check in the indexer
					// below treats as no name.
					string lValue = value ?? String.Empty;
					if(lValue != Model.Nom)
					{
						Model.Nom = lValue;
						OnPropertyChanged("Nom");
					}
				}
			}

			public string DateAttribution
			{
				get { return Model.DateAttribution; }
				set
				{
					string lValue = value;
					if(lValue != Model.DateAttribution)
					{
						Model.DateAttribution = lValue;
						OnPropertyChanged("DateAttribution");
					}
				}
			}

			public int IdPays
			{
				get { return Model.IdPays; }
				set
				{
					int lValue = value;
					if(lValue != Model.IdPays)
					{
						Model.IdPays = lValue;
						OnPropertyChanged("IdPays");
					}
				}
			}

			public IList<IdLibelle<Int16>> PrixLitteraireList
			{
				get { return m_MyPrixLitteraireList; }
			}

			public IList<IdLibelle<byte>> PrixLitteraireCodeList
			{
                get { return InstanceData.Instance.Global.PrixLitteraireCodeList; }
			}

			public IList<IdLibelle<int>> NationaliteList
			{
				get { return InstanceData.Instance.Global.NationaliteList; }
			}

			/// <summary>
			/// The parent command is typed DelegateCommand&lt;PrixLitteraireViewModel&gt; and
			/// removes the row it receives as its parameter.
			/// </summary>
			public ICommand DeleteCommand
			{
				get { return m_ParentViewModel.DeletePrixLitteraireCommand; }
			}
			#endregion

			#region IEditableObject membres
			/// <summary>
			/// Snapshots the current values so CancelEdit can restore them. EndEdit does nothing
			/// because every edit already goes straight into Model.
			/// </summary>
			public void BeginEdit()
			{
				m_IdPrixLitteraire = this.IdPrixLitteraire;
				m_IdPrixLitteraireCode = this.IdPrixLitteraireCode;
				m_Nom = this.Nom;
				m_DateAttribution = this.DateAttribution;
				m_IdPays = this.IdPays;
			}

			/// <summary>
			/// Writes the snapshot back through the setters, so change notifications fire for any
			/// field that differs.
			/// </summary>
			public void CancelEdit()
			{
				this.IdPrixLitteraire = m_IdPrixLitteraire;
				this.IdPrixLitteraireCode = m_IdPrixLitteraireCode;
				this.Nom = m_Nom;
				this.DateAttribution = m_DateAttribution;
				this.IdPays = m_IdPays;
			}

			public void EndEdit()
			{
			}
			#endregion

			#region IDataErrorInfo membres
			/// <summary>
			/// Combines the Nom and DateAttribution messages from the indexer.
			/// </summary>
			public string Error
			{
				get
				{
					var lSb = new System.Text.StringBuilder();
					lSb.AppendLineIf(this["Nom"]);
					lSb.AppendLineIf(this["DateAttribution"]);
					return lSb.ToString();
				}
			}
			/// <summary>
			/// A Nom such as "Goncourt" fails when a list prize is also selected. A non-empty
			/// DateAttribution must parse as an Int32, so "1998" passes and "1998-05" fails; an
			/// empty value passes.
			/// </summary>
			public string this[string columnName]
			{
				get
				{
                    if (columnName == "Nom" && !String.IsNullOrEmpty(Nom))
						if(IdPrixLitteraire != null)
							return "Un nom ne peut être introduit en même temps qu'une sélection dans la liste";

					int lInt;
					if(columnName == "DateAttribution" && !String.IsNullOrEmpty(DateAttribution) && !Int32.TryParse(DateAttribution, out lInt))
						return "Valeur date incorrecte";

					return String.Empty;
				}
			}
			#endregion

			private OeuvreSignaletiqueViewModel m_ParentViewModel;

			public OeuvrePrixLitteraire Model;

			#region Variables privées

			private Int16? m_IdPrixLitteraire;
			private byte m_IdPrixLitteraireCode;
			private string m_Nom;
			private string m_DateAttribution;
			private int m_IdPays;
			private List<IdLibelle<Int16>> m_MyPrixLitteraireList;
			#endregion
		}

		/// <summary>
		/// Supprimer le prix littéraire courant de la liste des prix
		/// </summary>
		private void DeletePrixLitteraire(PrixLitteraireViewModel item)
		{
			// The row is restored to its snapshot before removal. The removal raises
			// CollectionChanged, and the record loses the prize only when Save rebuilds the list.
			item.CancelEdit();
			this.PrixLitteraires.Remove(item);
		}

		/// <summary>
		/// Permet d'ajouter un prix littéraire à la liste des prix
		/// </summary>
		private void AddPrixLitteraire()
		{
			// The new row starts from an empty model and is included in the record on the next
			// Save.
			PrixLitteraireViewModel lNewViewModel = new PrixLitteraireViewModel(this, null);
			lNewViewModel.PropertyChanged += PrixLitteraireViewModel_PropertyChanged;
			lNewViewModel.BeginEdit();
			this.PrixLitteraires.Add(lNewViewModel);
		}

		public ICommand DeletePrixLitteraireCommand
		{
			get
			{
				// Created on first access and reused afterwards.
				if(m_DeletePrixLitteraireCommand == null)
					m_DeletePrixLitteraireCommand = new DelegateCommand<PrixLitteraireViewModel>(DeletePrixLitteraire);
				return m_DeletePrixLitteraireCommand;
			}
		}

		public ICommand AddPrixLitteraireCommand
		{
			get
			{
				if(m_AddPrixLitteraireCommand == null)
					m_AddPrixLitteraireCommand = new DelegateCommand(AddPrixLitteraire);
				return m_AddPrixLitteraireCommand;
			}
		}

		#endregion

		/// <summary>
		/// The link is changed only through the edit and delete link commands. CanEdit and
		/// CanDelete are always opposite, depending on whether a link is set.
		/// </summary>
		public OeuvreSummaryData OeuvreIdentique { get { return m_OeuvreSignaletique.OeuvreIdentique;  } }
        public ICommand EditLienIdentiqueCommand { get; private set; }
	    public bool CanEditLienIdentiqueCommand { get { return m_OeuvreSignaletique.OeuvreIdentique == null; } }
        public ICommand DeleteLienIdentiqueCommand { get; private set; }
        public bool CanDeleteLienIdentiqueCommand { get { return m_OeuvreSignaletique.OeuvreIdentique != null; } }

	    #endregion

	    #endregion

		#region Variables privées

		private readonly byte m_IdCatégorie ;
		private readonly int m_IdOeuvre;
		private OeuvreSignaletique m_OeuvreSignaletique;
		private string m_ISTC;
		private bool m_IsEnabled = false;
		private bool m_IsLoaded = false;

		private ICommand m_DeletePrixLitteraireCommand;
		private ICommand m_AddPrixLitteraireCommand;

        /// <summary>
        /// Starting with an empty handler lets Save raise the event when no listener is attached.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (a, b) => { };
        #endregion

        /// <summary>
        /// Only the named columns are checked; names with no case in the indexer, such as the
        /// language lists, produce empty text.
        /// </summary>
        public override string Error
	    {
            get { return this.ConcatenatedColumnErrors("PrixLitteraires", "ISTC", "Date1erePublication", "DateFinPublication", "IdsLangueOriginale", "IdsLangueInitiale", "Resume"); }
	    }

	    public override string this[string columnName]
	    {
	        get
	        {
                switch (columnName)
                {
                    case "PrixLitteraires":
                        // The first prize row with a non-empty Error provides the message.
                        foreach (PrixLitteraireViewModel lViewModel in this.PrixLitteraires)
                        {
							if(!String.IsNullOrEmpty(lViewModel.Error))
                                return lViewModel.Error;
                        }
                        break;
                    case "ISTC":
                        // An empty ISTC is accepted, and "???" covers any result not listed below.
                        IstcUtils.TestResult lTestResult = IstcUtils.Test(m_ISTC, true);
                        switch (lTestResult)
                        {
                            case IstcUtils.TestResult.Empty:
                            case IstcUtils.TestResult.Valid:
                                return "";
                            case IstcUtils.TestResult.IllegalCharacter:        return "Caractère invalide";
                            case IstcUtils.TestResult.InvalidLength:                  return "Longueur invalide";
                            case IstcUtils.TestResult.BadGrouping:         return "Regroupement invalide";
                            case IstcUtils.TestResult.BadCheckDigit:                return "Chiffre de contrôle erroné";
                        }
                        return "???";
                    case "Date1erePublication":
                        // Before the first load the date editor does not exist yet, so no error is
                        // reported for it.
                        if (this.Date1erePublicationVM == null)
                            return null;
                        return this.Date1erePublicationVM.Error;
                    case "DateFinPublication":
                        if(this.DateFinPublicationVM == null)
                            return null;
                        return this.DateFinPublicationVM.Error;
                    case "Resume":
                        // The limit is 400 characters, so 400 passes and 401 produces the message.
                        return (Resume != null && Resume.Length > 400) ? String.Format("Le résumé est limité à {0} caractères", 400) : "";
                }

	            return "";
	        }
	    }
	}
}
