/*
 * Fills the inherited Auteur lookup fields from a single GetAuteurTableData call. Some tables are
 * kept both as lists and as id-to-Libelle dictionaries built from them. Others are assigned from
 * the contract unchanged. Readers see empty fields until Load runs.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Auteur
{
    public class InstanceData : AuteurTableData
    {
        /// <summary>
        /// Only this assembly can construct an instance; Load then populates it.
        /// </summary>
        internal InstanceData()
        {
        }

        internal void Load(IListDataService dataService)
        {
            DataContracts.Auteur.TableData tableData = dataService.GetAuteurTableData();

            m_CategorieList = tableData.CategorieList;
            // ToDictionary throws ArgumentException if two entries share an Id, and then Load
            // stops partway.
            m_CategorieDictionary = m_CategorieList.ToDictionary(x => x.Id, x => x.Libelle);

            m_CodeContribution = CodeLibelleAbbrevData.New(tableData.CodeContributionList);

            // Each entry is converted to a CodeContributionMdr and keyed by its own Id, so
            // duplicate ids also throw here.
            m_CodeContributionMdrDictionary =
                tableData.CodeContributionMdrList.Select(
                    idLibelle => CodeContributionMdr.FromIdLibelle(idLibelle)
                ).ToDictionary(ccm => ccm.Id);

            // These dictionaries are assigned by reference rather than copied.
            m_CodeContributionRoleDictionary = tableData.CodeContributionRoleDictionary;
            m_CodeContributionGenreOeuvreDictionary = tableData.CodeContributionGenreOeuvreDictionary;
            m_CodeContributionToRangDictionary = tableData.CodeContributionToRangDictionary;

            m_DistinctionHonorifiqueList = tableData.DistinctionHonorifiqueList;
            m_DistinctionHonorifiqueDictionary = m_DistinctionHonorifiqueList.ToDictionary(x => x.Id, x => x.Libelle);

            m_TypeLiaisonList = tableData.TypeLiaisonList;
            m_TypeLiaisonDictionary = m_TypeLiaisonList.ToDictionary(x => x.Id, x => x.Libelle);

            m_TypeLiaisonInverseDictionary = tableData.TypeLiaisonInverseDictionary;
        }
    }
}
