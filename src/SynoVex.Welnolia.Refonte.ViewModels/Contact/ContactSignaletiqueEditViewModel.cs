/*
 * Wraps a contact's signalétique model for editing through ObservingViewModel and adds the
 * civilité choices from the shared InstanceData.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactSignaletiqueEditViewModel : ObservingViewModel<ContactSignaletiqueModel>
	{
		public IList<IdLibelle<byte>> CiviliteList { get; private set; }

		public ContactSignaletiqueEditViewModel(ContactSignaletiqueModel contactSignaletiqueModel) : base(contactSignaletiqueModel)
		{
			CiviliteList = InstanceData.Instance.Global.CiviliteList;
		}
	}
}
