/*
 * Edits a contact's links to contactables. ReloadImplementation fetches the collection by contact
 * Id, builds a model and wraps it in a list whose items share one inheritance-edit command. A save
 * sends either a pending inheritance change or the whole collection, then reports
 * UpdatedLienContactable so the owning fiche reopens this part. The inheritance edit runs its own
 * dialog and saves at once.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactFichePartLienContactableViewModel : FichePartEditModelViewModelBase<ContactContactableLienListViewModel>
	{
		private readonly int m_IdContact;
		private readonly ICommand m_EditLienContactHeritageCommand;
		private ContactLienContactableCollectionModel m_ContactLienContactableCollectionModel;
		/// <summary>
		/// Set only by EditLienContactHeritage, just before it calls Save.
		/// </summary>
		private LienHeritage m_LienContactHeritageToSave;

		public ContactFichePartLienContactableViewModel(int idContact)
		{
			m_IdContact = idContact;

			m_EditLienContactHeritageCommand = new DelegateCommand<ContactContactableLienListViewModel.ItemViewModel>(
				EditLienContactHeritage,
				CanEditLienContactHeritage);

			Reload();
		}

		protected override EventArgs SaveImplementation()
		{
			// A pending inheritance edit takes priority, and the collection edits are then not
			// sent. The field is cleared afterwards, so later saves send the collection.
			if (m_LienContactHeritageToSave != null)
			{
				// The finally clears the field even when the service call throws, so the next save
				// sends the collection instead of retrying the inheritance.
				try
				{
					using (var serviceHolder = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.ISocieteDomainService>())
					{
						serviceHolder.Proxy.UpdateLienContactHeritage(m_LienContactHeritageToSave);
					}
				}
				finally
				{
					m_LienContactHeritageToSave = null;
				}
			}
			else
			{
				ContactLienAndContactableCollection contactLienAndContactableCollection = m_ContactLienContactableCollectionModel.GetData();

				using (var serviceHolder = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.IContactDomainService>())
				{
					serviceHolder.Proxy.UpdateContactLienContactableCollection(contactLienAndContactableCollection);
				}
			}

			return new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.UpdatedLienContactable };
		}

		protected override bool ReloadImplementation()
		{
			ContactLienAndContactableCollection contactLienAndContactableCollection;
			using (var serviceHolder = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.IContactDomainService>())
			{
				contactLienAndContactableCollection = serviceHolder.Proxy.GetContactLienContactableCollection(m_IdContact);
			}

			// The same factory is handed to the list view model, so the item models come from it
			// too.
			ModelFactory modelFactory = new StrongReferenceModelFactory();

			m_ContactLienContactableCollectionModel = modelFactory.GetModel(contactLienAndContactableCollection);

			Content = new ContactContactableLienListViewModel(
				m_ContactLienContactableCollectionModel.ContactableLienCollection,
				modelFactory,
				m_EditLienContactHeritageCommand);

			return true;
		}

		/// <summary>
		/// Disabled while the part has unsaved changes, because the save it triggers sends only the
		/// inheritance and not those edits. Also disabled when there is no item, and for a user
		/// contact.
		/// </summary>
		private bool CanEditLienContactHeritage(ContactContactableLienListViewModel.ItemViewModel itemViewModel)
		{
			if (IsChanged)
			{
				return false;
			}

			if (itemViewModel == null)
			{
				return false;
			}

			return
				!itemViewModel.Content.IsContactUtilisateur;
		}

		private void EditLienContactHeritage(ContactContactableLienListViewModel.ItemViewModel itemViewModel)
		{
			// The guards are repeated here because Execute can be called without CanExecute being
			// checked first.
			if (IsChanged)
			{
				return;
			}

			if (itemViewModel == null)
			{
				return;
			}

			try
			{
				// IdLien.Value throws when the link has no id yet; the catch below shows that in
				// the exception dialog.
				int idLien = itemViewModel.Content.ContactLienModel.IdLien.Value;

				EntiteReference entiteReference = itemViewModel.Content.Contactable.EntiteReference;

				LienHeritage lienHeritage = LienContactViewModel.EditContactHeritage(m_IdContact, idLien, entiteReference);

				// A null result saves nothing.
				if (lienHeritage != null)
				{
					m_LienContactHeritageToSave = lienHeritage;
					Save();
				}
			}
			catch (Exception e)
			{
				ExceptionDialogViewModel.ShowDialog(e);
			}
		}
	}
}
