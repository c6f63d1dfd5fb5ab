/*
 * Fills the inherited rubric-type table from the list data service: Load fetches the LivresHebdo
 * table data and wraps its type-rubrique list. The internal constructor limits creation to this
 * assembly.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class InstanceData : LivresHebdoTableData
    {
        internal InstanceData() { }

        internal void Load(IListDataService dataService)
        {
            TableData data = dataService.GetLivresHebdoTableData();
            m_TypeRubrique = LibelleData.New(data.TypeRubriqueList);
        }
    }
}
