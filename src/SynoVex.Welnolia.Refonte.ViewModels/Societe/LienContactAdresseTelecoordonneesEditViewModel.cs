/*
 * Edits the address and telecoordinates of one contact link. The address is either a reference to
 * an address owned by another entity in the hierarchy (EntiteAdresseHierarchie plus
 * AdresseHierarchie) or an own address edited through an AdresseEditViewModel. The constructor
 * keeps the starting entity and address as backups and ends by calling ReinitialiserAdresse, so
 * the first state is the same as a later reset. The select, set, clone and clear commands call
 * TelecoordonneeList.ClearFromAdresse after they change the address. Two nested dialog view models
 * let the user pick a hierarchy address, or a telecoordinate carried by that address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LienContactAdresseTelecoordonneesEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		/// <summary>
		/// Entity whose link is being edited; FindTelecoordonneeList compares against it to choose
		/// AdressesPropres over the inherited or consolidated lists.
		/// </summary>
		private readonly EntiteReferenceLibelle m_Contactable;
		private readonly MoyenDeLiaisonData m_MoyenDeLiaisonData;
		/// <summary>
		/// A non-null value means hierarchy mode; IsAdresseHierarchie and IsAdressePropre are both
		/// derived from it.
		/// </summary>
		private EntiteReferenceLibelle m_EntiteAdresseHierarchie;
		private Adresse m_AdresseHierarchie;
		/// <summary>
		/// Own address model. Each time it is replaced, ReplaceAdressePropreViewModel must follow
		/// so that AdressePropre wraps the current instance.
		/// </summary>
		private Adresse m_AdressePropre;
		private AdresseEditViewModel m_AdressePropreViewModel;
		/// <summary>
		/// Both backups are set only in the constructor and read by ReinitialiserAdresse;
		/// m_AdresseBackup is the hierarchy address when the entity backup is non-null, otherwise
		/// the own address.
		/// </summary>
		private EntiteReferenceLibelle m_EntiteAdresseHierarchieBackup;
		private Adresse m_AdresseBackup;

		public EntiteReferenceLibelle EntiteAdresseHierarchie
		{
			get { return m_EntiteAdresseHierarchie; }
			private set
			{
				// The two derived flags have no setters of their own, so their change
				// notifications are raised here.
				if (value != m_EntiteAdresseHierarchie)
				{
					m_EntiteAdresseHierarchie = value;
					OnPropertyChanged("EntiteAdresseHierarchie");
					OnPropertyChanged("IsAdresseHierarchie");
					OnPropertyChanged("IsAdressePropre");
				}
			}
		}

		public bool IsAdresseHierarchie
		{
			get { return EntiteAdresseHierarchie != null; }
		}

		public bool IsAdressePropre
		{
			get { return EntiteAdresseHierarchie == null; }
		}

		public Adresse AdresseHierarchie
		{
			get { return m_AdresseHierarchie; }
			private set
			{
				if (value != m_AdresseHierarchie)
				{
					m_AdresseHierarchie = value;
					OnPropertyChanged("AdresseHierarchie");
				}
			}
		}

		public AdresseEditViewModel AdressePropre
		{
			get { return m_AdressePropreViewModel; }
			// Notifies on every assignment without comparing, since each call passes a freshly
			// built view model.
			private set
			{
				m_AdressePropreViewModel = value;

				OnPropertyChanged("AdressePropre");
			}
		}

		public ICommand SelectAdresseHierarchieCommand { get; private set; }

		public ICommand SetAdressePropreCommand { get; private set; }

		public ICommand CloneAdresseCommand { get; private set; }

		public ICommand ClearAdresseCommand { get; private set; }

		public ICommand ReinitialiserAdresseCommand { get; private set; }

		public TelecoordonneeListEditViewModel TelecoordonneeList { get; private set; }

		public ICommand SelectTelecoordonneeAdresseCommand { get; private set; }

		/// <summary>
		/// Hierarchy mode returns the referenced address as is. In own mode an empty address gives
		/// null, so a link with nothing typed yields no address rather than a blank one.
		/// </summary>
		public Adresse GetUpdatedAdresse()
		{
			if (EntiteAdresseHierarchie != null)
				return m_AdresseHierarchie;

			if (m_AdressePropre.IsEmpty())
				return null;

			return m_AdressePropre;
		}

		#region IDataErrorInfo Members

		public string Error
		{
			// In hierarchy mode the own address is unused, so its validation errors are left out
			// of the combined error text.
			get { return IsAdresseHierarchie ? this.ConcatenatedColumnErrors("TelecoordonneeList") : this.ConcatenatedColumnErrors("AdressePropre", "TelecoordonneeList"); }
		}

		/// <summary>
		/// Only the two child view models report errors; any other column name yields null.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "AdressePropre":
						return this.AdressePropre.Error;
					case "TelecoordonneeList":
						return this.TelecoordonneeList.Error;
					default:
						return null;
				}
			}
		}

		#endregion

		#region IEditableObject Members

		/// <summary>
		/// Only the telecoordinate list takes part in the edit transaction; these three methods
		/// leave the address state untouched.
		/// </summary>
		public void BeginEdit()
		{
			TelecoordonneeList.BeginEdit();
		}

		public void CancelEdit()
		{
			TelecoordonneeList.CancelEdit();
		}

		public void EndEdit()
		{
			TelecoordonneeList.EndEdit();
		}

		#endregion

		/// <summary>
		/// The commands are built first because SelectTelecoordonneeAdresseCommand is handed to the
		/// telecoordinate list.
		/// </summary>
		public LienContactAdresseTelecoordonneesEditViewModel(EntiteReferenceLibelle contactable, MoyenDeLiaisonData moyenDeLiaisonData, EntiteReferenceLibelle entiteAdresseHierarchie, Adresse adresse, IList<Telecoordonnee> telecoordonneeList, bool forVelralor)
		{
			SelectAdresseHierarchieCommand = new DelegateCommand(SelectAdresseHierarchie);
			SetAdressePropreCommand = new DelegateCommand(SetAdressePropre);
			CloneAdresseCommand = new DelegateCommand(CloneAdresse);
			ClearAdresseCommand = new DelegateCommand(ClearAdresse);
			ReinitialiserAdresseCommand = new DelegateCommand(ReinitialiserAdresse);
			SelectTelecoordonneeAdresseCommand = new DelegateCommand(SelectTelecoordonneeAdresse, CanSelectTelecoordonneeAdresse);

			m_Contactable = contactable;
			m_MoyenDeLiaisonData = moyenDeLiaisonData;
			m_EntiteAdresseHierarchieBackup = entiteAdresseHierarchie;
			m_AdresseBackup = adresse;
			TelecoordonneeList = new TelecoordonneeListEditViewModel(telecoordonneeList, SelectTelecoordonneeAdresseCommand, forVelralor);
			// Builds the initial address state from the two backups.
			ReinitialiserAdresse();
		}

		private void SelectAdresseHierarchie()
		{
			var fromHierarchyVm = new FromHierarchyViewModel(m_Contactable, m_MoyenDeLiaisonData);
			// A null dialog result counts as a cancel through GetValueOrDefault, and nothing
			// changes in that case.
			if (fromHierarchyVm.ExecuteDialog("AdresseFromHierarchy", "DialogWindow", "Choisir une adresse de l'hiérarchie", null, null).GetValueOrDefault())
			{
				// The entity comes from the chosen row: the edited contactable for its own
				// addresses, or the group key for inherited and consolidated ones.
				EntiteAdresseHierarchie = fromHierarchyVm.SelectedAdresseViewModel.Contactable;
				AdresseHierarchie = fromHierarchyVm.SelectedAdresseViewModel.Adresse;
				// Telecoordinates taken from the previous address are cleared because they no
				// longer match the new one.
				TelecoordonneeList.ClearFromAdresse();
			}
		}

		private void SetAdressePropre()
		{
			// m_AdressePropre is kept, so switching back to own mode shows whatever the user had
			// typed before.
			EntiteAdresseHierarchie = null;
			AdresseHierarchie = null;
			TelecoordonneeList.ClearFromAdresse();
		}

		/// <summary>
		/// Copies the selected hierarchy address into the own address field by field, then drops
		/// the hierarchy link. IdTypeAdresse is copied with ToList so the two addresses do not
		/// share one list. The update stamp fields are copied only when the own address is not yet stored.
		/// </summary>
		private void CloneAdresse()
		{
			// Without a hierarchy address there is nothing to copy, and the mode is left
			// unchanged.
			if (m_AdresseHierarchie == null)
				return;

			m_AdressePropre.IdTypeAdresse = m_AdresseHierarchie.IdTypeAdresse.ToList();
			m_AdressePropre.ComplementsLocalisation = m_AdresseHierarchie.ComplementsLocalisation;
			m_AdressePropre.NumeroVoie = m_AdresseHierarchie.NumeroVoie;
			m_AdressePropre.IdTypeVoie = m_AdresseHierarchie.IdTypeVoie;
			m_AdressePropre.NomVoie = m_AdresseHierarchie.NomVoie;
			m_AdressePropre.ComplementsAdresse = m_AdresseHierarchie.ComplementsAdresse;
			m_AdressePropre.CodePostal = m_AdresseHierarchie.CodePostal;
			m_AdressePropre.Ville = m_AdresseHierarchie.Ville;
			m_AdressePropre.DepartementEtatProvince = m_AdresseHierarchie.DepartementEtatProvince;
			m_AdressePropre.IdLocalitePays = m_AdresseHierarchie.IdLocalitePays;
			m_AdressePropre.DateValiditeDebut = m_AdresseHierarchie.DateValiditeDebut;
			m_AdressePropre.DateValiditeFin = m_AdresseHierarchie.DateValiditeFin;
			if (m_AdressePropre.IdAdresse == null)
			{
				m_AdressePropre._QuandMiseAJour = m_AdresseHierarchie._QuandMiseAJour;
				m_AdressePropre._IdUtilisateurMiseAJour = m_AdresseHierarchie._IdUtilisateurMiseAJour;
			}

			// Rebuilt after the field copies so the edit view wraps the updated own address.
			ReplaceAdressePropreViewModel();

			EntiteAdresseHierarchie = null;
			AdresseHierarchie = null;

			TelecoordonneeList.ClearFromAdresse();
		}

		private void ClearAdresse()
		{
			EntiteAdresseHierarchie = null;
			AdresseHierarchie = null;
			// A new instance replaces the old one instead of emptying it field by field.
			m_AdressePropre = new Adresse();
			ReplaceAdressePropreViewModel();

			TelecoordonneeList.ClearFromAdresse();
		}

		private void ReinitialiserAdresse()
		{
			// Three cases. With no backup, the own address is empty. With an address but no
			// entity, the own address is a copy of it. With both, hierarchy mode is restored with
			// an empty own address.
			if (m_AdresseBackup == null)
			{
				EntiteAdresseHierarchie = null;
				AdresseHierarchie = null;
				m_AdressePropre = new Adresse();
				ReplaceAdressePropreViewModel();
			}
			else if (m_EntiteAdresseHierarchieBackup == null)
			{
				EntiteAdresseHierarchie = null;
				AdresseHierarchie = null;
				// A copy is edited, so m_AdresseBackup stays unchanged and the reset can be
				// repeated with the same result.
				m_AdressePropre = Adresse.CreateCopyWithoutTelecoordonnees(m_AdresseBackup);
				ReplaceAdressePropreViewModel();
			}
			else
			{
				EntiteAdresseHierarchie = m_EntiteAdresseHierarchieBackup;
				AdresseHierarchie = m_AdresseBackup;
				// The own address is reset to empty even in hierarchy mode, so a later switch to
				// own mode starts blank.
				m_AdressePropre = new Adresse();
				ReplaceAdressePropreViewModel();
			}
		}

		private void ReplaceAdressePropreViewModel()
		{
			AdressePropre = new AdresseEditViewModel(m_AdressePropre);
		}

		private bool CanSelectTelecoordonneeAdresse()
		{
			// The dialog needs both the owning entity and the address to look up its
			// telecoordinates.
			return EntiteAdresseHierarchie != null && m_AdresseHierarchie != null;
		}

		private void SelectTelecoordonneeAdresse()
		{
			if (EntiteAdresseHierarchie == null)
				return;

			// Collects the candidates, removes those already added from an address, then lets the
			// user pick one and appends it to the list.
			var telecoordonneeList = FindTelecoordonneeList(EntiteAdresseHierarchie.EntiteReference, m_AdresseHierarchie);

			// A stored address compares telecoordinates by id. For example, with from-address
			// items 4 and 7 already in the list and candidates 4, 5 and 7, only 5 is offered.
			// Candidates without an id are dropped in this branch.
			if (m_AdresseHierarchie.IdAdresse != null)
			{
				var idsTelecoordonneesFromAdresse = new HashSet<int>(TelecoordonneeList.TelecoordonneeList.List.Where(ivm => ivm.Content._FromAdresse).Select(ivm => ivm.Content.IdTelecoordonnee.Value));
				telecoordonneeList = telecoordonneeList.Where(tc => tc.IdTelecoordonnee.HasValue && !idsTelecoordonneesFromAdresse.Contains(tc.IdTelecoordonnee.Value)).ToList();
			}
			else
			{
				// An address not yet stored compares telecoordinates with the HashSet's equality
				// on Telecoordonnee itself.
				var telecoordonneesFromAdresse = new HashSet<Telecoordonnee>(TelecoordonneeList.TelecoordonneeList.List.Where(ivm => ivm.Content._FromAdresse).Select(ivm => ivm.Content));
				telecoordonneeList = telecoordonneeList.Where(tc => !telecoordonneesFromAdresse.Contains(tc)).ToList();
			}

			var fromAdresseVm = new FromAdresseViewModel(telecoordonneeList);
			if (fromAdresseVm.ExecuteDialog("TélécoordonnéeFromAdresse", "DialogWindow", "Choisir une télécoordonnée de l'adresse", null, null).GetValueOrDefault())
				TelecoordonneeList.Add(fromAdresseVm.SelectedTelecoordonnee);
		}

		private IList<Telecoordonnee> FindTelecoordonneeList(EntiteReference contactable, Adresse adresse)
		{
			IList<Adresse> adresseList;

			// The edited entity's own addresses are searched first; other entities go through the
			// inherited and then the consolidated groups.
			if (contactable.Equals(m_Contactable.EntiteReference))
				adresseList = m_MoyenDeLiaisonData.AdressesPropres;
			else
			{
				// On essaie de récupérer la liste d'adresse correspondant à l'entité spécifiée dans les adresses héritées
				var adresseEntiteReferenceLibelleList = m_MoyenDeLiaisonData.AdressesHeritees.FirstOrDefault(erl => erl.Key.EntiteReference.Equals(contactable));

				// Si l'adresse n'est pas ressortie dans les adresses héritées, on va chercher dans les adresse consolidées
				if (adresseEntiteReferenceLibelleList.Key == null)
					adresseEntiteReferenceLibelleList = m_MoyenDeLiaisonData.AdressesConsolidees.FirstOrDefault(erl => erl.Key.EntiteReference.Equals(contactable));

				// Si on ne l'a toujours pas trouvée, on renvoi une liste vide
				if (adresseEntiteReferenceLibelleList.Key == null)
					return new Telecoordonnee[] {};

				adresseList = adresseEntiteReferenceLibelleList.Value;
			}

			// Si l'adresse possède un id, on va chercher l'adresse correspondante dans l'adresse list par id porteur de télécoordonnées,
			// sinon on va chercher l'adresse correspondante par identité d'adresse porteur de télécoordonnées
			IList<Telecoordonnee> telecoordonneeList = adresse.IdAdresse != null ? adresseList.Where(a => a.IdAdresse == adresse.IdAdresse.Value).Select(a => a.TelecoordonneeList).FirstOrDefault()
																				 : adresseList.Where(a => a == adresse).Select(a => a.TelecoordonneeList).FirstOrDefault();

			// S'il n'y a pas de liste de télécoordonnée, on renvoi une liste vide
			return telecoordonneeList ?? new Telecoordonnee[] {};
		}

		#region Nested type: FromHierarchyViewModel

		/// <summary>
		/// Dialog view model that wraps every address of the three groups in an AdresseViewModel.
		/// The wrappers share one select command, and each carries the entity owning its address,
		/// which the outer class stores as EntiteAdresseHierarchie.
		/// </summary>
		public class FromHierarchyViewModel : ViewModelBase
		{
			public IList<AdresseViewModel> AdressesPropres { get; private set; }
			public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>> AdressesHeritees { get; private set; }
			public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>> AdressesConsolidees { get; private set; }

			public FromHierarchyViewModel(EntiteReferenceLibelle contactable, MoyenDeLiaisonData moyenDeLiaisonData)
			{
				var selectAdresseCommand = new DelegateCommand<AdresseViewModel>(SelectAdresse);

				// The edited contactable itself owns its own addresses.
				AdressesPropres = moyenDeLiaisonData.AdressesPropres.Select(ap => new AdresseViewModel(selectAdresseCommand, contactable, ap)).ToList();

				AdressesHeritees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>>();
				foreach (KeyValuePair<EntiteReferenceLibelle, IList<Adresse>> ah in moyenDeLiaisonData.AdressesHeritees)
				{
					// Each inherited address is tagged with its group's entity.
					var adresseViewModels = ah.Value.Select(a => new AdresseViewModel(selectAdresseCommand, ah.Key, a)).ToList();
					AdressesHeritees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>(ah.Key, adresseViewModels));
				}

				AdressesConsolidees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>>();
				foreach (KeyValuePair<EntiteReferenceLibelle, IList<Adresse>> ac in moyenDeLiaisonData.AdressesConsolidees)
				{
					var adresseViewModels = ac.Value.Select(a => new AdresseViewModel(selectAdresseCommand, ac.Key, a)).ToList();
					AdressesConsolidees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>(ac.Key, adresseViewModels));
				}
			}

			private void SelectAdresse(AdresseViewModel adresseViewModel)
			{
				// The choice is stored before the dialog is ended with true, so the caller can
				// read it as soon as ExecuteDialog returns.
				SelectedAdresseViewModel = adresseViewModel;
				Resolve<IUIVisualizerService>().EndDialog(this, true);
			}

			public AdresseViewModel SelectedAdresseViewModel { get; private set; }

			/// <summary>
			/// One row of the dialog, binding the shared select command together with the address
			/// and its owning entity.
			/// </summary>
			public class AdresseViewModel : ViewModelBase
			{
				public ICommand SelectAdresseCommand { get; private set; }
				public EntiteReferenceLibelle Contactable { get; private set; }
				public Adresse Adresse { get; private set; }

				internal AdresseViewModel(ICommand selectAdresseCommand, EntiteReferenceLibelle contactable, Adresse adresse)
				{
					SelectAdresseCommand = selectAdresseCommand;
					Contactable = contactable;
					Adresse = adresse;
				}
			}
		}

		#endregion

		#region Nested type: FromAdresseViewModel

		/// <summary>
		/// Dialog view model listing the candidate telecoordinates; picking one stores it and ends
		/// the dialog with true.
		/// </summary>
		public class FromAdresseViewModel : ViewModelBase
		{
			public IList<TelecoordonneeViewModel> TelecoordonneeList { get; private set; }

			public FromAdresseViewModel(IList<Telecoordonnee> telecoordonneeList)
			{
				var selectTelecoordonneeCommand = new DelegateCommand<TelecoordonneeViewModel>(SelectTelecoordonnee);
				TelecoordonneeList = telecoordonneeList.Select(tc => new TelecoordonneeViewModel(selectTelecoordonneeCommand, tc)).ToList();
			}

			private void SelectTelecoordonnee(TelecoordonneeViewModel telecoordonneeViewModel)
			{
				SelectedTelecoordonnee = telecoordonneeViewModel.Telecoordonnee;
				Resolve<IUIVisualizerService>().EndDialog(this, true);
			}

			public Telecoordonnee SelectedTelecoordonnee { get; private set; }

			/// <summary>
			/// One row of the dialog, holding the shared select command and the telecoordinate it
			/// passes on when chosen.
			/// </summary>
			public class TelecoordonneeViewModel : ViewModelBase
			{
				public ICommand SelectTelecoordonneeCommand { get; private set; }
				public Telecoordonnee Telecoordonnee { get; private set; }

				internal TelecoordonneeViewModel(ICommand selectTelecoordonneeCommand, Telecoordonnee telecoordonnee)
				{
					SelectTelecoordonneeCommand = selectTelecoordonneeCommand;
					Telecoordonnee = telecoordonnee;
				}
			}
		}

		#endregion
	}
}
