/*
 * Manages a ranked list of links from the current contactable entity to contacts and keeps the
 * caller's LienWithContact list in the same order as the rows. New links come from a contact
 * picker that also allows entering a new person, followed by a link edit dialog. Existing rows can
 * be re-edited, or have their address and telecoordinates edited in a separate dialog. Rows build
 * display strings from the shared instance data, and UpdateProperties must be called after a link
 * changes so bindings refresh. Any property change on the list triggers an auto-width pass.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ViewModels.Contact;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LienContactListViewModel : RankedListViewModel<LienContactListViewModel.ItemViewModel>
	{
		#region Fields

		private EntiteReferenceLibelle m_Contactable;
		private readonly MoyenDeLiaisonData m_MoyenDeLiaisonData;
		private readonly IList<LienWithContact> m_ContactLienContactList;
		private readonly LienContactData m_LienContactData;
		private readonly bool m_ForVelralor;
		private readonly ICommand m_EditHeritageCommand;
		/// <summary>
		/// One command instance is built here and handed to every row, which passes itself as the
		/// command parameter.
		/// </summary>
		private readonly ICommand m_EditAdresseTelecoordonneesCommand;

		#endregion

		#region Constructors
		
		public LienContactListViewModel(EntiteReferenceLibelle contactable, MoyenDeLiaisonData moyenDeLiaisonData, IList<LienWithContact> contactLienContactList, LienContactData lienContactData, ICommand editHeritageCommand, bool forVelralor)
		{
			Contactable = contactable;
			m_MoyenDeLiaisonData = moyenDeLiaisonData; 
			m_ContactLienContactList = contactLienContactList;
			m_LienContactData = lienContactData;
			m_ForVelralor = forVelralor;
			m_EditHeritageCommand = editHeritageCommand;
			m_EditAdresseTelecoordonneesCommand = new DelegateCommand<ItemViewModel>(EditAdresse);

			foreach (var contactLienContact in contactLienContactList)
			{
				// Existing links get no picked contact, so each row builds its display name from
				// the link's civility, first name and last name.
				var itemViewModel = new ItemViewModel(this, contactLienContact, null);
				AddToListOnly(itemViewModel);
			}

			AutoWidthViewModel = new AutoWidthViewModel();

			// The handler is subscribed last, after AutoWidthViewModel exists, so the Contactable
			// assignment above triggers no auto-width pass.
			PropertyChanged += LienContactListViewModel_PropertyChanged;
		}

		void LienContactListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			AutoWidthViewModel.TriggerAutoWidth();
		}

		public AutoWidthViewModel AutoWidthViewModel
		{
			get;
			private set;
		}

		public EntiteReferenceLibelle Contactable
		{
			get
			{
				return m_Contactable; 
			}
			set
			{
				if (m_Contactable != value)
				{
					m_Contactable = value;
					OnPropertyChanged("Contactable");
				}
			}
		}

		public void RefreshAdresseHierarchie()
		{
			// Only rows whose address hierarchy is set and refers to id 0 are refreshed; rows with
			// no hierarchy or with a non-zero id are left as they are.
			foreach (var itemViewModel in List.Select(ivm => new { ivm = ivm, eah = ivm.EntiteAdresseHierarchie }).Where(a => a.eah != null && a.eah.EntiteReference.Id == 0).Select(a => a.ivm))
				itemViewModel.UpdateProperties();
		}

		#endregion

		#region Commands

		public override bool CanAdd
		{
			get
			{
				return true;
			}
		}

		protected override void Add()
		{
			var contactPickerOrExNihilo = new ContactPickerOrExNihiloViewModel(m_LienContactData);
			// Cancelling the picker returns without creating anything.
			if (!contactPickerOrExNihilo.ExecuteDialog("ContactPickerOrExNihilo", "ExtendibleDialogWindow", "Choix de contact").GetValueOrDefault())
				return;
			var contactLienContact = new LienWithContact();
			// Both lists start empty rather than null; TelecoordonneeCompletList enumerates the
			// telecoordinate list without a null check.
			contactLienContact.Lien.IdRoleCollection = new List<short>();
			contactLienContact.Lien.TelecoordonneeList = new List<Telecoordonnee>();
			var contact = contactPickerOrExNihilo.GetSelectedContact();
			// No selected contact means a new person: IdContact stays null, and the entered
			// civility and names are kept so that a label can be built. For an existing contact,
			// the name fields are cleared and only its id is stored.
			if (contact == null)
			{
				contactLienContact.IdContact = null;
				contactLienContact.IdCivilite = contactPickerOrExNihilo.IdCivilite;
				contactLienContact.Prenom = contactPickerOrExNihilo.Prenom;
				contactLienContact.Nom = contactPickerOrExNihilo.Nom;
			}
			else
			{
				contactLienContact.IdContact = contact.EntiteReference.Id;
				contactLienContact.IdCivilite = 0;
				contactLienContact.Prenom = null;
				contactLienContact.Nom = null;
			}
			var lienContactEditViewModel = new LienContactEditViewModel(contactLienContact.Lien);
			// Cancelling here discards the new link, because it is added to the list, and so to
			// the model, only after this dialog is confirmed.
			if (!EditDialogViewModel.ExecuteDialog("LienContactEdit", lienContactEditViewModel, "Editer le lien vers le contact").GetValueOrDefault())
				return;
			// The picked contact, or null, is passed on, so an existing contact shows its own
			// label.
			var itemViewModel = new ItemViewModel(this, contactLienContact, contact);
			Add(itemViewModel);
		}

		public void AddContactContactLien(LienWithContact contactLienContact, EntiteReferenceLibelle entiteAdresseHierarchie)
		{
			var itemViewModel = new ItemViewModel(this, contactLienContact, null);
			// This is set after construction, so it replaces the hierarchy read from the link.
			itemViewModel.EntiteAdresseHierarchie = entiteAdresseHierarchie;
			Add(itemViewModel);
		}

		protected override bool CanEdit(ItemViewModel itemViewModel)
		{
			return true;
		}

		protected override void Edit(ItemViewModel itemViewModel)
		{
			// The dialog works on the row's own Lien object; on confirm, the row is refreshed and
			// the list signals a change.
			var lienContactEditViewModel = new LienContactEditViewModel(itemViewModel.Content.Lien);
			if (EditDialogViewModel.ExecuteDialog("LienContactEdit", lienContactEditViewModel, "Editer un lien vers un contact").GetValueOrDefault())
			{
				itemViewModel.UpdateProperties();
				SignalChanged();
			}
		}

		private void EditAdresse(ItemViewModel itemViewModel)
		{
			var lien = itemViewModel.Content.Lien;
			var editAdresseTelecoordonneesViewModel = new LienContactAdresseTelecoordonneesEditViewModel(Contactable, m_MoyenDeLiaisonData, itemViewModel.EntiteAdresseHierarchie, lien.Adresse, lien.TelecoordonneeList, m_ForVelralor);
			if (EditDialogViewModel.ExecuteDialog("LienContactAdresseTelecoordonneesEdit", editAdresseTelecoordonneesViewModel, "Editer l'adresse et télécoordonnées d'un contact").GetValueOrDefault())
			{
				// The address is replaced with the dialog's result, and the chosen hierarchy is
				// copied back before the row is refreshed.
				lien.Adresse = editAdresseTelecoordonneesViewModel.GetUpdatedAdresse();
				itemViewModel.EntiteAdresseHierarchie = editAdresseTelecoordonneesViewModel.EntiteAdresseHierarchie;
				itemViewModel.UpdateProperties();
				SignalChanged();
			}
		}

		#endregion

		#region Model methods

		protected override void ModelAdd(ItemViewModel item)
		{
			m_ContactLienContactList.Add(item.Content);
		}

		/// <summary>
		/// Each Model* override mirrors a row operation on the caller's list at the same indices.
		/// </summary>
		protected override void ModelSwap(int index1, int index2)
		{
			LienWithContact temp = m_ContactLienContactList[index1];
			m_ContactLienContactList[index1] = m_ContactLienContactList[index2];
			m_ContactLienContactList[index2] = temp;
		}

		protected override void ModelDelete(int index)
		{
			m_ContactLienContactList.RemoveAt(index);	
		}

		#endregion

		#region Item class

		public class ItemViewModel : RankedListItemViewModel<LienContactListViewModel, LienWithContact>
		{
			#region Constructors

			private EntiteReferenceLibelle m_EntiteAdresseHierarchie;

			public ItemViewModel(LienContactListViewModel parentViewModel, LienWithContact lien, EntiteReferenceLibelle contact)
				: base(parentViewModel, lien)
			{
				EditHeritageCommand = parentViewModel.m_EditHeritageCommand;
				EditAdresseTelecoordonneesCommand = parentViewModel.m_EditAdresseTelecoordonneesCommand;
				// Without a picked contact, the label is built from the link fields, and a null
				// IdContact gives a reference with id 0.
				if (contact == null)
				{
					string personName = FrenchCulture.ConstructPersonName(InstanceData.Instance.Global.GetCiviliteIf(lien.IdCivilite), lien.Prenom, lien.Nom);
					Contact = new EntiteReferenceLibelle(EntiteReference.NewForContact(lien.IdContact.GetValueOrDefault()), personName);
				}
				else
				{
					Contact = contact;
				}
				EntiteAdresseHierarchie = lien.Lien._EntiteAdresseHierarchie;
			}

			/// <summary>
			/// Raises change notifications for Content and Contact and for the three computed
			/// display properties, which do not raise them themselves.
			/// </summary>
			internal void UpdateProperties()
			{
				OnPropertyChanged("Content");
				OnPropertyChanged("Contact");
				OnPropertyChanged("TypeAdresse");
				OnPropertyChanged("AdresseComplet");
				OnPropertyChanged("TelecoordonneeCompletList");
			}

			#endregion

			#region Commands

			public ICommand EditHeritageCommand
			{
				get;
				private set;
			}

			public ICommand EditAdresseTelecoordonneesCommand
			{
				get;
				private set;
			}

			#endregion

			#region Properties

			public EntiteReferenceLibelle Contact
			{
				get;
				private set;
			}

			public EntiteReferenceLibelle EntiteAdresseHierarchie
			{
				get
				{
					return m_EntiteAdresseHierarchie;
				}
				internal set
				{
					if (m_EntiteAdresseHierarchie != value)
					{
						m_EntiteAdresseHierarchie = value;
						OnPropertyChanged("EntiteAdresseHierarchie");
					}
				}
			}

			public IList<string> TypeAdresse
			{
				get
				{
					// No address gives null; otherwise, the address's type ids are turned into
					// names through the shared type dictionary.
					if (Content.Lien.Adresse == null)
						return null;
					var instanceData = InstanceData.Instance;
					return StringUtils.IdsToStrings(Content.Lien.Adresse.IdTypeAdresse, instanceData.MoyenDeLiaison.TypeAdresseDictionary);
				}
			}

			public string AdresseComplet
			{
				get
				{
					if (Content.Lien.Adresse == null)
						return null;
					var instanceData = InstanceData.Instance;
					return Content.Lien.Adresse.CompleteAdresseAsString(instanceData.Global, instanceData.MoyenDeLiaison);
				}
			}

			public List<string> TelecoordonneeCompletList
			{
				get
				{
					var instanceData = InstanceData.Instance;
					// Formats every telecoordinate in list order; the list must not be null.
					return Content.Lien.TelecoordonneeList.Select(tc => tc.CompleteTelecoordonneeAsString(instanceData.MoyenDeLiaison)).ToList();
				}
			}

			#endregion
		}

		#endregion

	}
}
