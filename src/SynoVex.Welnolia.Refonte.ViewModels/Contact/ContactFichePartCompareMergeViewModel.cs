/*
 * Compares the current contact with a second contact that the user picks, and saves the merge data
 * that the domain service returns for that pair. Until another contact is picked, reloading only
 * refreshes the current contact and Ready stays false. Picking a contact stores its reference and
 * reloads, which builds its synthesis, fetches a ContactMerge from the current id to the picked
 * id, and sets Ready. Saving prepares that ContactMerge and sends it back through the same
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact {
	public class ContactFichePartCompareMergeViewModel : FichePartEditViewModelBase {
		SocieteViewModel m_ThisContactViewModel;

		public SocieteSyntheseViewModel ThisSynthese { get; private set; }

		EntiteReference m_OtherContact;
		SocieteViewModel m_OtherContactViewModel;
		SocieteSyntheseViewModel m_OtherSynthese;
		public SocieteSyntheseViewModel OtherSynthese {
			get {
				return m_OtherSynthese;
			}
			set {
				if ( value != m_OtherSynthese ) {
					m_OtherSynthese = value;
					OnPropertyChanged( "OtherSynthese" );
				}
			}
		}

		public ICommand PickOtherContactCommand { get; private set; }
		/// <summary>
		/// Becomes true only once merge data for a picked contact is loaded; Clear resets it.
		/// </summary>
		bool m_Ready;
		public bool Ready {
			get { return m_Ready; }
			set {
				if ( value != m_Ready ) {
					m_Ready = value;
					OnPropertyChanged( "Ready" );
				}
			}
		}

		public ContactFichePartCompareMergeViewModel( SocieteViewModel contactViewModel ) {
			m_ThisContactViewModel = contactViewModel;
			ThisSynthese = new SocieteSyntheseViewModel( m_ThisContactViewModel );

			PickOtherContactCommand = new DelegateCommand( PickOtherContact );
			MergeCompletelyCommand = new DelegateCommand( MergeCompletely, CanMergeCompletely );
			Ready = false;
			Reload();
		}

		public ICommand MergeCompletelyCommand { get; private set; }
		/// <summary>
		/// One-way flag: MergeCompletely sets it, and CanMergeCompletely then disables the command.
		/// No shown code clears it.
		/// </summary>
		bool m_MergeCompletelySet;
		public bool MergeCompletelySet {
			get {
				return m_MergeCompletelySet;
			}
			set {
				if ( value != m_MergeCompletelySet ) {
					m_MergeCompletelySet = value;
					OnPropertyChanged( "MergeCompletelySet" );
				}
			}
		}


		/// <summary>
		/// No validation errors are reported for this part.
		/// </summary>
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

		ContactMerge m_ContactMerge;

		/// <summary>
		/// Uses the ContactMerge loaded by ReloadImplementation, which exists only after another
		/// contact has been picked.
		/// </summary>
		protected override EventArgs SaveImplementation() {
			m_ContactMerge.PrepareForUpdate();

			using ( ServiceHolder<IContactDomainService> holder = ServiceFactory.CreateService<IContactDomainService>() ) {
				holder.Proxy.UpdateContactMerge( m_ContactMerge );
			}
            return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.CompareMerge };
		}

		protected override bool ReloadImplementation() {
			m_ThisContactViewModel.Reload();
			if ( m_OtherContact != null ) {
				m_OtherContactViewModel = SocieteViewModel.FindOrCreate( m_OtherContact );
				OtherSynthese = new SocieteSyntheseViewModel( m_OtherContactViewModel );

				// The ids give the direction: the current contact is the source and the picked one
				// is the target.
				int idContactFrom = m_ThisContactViewModel.Data.EntiteReferenceLibelle.EntiteReference.Id;
				int idContactTo = m_OtherContact.Id;
				using ( ServiceHolder<IContactDomainService> holder = ServiceFactory.CreateService<IContactDomainService>() ) {
					m_ContactMerge = holder.Proxy.GetContactMerge( idContactFrom, idContactTo );
				}
				Ready = true;
			}

			return true;
		}

		/// <summary>
		/// Keeps m_OtherContact, so the next Reload restores the comparison with the same picked
		/// contact.
		/// </summary>
		protected override void ClearImplementation() {
			OtherSynthese = null;
			Ready = false;
		}

		void PickOtherContact() {
			var contactPickerViewModel = new ContactPickerViewModel( null, true );
			if ( contactPickerViewModel.ExecuteDialog( "ContactPicker", "ExtendibleDialogWindow", "Rechercher un contact" ).GetValueOrDefault() ) {
				List<EntiteReferenceLibelle> selectedContacts = contactPickerViewModel.GetSelected().ToList();
				// The pick is ignored unless exactly one contact is chosen and its reference
				// differs, by !=, from the current contact's.
				if ( selectedContacts.Count == 1 && selectedContacts[ 0 ].EntiteReference != ThisSynthese.Data.EntiteReferenceLibelle.EntiteReference ) {
					m_OtherContact = selectedContacts[ 0 ].EntiteReference;
					Reload();
				}
			}
		}

		bool CanMergeCompletely() {
			return !MergeCompletelySet;
		}

		void MergeCompletely() {
			MergeCompletelySet = true;
		}
	}
}
