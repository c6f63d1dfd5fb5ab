/*
 * Query form for collectivité authors: IdGenre maps onto IdGenreCollectivite, and every reset sets
 * the category to collectivité. The parameterless constructor resets a new AuteurQuery, while the
 * query constructor keeps the query as passed.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class CollectiviteQueryViewModel : CollectiviteCongresQueryViewModel
    {

        public CollectiviteQueryViewModel() : this(new AuteurQuery())
        {
            Reinit();
        }

        public CollectiviteQueryViewModel(AuteurQuery query) : base(query)
        {
        }

        protected override byte GetGenre()
        {
             return IdGenreCollectivite;
        }

        protected override void SetGenre(byte idGenre)
        {
            IdGenreCollectivite = idGenre;
        }

        public override IList<IdLibelle<byte>> GenreList => GenreCollectiviteList;

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            // The category is set after the base reset, so that reset cannot undo it.
            IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
        }
    }
}
