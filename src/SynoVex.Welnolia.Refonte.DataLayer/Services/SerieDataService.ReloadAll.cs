/*
 * Reloads the series reference data: categories, periodicities, numbering, link and appellation
 * types ordered by Rang as id-label lists with dictionaries, plus the management blocks ordered by
 * id. Periodicities and link types are read once as rows because more than their label is kept
 * from them.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class SerieDataService
    {
        /// <summary>Loads the series categories, periodicities, numbering, link and appellation types and the management blocks from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            categorieList = rdc.Serie_Categorie.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            categorieDictionary = categorieList.ToDictionary(x => x.Id, x => x.Libelle);
            var periodicites = rdc.Serie_Periodicite.OrderBy(t => t.Rang).ToList();
            periodiciteList = periodicites.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            periodiciteDictionary = periodiciteList.ToDictionary(x => x.Id, x => x.Libelle);
            // Ids in Rang order, so a position in the array follows the Rang order: rows with Rang
            // 1, 2, 3 and ids 7, 4, 9 give [7, 4, 9].
            periodiciteSortedIds = periodicites.Select(t => t.Id).ToArray();
            typeNumerotationList = rdc.Serie_TypeNumerotation.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeNumerotationDictionary = typeNumerotationList.ToDictionary(x => x.Id, x => x.Libelle);
            var typesLiaison = rdc.Serie_TypeLiaison.OrderBy(t => t.Rang).ToList();
            typeLiaisonList = typesLiaison.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeLiaisonDictionary = typeLiaisonList.ToDictionary(x => x.Id, x => x.Libelle);
            // Only link types with an IdInverse are mapped; a link type without one has no key, so
            // reading it with the indexer throws.
            typeLiaisonInverseDictionary = typesLiaison.Where(t => t.IdInverse.HasValue).ToDictionary(t => t.Id, t => t.IdInverse.Value);
            typeAppellationList = rdc.Serie_TypeAppellation.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeAppellationDictionary = typeAppellationList.ToDictionary(x => x.Id, x => x.Libelle);
            m_BlockGestionList = rdc.Serie_BlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
