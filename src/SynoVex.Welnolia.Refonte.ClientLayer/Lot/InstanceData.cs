/*
 * Fills the inherited lot reference tables from one service call and builds Id-to-Libelle lookups
 * for states, types, categories, poles and flows. Load must run before any of these members are
 * read.
 */
#region

using System.Linq;
using System.Windows;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

#endregion

namespace SynoVex.Welnolia.Refonte.ClientLayer.Lot
{
  public class InstanceData : LotTableData
  {
    internal InstanceData()
    {
    }

    internal void Load(IListDataService dataService)
    {
      DataContracts.Lot.TableData tableData = dataService.GetLotTableData();

      m_Categorie = new CodeLibelleData<byte>(tableData.Categorie);

      etatList = tableData.EtatList;
      // ToDictionary throws if two entries share the same Id.
      etatDictionary = etatList.ToDictionary(x => x.Id, x => x.Libelle);

       typeLotDocumentList = tableData.TypeLotDocumentList;
       typeLotArticleList = tableData.TypeLotArticleList;
       typeLotLivreList = tableData.TypeLotLivreList;
       typeLotList = tableData.TypeLotList;
      typeDictionary = typeLotList.ToDictionary(x => x.Id, x => x.Libelle);
      categorieDictionary = tableData.Categorie.ToDictionary(x => x.Id, x => x.Libelle);

       poleRedacteurList = tableData.PoleRedacteurList;
       poleScanList = tableData.PoleScanList;
       poleSaisieList = tableData.PoleSaisieList;
      // Union drops only elements that are equal under the element type's default equality. If one
      // Id appears in two pole lists as distinct entries, ToDictionary throws.
      poleDictionary = poleRedacteurList.Union(poleScanList).Union(poleSaisieList).ToDictionary(x => x.Id, x => x.Libelle);

      fluxList = tableData.FluxList;
      fluxDictionary = fluxList.ToDictionary(x => x.Id, x => x.Libelle);
      // This field is set through the type name, so it is static and shared by every instance, and
      // the latest Load overwrites it.
      LotTableData.fluxCategorieList = tableData.FluxCategorieList;

      utilisateurRedacteurListDictionary = tableData.UtilisateurRedacteurListDictionary;

    }
  }
}
