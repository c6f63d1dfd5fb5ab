/*
 * Société search criteria for contacts: after the base reinitialisation, the contact entity type
 * is added to the model's type filter, and the default constructor reinitialises straight away.
 */
using SynoVex.Welnolia.Refonte.Search.Societe;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ContactQueryViewModel : SocieteQueryViewModel
	{
		public ContactQueryViewModel() : this(new SocieteQuery())
		{
			Reinit();
		}

		public ContactQueryViewModel(SocieteQuery model) :base(model)
		{
		}

		protected override void ReinitInternal()
		{
			base.ReinitInternal();

			Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdContact);
		}


	}
}
