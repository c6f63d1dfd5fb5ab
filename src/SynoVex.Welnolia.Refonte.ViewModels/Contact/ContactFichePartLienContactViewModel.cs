/*
 * Loads, edits and saves the links from one contact to other contacts. The fiche part fetches the
 * link collection by id from IContactDomainService, wraps it in models from a fresh
 * StrongReferenceModelFactory, and hands the model's link list to ContactLienContactListViewModel.
 * Any property change on that list marks the part as changed. Saving sends the collection model's
 * data back through the same service. The list view model offers a signed link-type choice, where
 * negative ids stand for the reciprocal direction of a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact {
	public class ContactFichePartLienContactViewModel : FichePartEditViewModelBase {
		readonly int m_IdContact;
		ContactLienContactCollectionModel m_ContactLienContactCollectionModel;

		ContactLienContactListViewModel m_LienContactList;
		public ContactLienContactListViewModel LienContactList {
			get {
				return m_LienContactList;
			}
			// Unhooks the old list before hooking the new one, so a list replaced by Reload or
			// Clear no longer marks this part changed.
			set {
				if ( m_LienContactList != null ) {
					m_LienContactList.PropertyChanged -= LienContactList_PropertyChanged;
				}
				m_LienContactList = value;
				if ( m_LienContactList != null ) {
					m_LienContactList.PropertyChanged += LienContactList_PropertyChanged;
				}
				OnPropertyChanged( "LienContactList" );
			}
		}

		public ContactFichePartLienContactViewModel( int idContact ) {
			m_IdContact = idContact;
			Reload();
		}

		public override string Error {
			get {
				return null;
			}
		}

		public override string this[ string columnName ] {
			get {
				return null;
			}
		}

        protected override EventArgs SaveImplementation() {
			using ( ServiceHolder<IContactDomainService> holder = ServiceFactory.CreateService<IContactDomainService>() ) {
				holder.Proxy.UpdateContactLienContactCollection( m_ContactLienContactCollectionModel.GetData() );
			}
            return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.UpdatedLienContact };
		}

		protected override bool ReloadImplementation() {
			ContactLienContactCollection contactLienContactCollection;
			using ( ServiceHolder<IContactDomainService> holder = ServiceFactory.CreateService<IContactDomainService>() ) {
				contactLienContactCollection = holder.Proxy.GetContactLienContactCollection( m_IdContact );
			}

			// A fresh factory is made for each load, and the list view model reuses it to create
			// new link models.
			ModelFactory modelFactory = new StrongReferenceModelFactory();

			m_ContactLienContactCollectionModel = modelFactory.GetModel( contactLienContactCollection );
			LienContactList = new ContactLienContactListViewModel( m_ContactLienContactCollectionModel.LienContactModelCollection, modelFactory );
			return true;
		}

		protected override void ClearImplementation() {
			LienContactList = null;
		}

		/// <summary>
		/// Any property name counts, so every change reported by the list sets IsChanged.
		/// </summary>
		void LienContactList_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			IsChanged = true;
		}
	}

	public class ContactLienContactListViewModel : RankedListViewModel<ContactLienContactListViewModel.ItemViewModel> {
		readonly IList<ContactLienContactModel> m_ContactLienContactModelList;
		readonly Models.ModelFactory m_ModelFactory;

		readonly IList<IdLibelle<short>> m_TypeLienContactList;

		public ContactLienContactListViewModel( IList<ContactLienContactModel> contactLienContactModelList, Models.ModelFactory modelFactory ) {
			m_ContactLienContactModelList = contactLienContactModelList;
			m_ModelFactory = modelFactory;

			m_TypeLienContactList = new List<IdLibelle<short>>();
			// Reciprocal types get negated ids so that both directions share one list. Sorting by
			// absolute id, then by id descending, puts each type just before its reciprocal: for
			// example, ids 2, -2, 1, -1 become 1, -1, 2, -2.
			var types = InstanceData.Instance.Contact.TypeLienContactReciproqueList.Select( il => IdLibelle.New<short>( (short)( -il.Id ), il.Libelle ) );
			var q = ( InstanceData.Instance.Contact.TypeLienContactList.Concat( types ) ).OrderBy( il => Math.Abs( il.Id ) ).ThenByDescending( il => il.Id );
			m_TypeLienContactList = q.ToList();

			InitList();
		}

		public override bool CanAdd {
			get {
				return true;
			}
		}

		protected override void Add() {
			var vm = new ContactPickerOrExNihiloViewModel( null );
			if ( !vm.ExecuteDialog( "ContactPickerOrExNihilo", "ExtendibleDialogWindow", "Choix de contact" ).GetValueOrDefault() ) {
				return;
			}
			ContactLienContactModel ligneModel = m_ModelFactory.NewContactLienContactModel();
			EntiteReferenceLibelle contact = vm.GetSelectedContact();
			// No selected contact means a new person was typed in the dialog, so civilité, first
			// name and last name are copied and IdContact is not assigned. Otherwise only the
			// contact's id is stored.
			if ( contact == null ) {
				ligneModel.IdCivilite = vm.IdCivilite;
				ligneModel.Prenom = vm.Prenom;
				ligneModel.Nom = vm.Nom;
			}
			else {
				ligneModel.IdContact = contact.EntiteReference.Id;
			}
			// Passing the picked contact lets the row reuse its label; for a typed person it is
			// null and the row builds its own.
			ItemViewModel item = new ItemViewModel( this, ligneModel, contact );
			Add( item );
		}
		#region Model
		protected override void ModelAdd( ItemViewModel item ) {
			m_ContactLienContactModelList.Add( item.Content );
		}

		protected override void ModelSwap( int index1, int index2 ) {
			ContactLienContactModel tmp = m_ContactLienContactModelList[ index1 ];
			m_ContactLienContactModelList[ index1 ] = m_ContactLienContactModelList[ index2 ];
			m_ContactLienContactModelList[ index2 ] = tmp;
		}

		protected override void ModelDelete( int index ) {
			m_ContactLienContactModelList.RemoveAt( index );
		}
		#endregion

		/// <summary>
		/// Clears, then rebuilds the rows from the model list, using AddToListOnly because the
		/// models are already in it. Rows get a null contact, so each one builds its label from its
		/// model.
		/// </summary>
		void InitList() {
			List.Clear();
			foreach ( ContactLienContactModel contactLienContactModel in m_ContactLienContactModelList ) {
				var itemViewModel = new ItemViewModel( this, contactLienContactModel, null );
				AddToListOnly( itemViewModel );
			}
		}

		public class ItemViewModel : ObservingRankedListItemViewModel<ContactLienContactListViewModel, ContactLienContactModel> {
			public EntiteReferenceLibelle Contact { get; private set; }

			public IList<IdLibelle<short>> TypeLienContactList {
				get {
					return ParentViewModel.m_TypeLienContactList;
				}
			}

			/// <summary>
			/// Signed view of the type, where a negative value means IsReverse. Setting -3 stores
			/// IsReverse true and id 3, and reading it back gives -3, matching the negated
			/// reciprocal entries of TypeLienContactList.
			/// </summary>
			public short IdTypeLienContact {
				get {
					if ( !Content.IsReverse ) {
						return Content.IdTypeLienContact;
					}
					else {
						return (short)( -Content.IdTypeLienContact );
					}
				}
				set {
					Content.IsReverse = value < 0;
					Content.IdTypeLienContact = Math.Abs( value );
				}
			}

			public ItemViewModel( ContactLienContactListViewModel parentViewModel, ContactLienContactModel contactLienContactModel, EntiteReferenceLibelle contact )
					: base( parentViewModel, contactLienContactModel ) {
				// Without a picked contact, the label comes from civilité, first name and last
				// name, and the reference uses IdContact, or 0 when it is null.
				if ( contact == null ) {
					string nom = FrenchCulture.ConstructPersonName(
						InstanceData.Instance.Global.GetCiviliteIf( contactLienContactModel.IdCivilite ),
						contactLienContactModel.Prenom,
						contactLienContactModel.Nom
					);
					Contact = new EntiteReferenceLibelle( EntiteReference.NewForContact( contactLienContactModel.IdContact.GetValueOrDefault() ), nom );
				}
				else {
					Contact = contact;
				}
			}
		}
	}
}
