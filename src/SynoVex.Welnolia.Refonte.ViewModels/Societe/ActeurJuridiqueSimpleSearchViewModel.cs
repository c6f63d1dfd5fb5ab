/*
 * Société search criteria preset to a single entity type, the acteur juridique type; each
 * reinitialisation clears the type filter and then puts that one type back.
 */
using SynoVex.Welnolia.Refonte.Search.Societe;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiqueSimpleSearchViewModel : SocieteQueryViewModel
	{
		public ActeurJuridiqueSimpleSearchViewModel()
			: this(new SocieteQuery())
		{
			Reinit();
		}

		public ActeurJuridiqueSimpleSearchViewModel(SocieteQuery model)
			: base(model)
		{
		}

		protected override void ReinitInternal()
		{
			base.ReinitInternal();

			IdTypeEntite.Clear();
			IdTypeEntite.Add(Constants.Global.TypeEntite.IdActeurJuridique);
		}
	}
}
