/*
 * Refreshes the ONIX movement-state and rejection-type caches: each table is read in id order,
 * materialised so the label projection runs in memory, and kept both as a list and as a dictionary
 * by id.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {
        /// <summary>Reloads the ONIX movement states and rejection types from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_EtatMouvementList = rdc.ImportsFichiers_FichierONIXEtatMouvement.OrderBy(e => e.Id).ToList().Select(e => IdLibelle.New(e.Id, e.LibelleFr)).ToList();
            // A duplicate id throws here, after the list field has already been replaced.
            m_EtatMouvementDictionary = m_EtatMouvementList.ToDictionary(x => x.Id, x => x.Libelle);
            m_TypeRejetList = rdc.ImportsFichiers_FichierONIXTypeRejet.OrderBy(e => e.Id).ToList().Select(e => IdLibelle.New(e.Id, e.LibelleFr)).ToList();
            m_TypeRejetDictionary = m_TypeRejetList.ToDictionary(x => x.Id, x => x.Libelle);
        }
    }
}
