/*
 * Search criteria for the quick société search, wrapping a SocieteQuery. After a reset, its
 * entity-type filter also holds the six société entity types. The parameterless constructor builds
 * a new query and resets it at once. The other constructor wraps an existing query unchanged.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    #region Rapide
    public class RapideQueryViewModel : SocieteQueryViewModel
    {
        public RapideQueryViewModel()
            : this(new SocieteQuery())
        {
            // The reset runs here and not in the model constructor, so a query handed in from
            // outside keeps its own entity types.
            Reinit();
        }

        public RapideQueryViewModel(SocieteQuery model)
            : base(model)
        {
        }


        protected override void ReinitInternal()
        {
            // The base reset runs first, and the six types are then added on top of whatever state
            // it leaves.
            base.ReinitInternal();

            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdActeurJuridique);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdDepartementCommercial);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdDepartementEditorial);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdMarque);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdSerie);
            Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdContact);
        }
    }
    #endregion Rapide
}
