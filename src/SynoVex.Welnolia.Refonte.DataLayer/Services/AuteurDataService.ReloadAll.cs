/*
 * Refills the author service's caches: categories, contribution codes, honours and link types
 * sorted by Rang, and management blocks sorted by Id. Contribution codes and link types are each
 * read once into a list, and several maps are derived from that list, so each table costs one
 * query. The dictionaries are keyed by Id, and ToDictionary throws if two rows share an Id.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class AuteurDataService
    {
        /// <summary>Loads the author categories, contribution codes (with their role, MDR label, work genre and rank), honours, link types and management blocks.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_CategorieList = rdc.Auteur_Categorie.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_CategorieDictionary = m_CategorieList.ToDictionary(x => x.Id, x => x.Libelle);
            var codes = rdc.Auteur_CodeContribution.OrderBy(t => t.Rang).ToList();
            m_CodeContribution = CodeLibelleAbbrevData.New(codes.Select(t => new IdCodeLibelleAbbrev<short>(t.Id, t.Code, t.LibelleFr, t.Abbrev)));
            // IdRoleContribution is cast to the RoleContribution enum member with the same number.
            m_CodeContributionRoleDictionary = codes.ToDictionary(t => t.Id, t => (RoleContribution)t.IdRoleContribution);
            m_CodeContributionMdrDictionary = codes.ToDictionary(t => t.Id, t => new CodeContributionMdr(t.Id, t.LibelleMdrFr, t.LibelleMdrVide));
            // Only codes that have a work genre get an entry; looking up any other code finds no
            // key.
            m_CodeContributionGenreOeuvreDictionary = codes.Where(t => t.IdGenreOeuvre.HasValue).ToDictionary(t => t.Id, t => t.IdGenreOeuvre.Value);
            m_CodeContributionToRangDictionary = codes.ToDictionary(t => t.Id, t => t.Rang);
            m_DistinctionHonorifiqueList = rdc.Auteur_DistinctionHonorifique.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_DistinctionHonorifiqueDictionary = m_DistinctionHonorifiqueList.ToDictionary(x => x.Id, x => x.Libelle);
            var typesLiaison = rdc.Auteur_TypeLiaison.OrderBy(t => t.Rang).ToList();
            m_TypeLiaisonList = typesLiaison.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_TypeLiaisonDictionary = m_TypeLiaisonList.ToDictionary(x => x.Id, x => x.Libelle);
            // Only link types that have an inverse get an entry, which maps each one to its
            // inverse's Id.
            m_TypeLiaisonInverseDictionary = typesLiaison.Where(t => t.IdInverse.HasValue).ToDictionary(t => t.Id, t => t.IdInverse.Value);
            m_BlockGestionList = rdc.Auteur_BlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
