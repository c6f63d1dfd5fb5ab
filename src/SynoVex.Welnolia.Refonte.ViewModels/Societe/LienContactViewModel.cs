/*
 * Shows and edits the contact links of one contactable entity: its own links, links it inherits,
 * and consolidated links. ReloadImplementation loads the own-link list from the domain service and
 * the link and liaison data from the societe service. It then wraps these in child view models,
 * grouped by the entity each pair is keyed on. Editing an inheritance opens a dialog. On
 * confirmation, the resulting LienHeritage is parked in a field and Save runs, and
 * SaveImplementation checks that field to decide between updating the inheritance and updating the
 * own-link list. Both edit commands refuse to run while the view model has unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ServiceContracts;
namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LienContactViewModel : FichePartEditViewModelBase
	{
		/// <summary>
		/// The entity whose links are displayed; its EntiteReference is the key passed to every
		/// load call.
		/// </summary>
		private readonly EntiteReferenceLibelle m_Contactable ;
		private readonly ICommand             m_EditLienContactHeritageCommand ;
		private readonly ICommand             m_EditLienContactHeriteConsolideCommand ;
		/// <summary>
		/// The own-link list as loaded; its LienWithContactList feeds LiensContactsPropres, and the
		/// whole list is sent back by SaveImplementation when no inheritance edit is pending.
		/// </summary>
		private          LienPropreList       m_LienContactPropreList;
		/// <summary>
		/// Set only around the Save call in EditContactHeritage; while non-null, SaveImplementation
		/// sends this inheritance instead of the own-link list.
		/// </summary>
		private          LienHeritage         m_LienContactHeritageToSave ;
		
		public LienContactListViewModel LiensContactsPropres { get; private set; }
		/// <summary>
		/// One pair per key of LienContactHeriteList, holding that key's links wrapped as row view
		/// models in service order.
		/// </summary>
		public IList<KeyValuePair<EntiteReferenceLibelle,IList<LienContactHeriteConsolideViewModel>>> LiensContactsHerites { get; private set; }
		public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContactHeriteConsolideViewModel>>> LiensContactsConsolides { get; private set; }
		
		public LienContactViewModel( EntiteReferenceLibelle contactable )
		{
			m_Contactable = contactable ;
			// Two commands, one per row type: own-list rows and inherited or consolidated rows
			// each bind to their own overload, chosen by the generic argument.
			m_EditLienContactHeritageCommand = new DelegateCommand<LienContactListViewModel.ItemViewModel>( EditLienContactHeritage, CanEditLienContactHeritage ) ;
			m_EditLienContactHeriteConsolideCommand = new DelegateCommand<LienContactHeriteConsolideViewModel>( EditLienContactHeritage, CanEditLienContactHeritage );
			// Reloading here means the three lists are populated as soon as the view model is
			// built.
			Reload() ;
		}
		
		#region Presentation
		
		/// <summary>
		/// Always null, so no validation error is ever reported for the object or any column.
		/// </summary>
		public override string Error
		{
			get { return null; }
		}
		
		public override string this[ string columnName ]
		{
			get { return null; }
		}
		#endregion
		
		/// <summary>
		/// Exactly one update is sent per save: a pending inheritance edit takes precedence and the
		/// own-link list is not sent in that call.
		/// </summary>
		protected override EventArgs SaveImplementation()
		{
			if( m_LienContactHeritageToSave != null )
			{
				using( var service = ServiceFactory.CreateService<ISocieteDomainService>() )
					service.Proxy.UpdateLienContactHeritage( m_LienContactHeritageToSave ) ;
			}
			else
			{
				using( var service = ServiceFactory.CreateService<ISocieteDomainService>() )
					service.Proxy.UpdateLienContactPropreList( m_LienContactPropreList );
			}
			
			// Both branches report the same change kind, so listeners cannot tell which update was
			// made.
			return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.UpdatedLienContact } ;
		}
		
		protected override bool ReloadImplementation()
		{
			LienContactData lienContactData ;
			MoyenDeLiaisonData moyenDeLiaisonData ;
			using( var service = ServiceFactory.CreateService<ISocieteDomainService>() )
				m_LienContactPropreList = service.Proxy.GetLienContactPropreList( m_Contactable.EntiteReference ) ;
			
			using( var service = ServiceFactory.CreateService<ISocieteService>() )
			{
				lienContactData = service.Proxy.GetLienContactData( m_Contactable.EntiteReference );
				moyenDeLiaisonData = service.Proxy.GetMoyenDeLiaisonData( m_Contactable.EntiteReference );
			}
			LiensContactsPropres = new LienContactListViewModel( m_Contactable, moyenDeLiaisonData, m_LienContactPropreList.LienWithContactList, lienContactData, m_EditLienContactHeritageCommand, false );
			// Re-raises the own list's "List" changes as a change of this property, so bindings to
			// LiensContactsPropres refresh.
			LiensContactsPropres.PropertyChanged += AdressesPropres_PropertyChanged ;
			LiensContactsHerites = new List<KeyValuePair<EntiteReferenceLibelle,IList<LienContactHeriteConsolideViewModel>>>();
			foreach( var kvp in lienContactData.LienContactHeriteList )
			{
				// The query is deferred; ToList below materializes it once, so the row view models
				// stay the same objects between reloads.
				var vms = from lc in kvp.Value select new LienContactHeriteConsolideViewModel( m_EditLienContactHeriteConsolideCommand, lc ) ;
				LiensContactsHerites.Add( new KeyValuePair<EntiteReferenceLibelle, IList<LienContactHeriteConsolideViewModel>>( kvp.Key, vms.ToList() ) ) ;
			}
			LiensContactsConsolides = new List<KeyValuePair<EntiteReferenceLibelle,IList<LienContactHeriteConsolideViewModel>>>() ;
			foreach( var kvp in lienContactData.LienContactConsolideList )
			{
				var vms = from lc in kvp.Value select new LienContactHeriteConsolideViewModel( m_EditLienContactHeriteConsolideCommand, lc ) ;
				LiensContactsConsolides.Add( new KeyValuePair<EntiteReferenceLibelle, IList<LienContactHeriteConsolideViewModel>>( kvp.Key, vms.ToList() ) ) ;
			}
			
			// Notifications are raised only after all three lists are rebuilt, so bindings never
			// see a partly loaded state.
			OnPropertyChanged( "LiensContactsPropres" ) ;
			OnPropertyChanged( "LiensContactsHerites" ) ;
			OnPropertyChanged( "LiensContactsConsolides" ) ;
			return true ;
		}
		
		private void AdressesPropres_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if( e.PropertyName == "List" )
				OnPropertyChanged( "LiensContactsPropres" ) ;
		}
		
		/// <summary>
		/// Also drops any pending inheritance edit, so the next save goes back to the own-link
		/// branch.
		/// </summary>
		protected override void ClearImplementation()
		{
			LiensContactsPropres = null ;
			LiensContactsHerites = null ;
			LiensContactsConsolides = null;
			m_LienContactHeritageToSave = null;
			
			OnPropertyChanged( "LiensContactsPropres" ) ;
			OnPropertyChanged( "LiensContactsHerites" ) ;
			OnPropertyChanged( "LiensContactsConsolides" ) ;
		}
		
		private bool CanEditLienContactHeritage( LienContactListViewModel.ItemViewModel itemViewModel )
		{
			// The row argument is ignored; the command is disabled whenever there are unsaved
			// changes, so the save triggered by an edit cannot also carry other pending changes.
			return !IsChanged ;
		}
		
		private void EditLienContactHeritage( LienContactListViewModel.ItemViewModel itemViewModel )
		{
			// Repeats the CanExecute test because Execute can be invoked without it being
			// consulted.
			if( IsChanged )
				return ;
			if( itemViewModel == null )
				return ;
			// Rows lacking either the contact id or the link id cannot be edited and are silently
			// ignored.
			if( !itemViewModel.Content.IdContact.HasValue )
				return ;
			if( !itemViewModel.Content.Lien.IdLien.HasValue )
				return ;
			EditContactHeritage( itemViewModel.Content.IdContact.Value, itemViewModel.Content.Lien.IdLien.Value );
		}
		
		private bool CanEditLienContactHeritage( LienContactHeriteConsolideViewModel itemViewModel )
		{
			return !IsChanged ;
		}
		
		private void EditLienContactHeritage( LienContactHeriteConsolideViewModel itemViewModel )
		{
			if( IsChanged )
				return ;
			if( itemViewModel == null )
				return ;
			// Ids come from the row's link data: the contact's entity id and the link id.
			EditContactHeritage( itemViewModel.LienContact.Contact.EntiteReference.Id, itemViewModel.LienContact.IdLien );
		}
		
		private void EditContactHeritage( int idContact, int idLien )
		{
			try
			{
				// Null when the dialog is not confirmed, in which case nothing is saved.
				LienHeritage lienHeritage = EditContactHeritage( idContact, idLien, m_Contactable.EntiteReference ) ;
				if( lienHeritage != null )
				{
					// The pending inheritance edit is dropped once Save returns, even after a failed
					// save, so later saves take the own-list branch again.
					m_LienContactHeritageToSave = lienHeritage ;
					Save() ;
					m_LienContactHeritageToSave = null ;
				}
			}
			catch( Exception ex )
			{
				// Errors from the service calls, the dialog or Save are shown to the user and not
				// rethrown.
				ExceptionDialogViewModel.ShowDialog( ex ) ;
			}
		}
		
		/// <summary>
		/// Loads the current inheritance and the contactable's constellation, then runs the edit
		/// dialog on them. Only a result of true applies the chosen entity as the new Contactable
		/// and returns the inheritance; false or null returns null.
		/// </summary>
		public static LienHeritage EditContactHeritage( int idContact, int idLien, EntiteReference contactable )
		{
			LienHeritage lienHeritage ;
			using( var service = ServiceFactory.CreateService<ISocieteDomainService>() )
				lienHeritage = service.Proxy.GetLienContactHeritage( idContact, idLien ) ;
			
			SocieteConstellation constellation ;
			using( var service = ServiceFactory.CreateService<ISocieteService>() )
				constellation = service.Proxy.GetSocieteConstellation( contactable, true, true ) ;
			var vm = new LienContactHeritageEditViewModel( lienHeritage, constellation ) ;
			bool? result = EditDialogViewModel.ExecuteDialog( "LienContactHeritageEdit", vm, "Changer l'héritage d'un lien vers un contact", null, null, true ) ;
			
			if( result == true )
			{
				lienHeritage.Contactable = vm.GetEntiteReference() ;
				return lienHeritage ;
			}
			else
				return null ;
		}
		
		/// <summary>
		/// Row for an inherited or consolidated link; all rows share the command passed in, which
		/// receives the row itself as its parameter.
		/// </summary>
		public class LienContactHeriteConsolideViewModel : ViewModelBase
		{
			public ICommand EditHeritageCommand { get; private set; }
			public LienContactData.LienContact LienContact { get; private set ; }
			internal LienContactHeriteConsolideViewModel( ICommand editHeritageCommand, LienContactData.LienContact lienContact )
			{
				EditHeritageCommand = editHeritageCommand ;
				LienContact = lienContact ;
			}
		}
	}
}
