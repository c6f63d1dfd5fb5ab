/*
 * Builds description records for enregistrements and for marques, each pairing loaded data with
 * the IdUtilisateurSuiviPar read from Societe_Marque. Both methods first gather marque ids, fetch
 * that column in batches of 256 ids into an id-keyed lookup, then walk their source entries and
 * fill one description per key. The caller supplies the RefonteDataContext, and every query runs
 * through it.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        public IDictionary<int, DescriptionEnregistrementData> GetDescriptionEnregistrementListData(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
        {
            var enregistrementDataById = m_EnregistrementDataService.GetEnregistrementListData(idsEnregistrement, rdc, false, null);
            // Only the first marque of each record is kept, and Distinct stops one id being
            // fetched twice, which would make Add throw; first marques 7, 7 and 9 give [7, 9].
            var idsMarquePrincipale = enregistrementDataById.Values.Where(e => e.MarqueIds != null && e.MarqueIds.Count > 0).Select(e => e.MarqueIds[0].EntiteReference.Id).Distinct().ToList();

            var idUtilisateurSuiviParById = new Dictionary<int, int?>(idsMarquePrincipale.Count);
            // Batching by 256 keeps each Contains list short, so a large id set runs as several
            // smaller queries.
            foreach (var idsMarqueChunked in idsMarquePrincipale.AsChunks(256))
            {
                var query = rdc.Societe_Marque.Where(m => idsMarqueChunked.Contains(m.Id));
                foreach (var sm in query.Select(m => new { Id = m.Id, IdUtilisateurSuiviPar = m.IdUtilisateurSuiviPar}))
                {
                    idUtilisateurSuiviParById.Add(sm.Id, sm.IdUtilisateurSuiviPar);
                }
            }

            var idUtilisateurSuiviParByIdEnregistrement = new Dictionary<int, DescriptionEnregistrementData>(enregistrementDataById.Count);
            foreach (var entry in enregistrementDataById)
            {
                var ds = new DescriptionEnregistrementData();
                ds.Enregistrement = entry.Value;

                // La première marque de la liste est la marque principale
                // l'utilisateur de suivi est donné pour elle.
                if (entry.Value.MarqueIds != null && entry.Value.MarqueIds.Count > 0)
                {
                    // The indexer throws KeyNotFoundException if this marque id had no
                    // Societe_Marque row.
                    ds.IdUtilisateurSuiviPar = idUtilisateurSuiviParById[entry.Value.MarqueIds[0].EntiteReference.Id];
                }

                idUtilisateurSuiviParByIdEnregistrement.Add(entry.Key, ds);
            }

            return idUtilisateurSuiviParByIdEnregistrement;
        }

        public IDictionary<int, DescriptionMarqueData> GetDescriptionMarqueListData(IEnumerable<int> idsMarque, RefonteDataContext rdc)
        {
            var formeLongueByMarqueId = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);

            var idUtilisateurSuiviParById = new Dictionary<int, int?>(idsMarque.Count());
            // Ids are not deduplicated here, so an id repeated in two different batches is read
            // twice and Add throws on the second.
            foreach (var idsMarqueChunked in idsMarque.AsChunks(256))
            {
                var query = rdc.Societe_Marque.Where(m => idsMarqueChunked.Contains(m.Id));
                foreach (var sm in query.Select(m => new {Id = m.Id, IdUtilisateurSuiviPar = m.IdUtilisateurSuiviPar }))
                {
                    idUtilisateurSuiviParById.Add(sm.Id, sm.IdUtilisateurSuiviPar);
                }
            }
            var result = new Dictionary<int, DescriptionMarqueData>(idsMarque.Count());
            // Only marques returned by GetFormeLongueReferenceActive get an entry, labelled with
            // its value; other requested ids are left out of the result.
            foreach (var entry in formeLongueByMarqueId)
            {
                var idLibelle = new DescriptionMarqueData();
                idLibelle.Marque = new IdLibelle<int>(entry.Key, entry.Value);

                // Throws KeyNotFoundException when such a marque had no Societe_Marque row.
                idLibelle.IdUtilisateurSuiviPar = idUtilisateurSuiviParById[entry.Key];

                result.Add(entry.Key, idLibelle);
            }
            return result;
        }
    }
}
