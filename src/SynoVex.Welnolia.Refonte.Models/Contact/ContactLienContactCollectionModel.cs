/*
 * Builds a ContactLienContactModel for each entry of a ContactLienContactCollection through
 * ModelFactory and keeps them in an observable list for editing. GetData rebuilds the wrapped
 * collection's list from the models' own objects, so additions, removals and reordering made in
 * the observable list are carried back. Validation never reports an error.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactLienContactCollectionModel : ObservableObject, IDataErrorInfo
	{
		#region Fields

		private ContactLienContactCollection m_ContactLienContactCollection;

		#endregion Fields

		#region Public Properties

		public ObservableCollection<ContactLienContactModel> LienContactModelCollection { get; private set; }

		#endregion Public Properties

		#region IDataErrorInfo

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}

		#endregion IDataErrorInfo

		#region Business Logic

		public ContactLienContactCollection GetData()
		{
			// Replaces the list with a new one in the current observable order. Field edits need
			// no copy, because each model writes straight into the ContactLienContact it exposes.
			m_ContactLienContactCollection.LienContactCollection = LienContactModelCollection
				.Select(clcm => clcm.ContactLienContact)
				.ToList();

			return m_ContactLienContactCollection;
		}

		#endregion Business Logic

		internal ContactLienContactCollectionModel(ContactLienContactCollection contactLienContactCollection, ModelFactory modelFactory)
		{
			m_ContactLienContactCollection = contactLienContactCollection;
			// Deferred query. It runs once, when the ObservableCollection constructor enumerates
			// it.
			var lienContactModelCollection = contactLienContactCollection.LienContactCollection.Select(clc => modelFactory.GetModel(clc));
			LienContactModelCollection = new ObservableCollection<ContactLienContactModel>(lienContactModelCollection);
		}
	}
}
