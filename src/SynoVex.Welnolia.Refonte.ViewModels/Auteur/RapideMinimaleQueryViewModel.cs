/*
 * Builds an author query for the quick minimal search, whose reset adds three fixed category ids
 * and an active status to the base defaults.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class RapideMinimaleQueryViewModel : AuteurQueryViewModel
    {
        /// <summary>
        /// Only this constructor calls Reinit, so a new empty query gets the defaults.
        /// </summary>
        public RapideMinimaleQueryViewModel() : this(new AuteurQuery())
        {
            Reinit();
        }

        /// <summary>
        /// A query passed in is used as given, with no defaults added.
        /// </summary>
        public RapideMinimaleQueryViewModel(AuteurQuery query) : base(query)
        {
        }

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            // Default quick search: categories 1 to 3 and only authors with the Valide status.
            Model.IdCategorie.Add(1);
            Model.IdCategorie.Add(2);
            Model.IdCategorie.Add(3);
            Model.Gestion.StatutCollection.Add(Statut.Actif);
        }
    }
}
