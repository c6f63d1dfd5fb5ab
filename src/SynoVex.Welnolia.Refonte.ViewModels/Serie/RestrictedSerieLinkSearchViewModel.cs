using System.Collections.Generic;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Serie;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Classe de recherche pour la sélection des collections avec les marques restrictions
    /// </summary>
    public class RestrictedSerieLinkSearchViewModel : SerieLinkSearchViewModel
    {
        #region Members

        /// <summary>
        /// Marques sur lesquelles les relations doivent se restreindre.
        /// </summary>
        /// <remarks>
        /// Liste éventuellement vide, mais si elle n'est pas vide, elle filtrera les séries affichées dans la boite de recherche.
        /// </remarks>
        private readonly IEnumerable<EntiteReferenceLibelle> m_Marques;
        /// <summary>
        /// Restriction des relations à Collection uniquement
        /// </summary>
        private readonly bool m_OnlyCollection;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RestrictedSerieLinkSearchViewModel"/> class.
        /// </summary>
        /// <param name="marques">
        /// Marques sur lesquelles la recherche dont restreindre,
        /// liste éventuellement vide.
        /// </param>
        /// <param name="onlyCollection">if set to <c>true</c> [only collection].</param>
        public RestrictedSerieLinkSearchViewModel(IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection)
            : base()
        {
            m_Marques = marques;
            m_OnlyCollection = onlyCollection;
        }

        #endregion

        #region Methods

        /// <summary>
        /// CreateSearchViewModel
        /// </summary>
        /// <param name="model">Model à envoyer au créateur</param>
        protected override SerieSimpleSearchViewModel CreateSearchViewModel(SerieQuery model)
        {
            // Called lazily from the base SimpleSearch getter, by which point this constructor has
            // set m_Marques and m_OnlyCollection.
            return new RestrictedSerieSimpleSearchViewModel(m_Marques, m_OnlyCollection, model);
        }

        #endregion

        #region Classes

        /// <summary>
        /// Classe de recherche simple afin de restreindre la recherche à un sous-ensiible (Collection ou Marques)
        /// </summary>
        private class RestrictedSerieSimpleSearchViewModel : SerieSimpleSearchViewModel
        {
            #region Members

            /// <summary>
            /// A rajouter dans les filtres sur les marques
            /// </summary>
            private readonly IEnumerable<EntiteReferenceLibelle> m_Marques;
            /// <summary>
            /// Indique si la recherche portera uniquement sur la catégorie Collection
            /// </summary>
            private readonly bool m_OnlyCollection;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="RestrictedSerieSimpleSearchViewModel"/> class.
            /// </summary>
            /// <param name="marques">
            /// Marques sur lesquelles la recherche dont restreindre,
            /// liste éventuellement vide.
            /// </param>
            /// <param name="onlyCollection">if set to <c>true</c> [only collection].</param>
            /// <param name="queryModel">Le model de la requète.</param>
            public RestrictedSerieSimpleSearchViewModel(IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection, SerieQuery queryModel)
                : base(queryModel)
            {
                m_Marques = marques;
                m_OnlyCollection = onlyCollection;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Reinits this instance.
            /// </summary>
            public override void Reinit()
            {
                // The base reset comes first, and the restrictions are applied after it so a reset
                // never removes them.
                base.Reinit();
                if (m_OnlyCollection)
                {
                    // Added after the base reset; whether the reset clears IdCategorie first is up
                    // to the base class.
                    m_Query.IdCategorie.Add(Constants.Serie.Categorie.IdCollection);
                }

                // A null list adds no brand filter. An empty, non-null list still sets UseIds with
                // no Ids; how the search reads that is left to the query.
                if (m_Marques != null)
                {
                    m_Query.Marque.UseIds = true;
                    // Cleared first so repeated Reinit calls do not pile up duplicate ids.
                    m_Query.Marque.Ids.Clear();
                    foreach (EntiteReferenceLibelle erl in m_Marques)
                    {
                        m_Query.Marque.Ids.Add(erl.EntiteReference.Id);
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
