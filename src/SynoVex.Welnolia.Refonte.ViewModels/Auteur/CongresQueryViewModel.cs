/*
 * Query form for congrès authors: IdGenre maps onto IdGenreCongres, and every reset sets the
 * category to congrès. Only the parameterless constructor calls Reinit; a passed query keeps its
 * own category.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class CongresQueryViewModel : CollectiviteCongresQueryViewModel
    {
        public CongresQueryViewModel() : this(new AuteurQuery())
        {
            Reinit();
        }

        public CongresQueryViewModel(AuteurQuery query) : base(query)
        {
        }

        protected override byte GetGenre()
        {
            return IdGenreCongres;
        }

        protected override void SetGenre(byte idGenre)
        {
            IdGenreCongres = idGenre;
        }

        public override IList<IdLibelle<byte>> GenreList => GenreCongresList;

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            // The category is set after the base reset, so that reset cannot override it.
            IdCategorie = Constants.Auteur.Categorie.IdCongres;
        }
    }
}
