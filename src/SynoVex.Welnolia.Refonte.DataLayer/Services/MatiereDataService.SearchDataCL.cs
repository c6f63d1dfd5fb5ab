/*
 * Completes the search entries of the matiere items held as collectivities. Each matiere id is
 * linked to its collectivity through Matiere_AutoriteCollectivite. Each entry then receives, in
 * order, collectivity fields and management data, then notice details from
 * Collectivite_NoticeObvoLio, then either search forms or a label. Every write goes into the
 * MatiereSearchData objects already held in idToMatiereSearchData, so the caller sees the results
 * through that map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System;
using System.Linq.Expressions;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

using C = SynoVex.Welnolia.Refonte.Constants;
using CC = SynoVex.Welnolia.Refonte.Constants.Collectivite;
using M = SynoVex.Welnolia.Refonte.Constants.Matiere;
using S = SynoVex.Welnolia.Refonte.Constants.Serie;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
    public partial class MatiereDataService : MatiereTableData {

        private static void FillMatiereSearchDataCL(Dictionary<int, MatiereSearchData> idToMatiereSearchData,
            int[] idsMatiereCL, bool forSearchEngine, RefonteDataContext rdc) {

            // With no ids, no query runs and the map is left unchanged.
            if (idsMatiereCL.Length == 0) {
                return;
            }

            // Re-keys the entries by collectivity id, because every later lookup uses that id. The
            // values are the caller's objects, not copies. ToDictionary throws if two links share
            // a collectivity, and the indexer throws if a linked IdAutorite has no entry in the
            // map.
            var matiereSearchDataCL = rdc.Matiere_AutoriteCollectivite
                .Where(mac => idsMatiereCL.Contains(mac.IdAutorite)).ToDictionary(mac => mac.IdCollectivite,
                mac => idToMatiereSearchData[mac.IdAutorite]);
            int[] idsCollectivite = matiereSearchDataCL.Keys.ToArray();
            var collectiviteQuery = rdc.Collectivite_Collectivite.Where(cc => idsCollectivite.Contains(cc.Id));
            // IsAuteur is true when the collectivity has a linked author record. It is computed
            // inside the query so that only this flag is read.
            foreach (var mcc in collectiviteQuery.Select(cc => new { cc, IsAuteur = cc.Auteur_AuteurCollectivite != null })) {
                var c = mcc.cc;
                var data = matiereSearchDataCL[c.Id];
                var mLD = data.listData;
                FillMatiereGestionData(data, c);
                data.noCalipseId = c.Id;
                data.isRapproché = c.QuandRapprochement != null;
                mLD.IdNoticeObvoLioPrevu = c.IdNoticeObvoLioPrevu;
                // The item counts as matiere-only when no author record is linked.
                mLD.IsUniquementMatière = !mcc.IsAuteur;
                // Value throws for a collectivity whose IdFournisseur is null.
                mLD.IdFournisseur = c.IdFournisseur.Value;
            }

            var gbnfS = rdc.Collectivite_NoticeObvoLio.Where(gbnf => idsCollectivite.Contains(gbnf.IdCollectivite));
            var noticeBnFS = gbnfS.Select(gbnf => new {
                gbnf.IdCollectivite,
                gbnf.IdNotice,
                gbnf.ObvoLio_Collectivite.TypeEmploiRameau,
                gbnf.ObvoLio_Collectivite.SubGeo,
                gbnf.ObvoLio_Collectivite.RenvoiEquivalence,
                gbnf.ObvoLio_Collectivite.RenvoiOrientation,
                gbnf.ObvoLio_Collectivite.ISNI,
                gbnf.ObvoLio_Collectivite.ARK
            }).ToList();
            // The notice rows feed two lookups, collectivity to notice id and notice id to parsed
            // details. Either ToDictionary throws if a collectivity has two notices or a notice
            // serves two collectivities.
            var idNoticeObvoLioByIdCollectivite = noticeBnFS.ToDictionary(item => item.IdCollectivite, item => item.IdNotice);
            var noticeObvoLioInfosByIdNotice = noticeBnFS.ToDictionary(item => item.IdNotice, item => new {
                TypeEmploi = M.TypeEmploi.Parse(item.TypeEmploiRameau), SubGeo = M.TypeSubGeo.Parse(item.SubGeo), item.RenvoiEquivalence,
                item.RenvoiOrientation, item.ISNI, item.ARK
            });

            foreach (var item in matiereSearchDataCL) {
                int id = item.Key;
                MatiereListData l = item.Value.listData;
                l.NoCalipse = CC.Collectivite.NoCalipseMatiere(id);
                l.EntiteReferenceOrigin = new EntiteReference(C.Global.TypeEntite.IdCollectivite, id);
                string idNoticeObvoLio;
                if (idNoticeObvoLioByIdCollectivite.TryGetValue(id, out idNoticeObvoLio)) {
                    l.IdNoticeObvoLio = idNoticeObvoLio;
                    var noticeObvoLioInfos = noticeObvoLioInfosByIdNotice[idNoticeObvoLio];
                    // Values already on the entry are kept, and the notice only fills fields that
                    // are still null. ISNI and ARK below are always overwritten, even with null.
                    if (l.IdTypeEmploi == null) {
                        l.IdTypeEmploi = noticeObvoLioInfos.TypeEmploi;
                    }
                    if (l.IdTypeSubGeo == null) {
                        l.IdTypeSubGeo = noticeObvoLioInfos.SubGeo;
                    }
                    if (l.RenvoiEquivalence == null) {
                        l.RenvoiEquivalence = noticeObvoLioInfos.RenvoiEquivalence;
                    }
                    if (l.RenvoiOrientation == null) {
                        l.RenvoiOrientation = noticeObvoLioInfos.RenvoiOrientation;
                    }
                    l.ISNI = noticeObvoLioInfos.ISNI;
                    l.ARK = noticeObvoLioInfos.ARK;
                } else {
                    // A collectivity without a notice gets an empty id rather than null.
                    l.IdNoticeObvoLio = "";
                }
            }

            // Search-engine callers receive the search forms. Other callers get the authority form
            // stored as the list label.
            if (forSearchEngine) {
                foreach (var item in CollectiviteDataService.GetSearchFormes(idsCollectivite, true, rdc)) {
                    int id = item.Key;
                    var searchFormes = item.Value;
                    // The indexer throws if a returned id is not one of the collectivities queried
                    // above.
                    matiereSearchDataCL[id].searchFormes = searchFormes;
                }
            } else {
                foreach (var item in CollectiviteDataService.GetFormesAutorite(idsCollectivite, true, rdc, false)) {
                    int id = item.Key;
                    string formeAuto = item.Value;
                    matiereSearchDataCL[id].listData.Libelle = formeAuto;
                }
            }
        }
    }
}
