/*
 * Loads a contact's signalétique by Id into an editable view model and sends it back through the
 * contact domain service on save. Returning null from the save carries no FicheChangedExtraInfo.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Models;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactFichePartSignaletiqueViewModel : FichePartEditModelViewModelBase<ContactSignaletiqueEditViewModel>
	{
		private readonly int m_IdContact;

		public ContactFichePartSignaletiqueViewModel(int idContact)
		{
			m_IdContact = idContact;

			Reload();
		}

		protected override EventArgs SaveImplementation()
		{
			// The object sent is the one held by the edit model, so the user's edits go out after
			// PrepareForUpdate is called on it.
			ContactSignaletique contactSignaletique = Content.Model.ContactSignaletique;
			contactSignaletique.PrepareForUpdate();

			using (var serviceHolder = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.IContactDomainService>())
			{
				serviceHolder.Proxy.UpdateContactSignaletique(contactSignaletique);
			}

			return null;
		}

		protected override bool ReloadImplementation()
		{
			ContactSignaletique contactSignaletique;

			using (var serviceHolder = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.IContactDomainService>())
			{
				contactSignaletique = serviceHolder.Proxy.GetContactSignaletique(m_IdContact);
			}

			ModelFactory modelFactory = new StrongReferenceModelFactory();

			Content =
				new ContactSignaletiqueEditViewModel(
				modelFactory.GetModel(	contactSignaletique));

			return true;
		}
	}
}
