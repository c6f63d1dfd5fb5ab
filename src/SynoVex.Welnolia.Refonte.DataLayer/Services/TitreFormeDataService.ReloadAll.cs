/*
 * Reloads the title-form categories, with ids cast to the Categorie enum and wrapped in
 * LibelleData, and the management block list, both ordered by id; the two assignments do not
 * depend on each other.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class TitreFormeDataService
    {
        /// <summary>Loads the title-form categories and management blocks from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_CategorieData = LibelleData.New(rdc.TitreForme_Categorie.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New((Constants.TitreForme.Categorie)t.Id, t.LibelleFr)));
            m_BlockGestionList = rdc.TitreForme_BlockGestionTitreForme.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
