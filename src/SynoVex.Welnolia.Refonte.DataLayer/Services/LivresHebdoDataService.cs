using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Service de lecture et mise en cache des tables LivresHebdo
    /// </summary>
    public class LivresHebdoDataService : LivresHebdoTableData
    {
        /// <summary>
        /// Obtenir les éléments à partir du chargement déjà assuré au démarrage
        /// </summary>
        public DataContracts.LivresHebdo.TableData GetTableData()
        {
            // Only the rubric types are filled; they come from the static TypeRubrique.List rather
            // than the inherited LivresHebdoTableData members.
            return new DataContracts.LivresHebdo.TableData
            {
                TypeRubriqueList = TypeRubrique.List,
            };

        }

        /// <summary>Reloads the rubric types from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_TypeRubrique = LibelleData.New(rdc.LivresHebdo_TypeRubrique.ToList().Select(t => IdLibelle.New(t.Id, t.Libelle)));
        }
    }
}
