/*
 * Search query view model that, after the base reset, adds the acteur juridique and both
 * departement entity types to the query's type filter.
 */
using SynoVex.Welnolia.Refonte.Search.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class ActeurJuridiqueQueryViewModel : SocieteQueryViewModel
    {
        /// <summary>
        /// Only this constructor calls Reinit; a model passed to the other constructor keeps its
        /// filter as given.
        /// </summary>
        public ActeurJuridiqueQueryViewModel()
            : this(new SocieteQuery())
        {
            Reinit();
        }

        public ActeurJuridiqueQueryViewModel(SocieteQuery model)
            :base(model)
        {
        }

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdActeurJuridique);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdDepartementCommercial);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdDepartementEditorial);
        }
    }
}
