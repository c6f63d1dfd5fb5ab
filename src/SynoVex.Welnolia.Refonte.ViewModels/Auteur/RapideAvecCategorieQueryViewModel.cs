/*
 * Adds a category selector to the author search query. The selector's first entry is an "all
 * categories" choice with id 99 and an empty label. Setting IdMyCategorie rewrites the query's
 * category filter: "all" expands to the physical-person, collective and congress categories, and
 * any other id filters on that id alone. Init sets up the list after the base constructor has run,
 * and a reset returns to "all".
 */
using System.Collections.Generic;
using System.Windows;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    /// <summary>
    /// ViewModel générique pour les recherches auteurs
    /// </summary>
    public class RapideAvecCategorieQueryViewModel : AuteurQueryViewModel
    {
        #region fields
        /// <summary>
        /// A selector-only value; it never reaches Model.IdCategorie, which receives the three real
        /// categories instead.
        /// </summary>
        private const byte IdAllCategorie = 99;
        private byte m_IdMyCategorie;
        #endregion


        #region ctor

        public RapideAvecCategorieQueryViewModel()
            : this(new AuteurQuery())
        { }

        public RapideAvecCategorieQueryViewModel(AuteurQuery query)
            : base(query)
        {
            // The parameterless constructor chains here, so Init runs only once per instance.
            Init();
        }
        public RapideAvecCategorieQueryViewModel(AuteurQuery query, IList<IdLibelle<byte>> categorieList)
            : base(query, categorieList)
        {
            Init();
        }

        protected override void ReinitInternal()
        {
            base.ReinitInternal();
            // A reset goes back to searching every category.
            IdMyCategorie = IdAllCategorie;
        }
        #endregion

        private void Init()
        {
            // MyCategorieList and CategorieList are the same list object, so the insert below also
            // adds the "all" entry to CategorieList.
            MyCategorieList = CategorieList;
            MyCategorieList.Insert(0, new IdLibelle<byte>(IdAllCategorie, ""));
            IdMyCategorie = IdAllCategorie;
        }

        #region les properties
        public IList<IdLibelle<byte>> MyCategorieList
        {
            get;
            set;
        }

        public byte IdMyCategorie
        {
            get
            {
                return m_IdMyCategorie;
            }
            set
            {
                // The filter below is rebuilt even when the value is unchanged, so setting the
                // current id again still resets Model.IdCategorie.
                if (value != IdMyCategorie)
                {
                    m_IdMyCategorie = value;
                    OnPropertyChanged("IdMyCategorie");
                }

                // The filter is cleared first so that only the current selection remains; for
                // example, choosing one category after "all" leaves just that id.
                Model.IdCategorie.Clear();
                if (IdMyCategorie == IdAllCategorie)
                {
                    Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdPersonnePhysique);
                    Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCollectivite);
                    Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCongres);
                }
                else
                    Model.IdCategorie.Add(IdMyCategorie);
            }
        }

        #endregion
    }
}
