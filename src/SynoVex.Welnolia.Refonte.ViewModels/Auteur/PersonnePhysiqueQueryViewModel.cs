/*
 * Author search query restricted to physical persons: each reinitialisation resets the base
 * criteria and then sets the category back to physical person, and only the parameterless
 * constructor runs one.
 */
using SynoVex.Welnolia.Refonte.Search.Auteur;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class PersonnePhysiqueQueryViewModel : AuteurQueryViewModel
    {
        public PersonnePhysiqueQueryViewModel() :
            this(new AuteurQuery())
        {
            this.Reinit(); //Reinit à la création seulement
        }

        /// <summary>
        /// Wrapping an existing query runs no reinitialisation, so its current criteria, category
        /// included, are kept.
        /// </summary>
        public PersonnePhysiqueQueryViewModel(AuteurQuery query)
            : base(query)
        {

        }

        protected override void ReinitInternal()
        {
            base.ReinitInternal();

            this.IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
            
        }
    }
}
