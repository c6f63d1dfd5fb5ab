/*
 * Builds per-basket summary figures for a list of baskets in two database passes. The first pass
 * reads the drafting entries linked to those baskets and folds each one into its basket's list
 * data as EAN, scan and flag counts, collecting the ids of lots whose scan is validated. The
 * second pass counts every lot per basket and copies both lot figures into each result. The
 * returned dictionary is keyed by basket id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
    public partial class LotDataService {
        /// <summary>
        /// Builds one result per basket, keyed by basket id; duplicate ids in the input make
        /// ToDictionary throw. Every entry read later must map to one of these baskets or the
        /// pdm indexer in the loop below throws.
        /// </summary>
        internal Dictionary<int, PanierSearchData> GetPanierSearchData(List<Lot_Panier> pas, RefonteDataContext rdc, bool forScanneriste = false) {
            Dictionary<int, PanierSearchData> pdm = pas.ToDictionary(pa => pa.Id, pa => new PanierSearchData() {
                listData = new PanierListData(pa.Id) {
                    Creation = QuandQui.ServerCreate(pa.QuandCreation, pa.IdUtilisateurCreation),
                    ValidationCCRE = QuandQui.ServerCreate(pa.QuandValidationCCRE, pa.IdUtilisateurValidationCCRE),
                    ValidationEnvois = QuandQui.ServerCreate(pa.QuandValidationEnvois, pa.IdUtilisateurValidationEnvois),
                    ValidationSCAN = QuandQui.ServerCreate(pa.QuandValidationSCAN, pa.IdUtilisateurValidationSCAN),
                },
                idsLot = new HashSet<Int32>(),
                idsLotScanne = new HashSet<Int32>()
            });
            {
                // The id list is captured once so that each later query can use Contains on it as
                // a SQL IN filter.
                List<Int32> idsPanier = pas.Select(ll => ll.Id).ToList();
                CustomPrincipal principal = CustomPrincipal.Current;
                var eQuery = rdc.Enregistrement_Redaction as IQueryable<Enregistrement_Redaction>;
                if (!forScanneriste) {
                    // In the default mode, an entry counts only if its own basket is one of the
                    // requested ones.
                    eQuery = eQuery.Where(e => e.Enregistrement_Enregistrement.IdPanier.HasValue && idsPanier.Contains(e.Enregistrement_Enregistrement.IdPanier.Value));
                }
                else {
                    // In scanner mode, an entry also counts when it has no matching basket of its
                    // own but belongs to a lot whose basket is requested.
                    eQuery = eQuery.Where(e => e.Enregistrement_Enregistrement.IdPanier.HasValue && idsPanier.Contains(e.Enregistrement_Enregistrement.IdPanier.Value) ||
                    e.Enregistrement_Enregistrement.IdLot.HasValue && e.Enregistrement_Enregistrement.Lot_Lot.IdPanier.HasValue && idsPanier.Contains(e.Enregistrement_Enregistrement.Lot_Lot.IdPanier.Value)
                    );
                }
                // Unless the user holds the all-descriptions role, the default mode sees only the
                // entries that user created. Scanner mode never applies this filter.
                if (!principal.IsInRole("Panier.Description.All") && !forScanneriste) {
                    eQuery = eQuery.Where(er => er.IdUtilisateurCreation == principal.Id);
                }
                // The entry's own basket wins; only when it is absent or not in the list is the
                // batch's basket used, which the filter above guarantees is set.
                var erQuery = eQuery.Select(e => new {
                    IdPanier =
                        e.Enregistrement_Enregistrement.IdPanier.HasValue && idsPanier.Contains(e.Enregistrement_Enregistrement.IdPanier.Value) ? e.Enregistrement_Enregistrement.IdPanier.Value :
                        e.Enregistrement_Enregistrement.Lot_Lot.IdPanier.Value,
                    e.HasTDM,
                    e.HasCouverture,
                    e.HasCommunication,
                    HasScanne = e.QuandScan != null,
                    IdLot = e.Enregistrement_Enregistrement.IdLot,
                    LotValidationSCAN = (e.Enregistrement_Enregistrement.Lot_Lot != null) ? e.Enregistrement_Enregistrement.Lot_Lot.QuandValidationSCAN != null : false,
                    EAN = e.EanNatif
                });
                // The query is enumerated here, so it runs against the database once, streaming
                // rows into the per-basket totals.
                foreach (var er in erQuery) {
                    PanierListData pld = pdm[er.IdPanier].listData;
                    pld.NbEAN++;
                    if (er.HasScanne) {
                        pld.NbEANScanne++;
                    }
                    else {
                        // Each unscanned EAN is appended after a newline, giving one EAN per line.
                        pld.EANNonScanne += '\n' + er.EAN;
                    }
                    // Comparing with true treats a null flag as absent.
                    pld.NbTDM += er.HasTDM == true ? 1 : 0;
                    pld.NbCouverture += er.HasCouverture != true ? 1 : 0;
                    pld.NbCommunication += er.HasCommunication == true ? 1 : 0;
                    if (er.LotValidationSCAN) {
                        // Because the set removes duplicates, several entries from the same
                        // validated lot add that lot once. For example, three entries spread over
                        // lots 5, 5 and 9 give two scanned lots.
                        pdm[er.IdPanier].idsLotScanne.Add(er.IdLot.Value);
                    }
                }
                // Lots are counted per basket in the database, not from the entries, so lots
                // without readable entries are still counted.
                var lQuery = rdc.Lot_Panier.Where(l => idsPanier.Contains(l.Id)).
                    Select(p => new CountedId<Int32>() {
                        Id = p.Id,
                        Count = p.Lot_Lot.Count()
                    });
                Dictionary<Int32, Int32> nbLotDm = lQuery.ToDictionary(p => p.Id, p => p.Count);
                foreach (var d in pdm.Values) {
                    // Every requested basket must exist in Lot_Panier, or this indexer throws.
                    d.listData.NbLot = nbLotDm[d.listData.IdPanier];
                    d.listData.NbLotScanne = d.idsLotScanne.Count;
                }
            }
            // Baskets with no matching entries keep zero counts, apart from their lot total.
            return pdm;
        }
    }
}
