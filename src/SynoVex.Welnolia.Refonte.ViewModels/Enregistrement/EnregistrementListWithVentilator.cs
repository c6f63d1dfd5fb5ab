using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.WCF;
using System.Configuration;
using TraceIt = WelnoliaUtility.TraceIt;
using System.Reflection;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Paged record search list. Each page comes from the server together with its ventilation.
    /// </summary>
    public class EnregistrementListWithVentilator : ListWithVentilateurViewModel<EnregistrementQuery, EnregistrementListViewModel, EnregistrementLineViewModel, EnregistrementListData, EnregistrementOrderBy, EnregistrementVentilator, EnregistrementVentilateurViewModel>
    {
        readonly EnregistrementQuery m_QueryModel;
        /// <summary>
        /// C'est la query sur laquelle s'est basée la dernière fois que la fonction LoadAndVentilate a été appelée
        /// Dans le cas normal, cette query est la même que m_QueryModel mais elle peut
        /// être différentes en cas de changement de Tri par exemple
        /// Ce qui nous permet d'interroger le bon objet de stockage
        /// </summary>
        protected EnregistrementQuery LastVentilatedQuery { get; private set; }

        public EnregistrementListWithVentilator(bool? isSingleSelect, EnregistrementQuery queryModel) :
            base(new EnregistrementListViewModel(isSingleSelect), new EnregistrementVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            // Set to the starting query so it has a value before the first load.
            LastVentilatedQuery = queryModel;
            List.Refreshing += List_Refreshing;
        }

        /// <summary>
        /// Clears the ventilator before searching again, so old counts never mix with new ones. The
        /// search always uses the starting query, not LastVentilatedQuery.
        /// </summary>
        bool List_Refreshing()
        {
            Ventilateur.Clear(); // on reinitialise le ventilateur
            // et on recharge la liste des enregistrements dont le résultat est attendu
            // par le ventilateur
            Search(m_QueryModel);
            return true;
        }

        /// <summary>
        /// loader qui doit retourner les éléments pour la page demandé (indiquée par le paramètre startIndex)".
        /// Ce paramètre correspond au premier élément de la cacheBlock demandé; En going-backward, demander cacheBlock + 2*pageSize
        /// revient somme toute à demander les paramètres startIndex = cacheBlock et résultCount = (cacheBlock + 2*pageSize) - cacheBlock = cacheBlock + 2*pageSize - cacheBlock = 2*pageSize
        /// </summary>
        protected override VentilatedResultList<EnregistrementListData, EnregistrementVentilator> LoadAndVentilate(EnregistrementQuery query, int startIndex)
        {
            // Recorded before the server call, so it holds this query even if the call fails.
            LastVentilatedQuery = query;
            // on requête le serveur ICI pour obtenir la liste complete des données
            string TraceFileCategory = "Enregistrement/Recherche multicritère/rechercher";
            var _Trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceFileCategory);
            _Trace.BeginTrace();
            VentilatedResultList<EnregistrementListData, EnregistrementVentilator> result;
            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                result = serviceHolder.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);

            _Trace.EndTrace();
            return result;
        }

    }
}
