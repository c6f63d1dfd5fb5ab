/*
 * Two variants of the search dialog that differ only in the criteria panel they create. One
 * restricts categories from a current category list and a sub-geo type; the other restricts them
 * to a single category. Their fields are assigned after the base constructor has run. This works
 * because CreateSearchViewModel is only called on the first read of SimpleQuery.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;


namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class SimpleSearchWithPreCategorieViewModel : SimpleSearchViewModel
	{
        IList<byte> m_CurrentIdCategorieList;
        byte? m_IdTypeSubGeo;
        public SimpleSearchWithPreCategorieViewModel(int? idMatiere, IList<byte> currentIdCategorieList, byte? idTypeSubGeo)
            : base(idMatiere)
        {
            this.m_CurrentIdCategorieList = currentIdCategorieList;
            m_IdTypeSubGeo = idTypeSubGeo;
        }
		
		protected override SimpleSearchQueryViewModel CreateSearchViewModel(MatiereQuery model)
        {
            // A null idTypeSubGeo is passed through unchanged to the category restriction.
            return new SimpleSearchQueryViewModel(model, m_CurrentIdCategorieList, m_IdTypeSubGeo);
        }
    }

    public class SimpleSearchWithOneCategorieViewModel : SimpleSearchViewModel
    {
        byte m_UniqIdCategorie;
        public SimpleSearchWithOneCategorieViewModel(int? idMatiere, byte uniqIdCategorie)
            : base(idMatiere)
        {
            m_UniqIdCategorie = uniqIdCategorie;
        }

        protected override SimpleSearchQueryViewModel CreateSearchViewModel(MatiereQuery model)
        {
            return new SimpleSearchQueryViewModel(model, m_UniqIdCategorie);
        }
    }
}
