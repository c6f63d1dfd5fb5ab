/*
 * Wraps a ContactLienAndContactableCollection as an observable list of ContactContactableLienModel
 * items built through ModelFactory. GetData asks each item for its data, which first flushes that
 * item's nested link edits. It then replaces the wrapped list with the results, in the observable
 * order.
 */
using System.Collections.ObjectModel;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactLienContactableCollectionModel : ObservableObject
	{
		private ContactLienAndContactableCollection m_ContactLienContactableCollection;

		public ObservableCollection<ContactContactableLienModel> ContactableLienCollection { get; private set; }

		#region Business Logic

		public ContactLienAndContactableCollection GetData()
		{
			// Calling each item's GetData, rather than reading a property, is what pushes every
			// link's roles, address and telecoordonnées into its Lien before the list is rebuilt.
			m_ContactLienContactableCollection.ContactableLienCollection = ContactableLienCollection
				.Select(cclm => cclm.GetData())
				.ToList();

			return m_ContactLienContactableCollection;
		}

		#endregion Business Logic

		internal ContactLienContactableCollectionModel(ContactLienAndContactableCollection contactLienContactableCollection, ModelFactory modelFactory)
		{
			m_ContactLienContactableCollection = contactLienContactableCollection;
			var contactableLienModelCollection = contactLienContactableCollection.ContactableLienCollection.Select(ccl => modelFactory.GetModel(ccl));
			ContactableLienCollection = new ObservableCollection<ContactContactableLienModel>(contactableLienModelCollection);
		}
	}
}
