/*
 * Shows and edits the ordered list of links between a contact and contactable entities, and keeps
 * it in step with a model list owned by the caller. The constructor wraps each existing model in
 * an ItemViewModel. Add and AddContactUtilisateur open a picker or a name dialog, then a
 * link-properties dialog, and insert the item only if both are confirmed. Edit and EditAdresse
 * open further dialogs on an existing row and call SignalChanged on confirmation; EditAdresse
 * first loads the entity's contact-means data from the Societe service. The Model* overrides apply
 * inserts, swaps and removals to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact {

	public class ContactContactableLienListViewModel : RankedListViewModel<ContactContactableLienListViewModel.ItemViewModel>, System.ComponentModel.IDataErrorInfo {
		readonly System.Collections.Generic.IList<ContactContactableLienModel> m_ContactableLienContactModelList;
		readonly Models.ModelFactory m_ModelFactory;

		readonly ICommand m_EditLienContactHeritageCommand;
		readonly ICommand m_EditAdresseTelecoordonneesCommand;

		public ICommand AddContactUtilisateurCommand { get; private set; }

		public string Error {
			get {
				return this["List"];
			}
		}

		/// <summary>
		/// Only "List" is handled: it yields the first non-null Error among the rows' contents, or
		/// null when every row is valid. Any other column name throws NotImplementedException.
		/// </summary>
		public string this[ string columnName ] {
			get {
				if ( columnName == "List" ) {
					return
							( from a in
								( from ivm in List
								  select new { ivm, error = ivm.Content.Error }
								)
							  where a.error != null
							  select a.error
							).FirstOrDefault();
				}
				throw new NotImplementedException();
			}
		}

		public ContactContactableLienListViewModel( System.Collections.Generic.IList<ContactContactableLienModel> contactableLienContactModelList, Models.ModelFactory modelFactory, ICommand editLienContactHeritageCommand ) {
			m_ContactableLienContactModelList = contactableLienContactModelList;
			m_ModelFactory = modelFactory;
			m_EditLienContactHeritageCommand = editLienContactHeritageCommand;

			// Both commands must be assigned before the loop below, because each ItemViewModel
			// copies them from the parent in its constructor.
			m_EditAdresseTelecoordonneesCommand = new Utility.ViewModels.Commands.DelegateCommand<ItemViewModel>( EditAdresse );

			AddContactUtilisateurCommand = new Utility.ViewModels.Commands.DelegateCommand( AddContactUtilisateur );

			// These models already belong to the caller's list, so AddToListOnly only shows them
			// and does not append them again.
			foreach ( ContactContactableLienModel contactableLienContactModel in contactableLienContactModelList ) {
				ItemViewModel itemViewModel = new ItemViewModel( this, contactableLienContactModel );
				AddToListOnly( itemViewModel );
			}
		}

		public override bool CanAdd {
			get {
				return true;
			}
		}

		protected override void Add() {
			var entityPickerTabbedViewModel = new EntityPickerTabbedViewModel(
				new byte[] {
					4,
					5,
					6,
					7,
					2
				},
				true
			);
			// Nothing is created unless the picker is confirmed and exactly one entity is
			// selected; zero or several selections end silently.
			if ( !EditDialogViewModel.ExecuteDialog( "EntityPickerTabbed", entityPickerTabbedViewModel, "Choix de société, département, marque ou série" ).GetValueOrDefault() ) {
				return;
			}
			List<EntiteReferenceLibelle> selected = entityPickerTabbedViewModel.GetSelected().ToList();
			if ( selected.Count != 1 ) {
				return;
			}

			ContactContactableLienModel contactableLienContactModel = m_ModelFactory.NewContactableLienContactModel();
			contactableLienContactModel.Contactable = selected[ 0 ];

			// The row is built before the properties dialog so that the dialog edits the same
			// ContactLienModel the row will hold. Cancelling returns before Add, so the row is
			// never shown.
			var itemViewModel = new ItemViewModel( this, contactableLienContactModel );

			var propertiesVm = new ContactLienEditPropertiesViewModel( contactableLienContactModel.ContactLienModel );
			if ( !EditDialogViewModel.ExecuteDialog( "ContactLienEditProperties", propertiesVm, "Editer le lien vers le contact" ).GetValueOrDefault() ) {
				return;
			}

			Add( itemViewModel );
		}

		protected override bool CanEdit( ItemViewModel itemViewModel ) {
			return true;
		}

		/// <summary>
		/// Edits the row's link properties in place; SignalChanged is raised only when the dialog
		/// is confirmed.
		/// </summary>
		protected override void Edit( ItemViewModel itemViewModel ) {
			var propertiesVm = new ContactLienEditPropertiesViewModel( itemViewModel.Content.ContactLienModel );
			if ( EditDialogViewModel.ExecuteDialog( "ContactLienEditProperties", propertiesVm, "Editer un lien de contact" ).GetValueOrDefault() ) {
				SignalChanged();
			}
		}

		void AddContactUtilisateur() {
			// Starts with an empty name, so the dialog reports "Nom obligatoire" until a non-blank
			// name is typed.
			var vm = new ContactUtilisateurViewModel( "" );
			if ( !EditDialogViewModel.ExecuteDialog( "ContactUtilisateur", vm, "Ajouter un contact utilisateur" ).GetValueOrDefault() ) {
				return;
			}

			ContactContactableLienModel contactableLienContactModel = m_ModelFactory.NewContactableLienContactModel();
			// The typed name becomes the label of a reference made by
			// EntiteReference.NewForActeurJuridique with id 0.
			contactableLienContactModel.Contactable = new EntiteReferenceLibelle( EntiteReference.NewForActeurJuridique( 0 ), vm.Contactable );

			var itemViewModel = new ItemViewModel( this, contactableLienContactModel );

			var propertiesVm = new ContactLienEditPropertiesViewModel( contactableLienContactModel.ContactLienModel );
			if ( !EditDialogViewModel.ExecuteDialog( "ContactLienEditProperties", propertiesVm, "Editer le lien vers le contact" ).GetValueOrDefault() ) {
				return;
			}

			Add( itemViewModel );
		}

		/// <summary>
		/// Reached per row through EditAdresseTelecoordonneesCommand, which passes the row as its
		/// parameter.
		/// </summary>
		void EditAdresse( ItemViewModel itemViewModel ) {
			ContactLienModel contactLienModel = itemViewModel.Content.ContactLienModel;
			EntiteReferenceLibelle contactable = itemViewModel.Content.Contactable;

			MoyenDeLiaisonData moyenDeLiaisonData;

			// Any failure while calling the service is shown in an exception dialog, and the edit
			// stops before the edit dialog opens. The using block disposes the service holder
			// either way.
			try {
				using ( ServiceHolder<ISocieteService> holder = ServiceFactory.CreateService<ISocieteService>() ) {
					moyenDeLiaisonData = holder.Proxy.GetMoyenDeLiaisonData( contactable.EntiteReference );
				}
			}
			catch ( Exception ex ) {
				ExceptionDialogViewModel.ShowDialog( ex );
				return;
			}

			var contactLienEditAdresseTelecoordonneesViewModel = new ContactLienEditAdresseTelecoordonneesViewModel(
				contactLienModel,
				contactable,
				moyenDeLiaisonData,
				false,
				m_ModelFactory
			);

			if ( EditDialogViewModel.ExecuteDialog( "ContactLienEditAdresseTelecoordonnees", contactLienEditAdresseTelecoordonneesViewModel, "Editer l'adresse et télécoordonnées d'un contact" ).GetValueOrDefault() ) {
				SignalChanged();
			}
		}

		/// <summary>
		/// Appends to the caller's list, so the caller sees a link once it has been added here.
		/// </summary>
		protected override void ModelAdd( ItemViewModel item ) {
			m_ContactableLienContactModelList.Add( item.Content );
		}

		/// <summary>
		/// Swaps in place through a temporary; both indices must be valid for the caller's list.
		/// </summary>
		protected override void ModelSwap( int index1, int index2 ) {
			ContactContactableLienModel tmp = m_ContactableLienContactModelList[ index1 ];
			m_ContactableLienContactModelList[ index1 ] = m_ContactableLienContactModelList[ index2 ];
			m_ContactableLienContactModelList[ index2 ] = tmp;
		}

		protected override void ModelDelete( int index ) {
			m_ContactableLienContactModelList.RemoveAt( index );
		}

		/// <summary>
		/// Every row shares the parent's two command instances, and the address command receives
		/// the row as its parameter.
		/// </summary>
		public class ItemViewModel : RankedListItemViewModel<ContactContactableLienListViewModel, ContactContactableLienModel> {
			public ICommand EditHeritageCommand { get; private set; }
			public ICommand EditAdresseTelecoordonneesCommand { get; private set; }

			public ItemViewModel( ContactContactableLienListViewModel parentViewModel, ContactContactableLienModel item )
				: base( parentViewModel, item ) {
				EditHeritageCommand = parentViewModel.m_EditLienContactHeritageCommand;
				EditAdresseTelecoordonneesCommand = parentViewModel.m_EditAdresseTelecoordonneesCommand;
			}
		}

		/// <summary>
		/// Dialog model for typing the name of a user contact.
		/// </summary>
		public class ContactUtilisateurViewModel : ViewModelBase, System.ComponentModel.IDataErrorInfo {
			string m_Contactable;
			public string Contactable {
				get {
					return m_Contactable;
				}
				set {
					if ( value != m_Contactable ) {
						m_Contactable = value;
						OnPropertyChanged( "Contactable" );
					}
				}
			}

			public string Error {
				get {
					return this[ "Contactable" ];
				}
			}

			/// <summary>
			/// Ignores columnName. Any column, and Error too, reports "Nom obligatoire" while the
			/// name is null, empty or whitespace, and null otherwise.
			/// </summary>
			public string this[ string columnName ] {
				get {
					if ( StringUtils.IsNullOrWhiteSpace( m_Contactable ) ) {
						return "Nom obligatoire";
					}
					return null;
				}
			}

			public ContactUtilisateurViewModel( string contactable ) {
				m_Contactable = contactable;
			}
		}
	}
}
