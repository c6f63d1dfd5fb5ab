/*
 * Fills the series reference tables inherited from SerieTableData from one service call. For each
 * table it keeps the list and builds an Id-to-Libelle dictionary for lookups.
 */
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Serie
{
    public class InstanceData : SerieTableData
    {
        /* ********************************************************************
         * Constructor(s)
         * ********************************************************************/

        internal InstanceData()
        {

        }

        /* ********************************************************************
         * Methode(s)
         * ********************************************************************/

        internal void Load(IListDataService dataService)
        {
            // If the service call throws, every field keeps its previous value.
            TableData tableData = dataService.GetSerieTableData();

            categorieList = tableData.CategorieList;
            // ToDictionary throws on a duplicate Id or a null list. In that case the tables
            // already assigned stay replaced and the later ones stay as before.
            categorieDictionary = categorieList.ToDictionary(x => x.Id, x => x.Libelle);
            
            periodiciteList = tableData.PeriodiciteList;
            periodiciteDictionary = periodiciteList.ToDictionary(x => x.Id, x => x.Libelle);

            typeNumerotationList = tableData.TypeNumerotationList;
            typeNumerotationDictionary = typeNumerotationList.ToDictionary(x => x.Id, x => x.Libelle);

            typeLiaisonList = tableData.TypeLiaisonList;
            typeLiaisonDictionary = typeLiaisonList.ToDictionary(x => x.Id, x => x.Libelle);

            // The inverse link-type map arrives already built and is stored as received. The other
            // tables, by contrast, have their dictionaries rebuilt here from their lists.
            typeLiaisonInverseDictionary = tableData.TypeLiaisonInverseDictionary;

            typeAppellationList = tableData.TypeAppellationList;
            typeAppellationDictionary = typeAppellationList.ToDictionary(x => x.Id, x => x.Libelle);
        }
    }
}
