/*
 * Exposes the fields of one ContactLienContact as bindable properties. Each setter writes straight
 * to that object and raises a change notification only when the value differs. The wrapped object
 * is public, so ContactLienContactCollectionModel reads it back directly without a copy.
 * Validation always returns no error.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactLienContactModel : ObservableObject, IDataErrorInfo
	{
		public int? IdContact
		{
			get { return ContactLienContact.IdContact; }
			set
			{
				// Lifted comparison on the nullable Id treats null and a number as different, so
				// both setting and clearing an Id notify; two nulls compare equal and raise
				// nothing.
				if (value != ContactLienContact.IdContact)
				{
					ContactLienContact.IdContact = value;
					OnPropertyChanged("IdContact");
				}
			}
		}

		public byte IdCivilite
		{
			get { return ContactLienContact.IdCivilite; }
			set
			{
				if (value != ContactLienContact.IdCivilite)
				{
					ContactLienContact.IdCivilite = value;
					OnPropertyChanged("IdCivilite");
				}
			}
		}

		public string Prenom
		{
			get { return ContactLienContact.Prenom; }
			set
			{
				// Strings compare by value, so assigning the same text again raises no
				// notification.
				if (value != ContactLienContact.Prenom)
				{
					ContactLienContact.Prenom = value;
					OnPropertyChanged("Prenom");
				}
			}
		}

		public string Nom
		{
			get { return ContactLienContact.Nom; }
			set
			{
				if (value != ContactLienContact.Nom)
				{
					ContactLienContact.Nom = value;
					OnPropertyChanged("Nom");
				}
			}
		}

		public short IdTypeLienContact
		{
			get { return ContactLienContact.IdTypeLienContact; }
			set
			{
				if (value != ContactLienContact.IdTypeLienContact)
				{
					ContactLienContact.IdTypeLienContact = value;
					OnPropertyChanged("IdTypeLienContact");
				}
			}
		}

		public bool IsReverse
		{
			get { return ContactLienContact.IsReverse; }
			set
			{
				if (value != ContactLienContact.IsReverse)
				{
					ContactLienContact.IsReverse = value;
					OnPropertyChanged("IsReverse");
				}
			}
		}


		#region IDataErrorInfo

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get
			{
				return null;
			}
		}

		#endregion IDataErrorInfo

		/// <summary>
		/// The very instance given to the constructor. Edits made through the properties are
		/// therefore already in the object the collection model gathers in GetData.
		/// </summary>
		public ContactLienContact ContactLienContact { get; private set; }

		/// <summary>
		/// Internal; the collection model obtains instances through ModelFactory.GetModel rather
		/// than calling this directly.
		/// </summary>
		internal ContactLienContactModel(ContactLienContact contactLienContact)
		{
			ContactLienContact = contactLienContact;
		}
	}
}
