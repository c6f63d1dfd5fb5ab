/*
 * Dialog that lets the user pick either a new contact or an existing one, each existing contact
 * shown with its links to contactables. Every row shares the dialog's single SelectContactCommand.
 * Executing that command with a contact stores the contact and ends the dialog with true, after
 * which the caller reads it through GetSelectedContact.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactNewOrExistingPickerViewModel : ViewModelBase
	{
		private EntiteReferenceLibelle m_SelectedContact;

		public ICommand SelectContactCommand { get; private set; }
		
		public EntiteReferenceLibelle NewContact { get; private set; }
		public IList<ContactViewModel> ExistingContactList { get; private set; }

		public ContactNewOrExistingPickerViewModel(EntiteReferenceLibelle newContact, IList<KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>> existingContactList)
		{
			SelectContactCommand = new DelegateCommand<EntiteReferenceLibelle>(SelectContact);

			NewContact = newContact;

			ExistingContactList = existingContactList.Select(kv => new ContactViewModel(SelectContactCommand, kv.Key, kv.Value)).ToList();
		}

		/// <summary>
		/// Null until SelectContact has run.
		/// </summary>
		public EntiteReferenceLibelle GetSelectedContact()
		{
			return m_SelectedContact;
		}

		private void SelectContact(EntiteReferenceLibelle contact)
		{
			m_SelectedContact = contact;
			// The contact is stored before EndDialog, so the result is ready when the dialog ends.
			Resolve<IUIVisualizerService>().EndDialog(this, true);
		}

		/// <summary>
		/// One existing contact row; it holds the dialog's command rather than its own.
		/// </summary>
		public class ContactViewModel : ViewModelBase
		{
			public ICommand SelectContactCommand { get; private set; }
			public EntiteReferenceLibelle Contact { get; private set; }
			public IList<LienWithContactable> ContactableLienContactList { get; private set; }

			internal ContactViewModel(
				ICommand selectContactCommand,
				EntiteReferenceLibelle contact,
				IList<LienWithContactable> contactableLienContactList)
			{
				SelectContactCommand = selectContactCommand;
				Contact = contact;
				ContactableLienContactList = contactableLienContactList;
			}
		}
	}
}
