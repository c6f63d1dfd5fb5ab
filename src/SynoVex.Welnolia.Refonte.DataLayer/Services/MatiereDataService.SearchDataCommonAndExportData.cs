using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        private static void FillMatiereSearchDataCommon<T>(byte idTypeEntite,
            Dictionary<int, MatiereSearchData> idToMatiereSearchData,
            bool forSearchEngine,
            Dictionary<int, T[]> idToFormesWelnoliaDict,
            Dictionary<int, ObvoLio_MatiereForme[]> idToFormesObvoLioDict,
            Dictionary<int, string> idNoticeObvoLio,

            Dictionary<string, byte?> idNoticeToIdTypeEmploi,
            Dictionary<string, byte?> idNoticeToIdTypeSubDiv,
            Dictionary<string, byte?> idNoticeToIdHasGenreForme,
            Dictionary<string, bool> idNoticeToRenvoiEquivalence,
            Dictionary<string, bool> idNoticeToRenvoiOrientation,
            Dictionary<string, string> idNoticeToARK,

            Func<int, string> idToNoCalipse,
            Func<T, int> formeWelnoliaToIdForme,
            Func<T, byte> formeWelnoliaToIdTypeForme,
            Func<T, bool> formeWelnoliaToExisteSubdivision,
            Func<T, string> formeWelnoliaToFormeNormee,
            Func<T, IList<string>> formeWelnoliaToFormesSort
            )
        {
            foreach (var kvp in idToMatiereSearchData)
            {
                int id = kvp.Key;
                var msd = kvp.Value;
                MatiereListData mld = msd.listData;

                mld.NoCalipse = idToNoCalipse(id);
                mld.EntiteReferenceOrigin = new EntiteReference(idTypeEntite, id);

                string idNoticeObvoLio_Local;
                if (idNoticeObvoLio.TryGetValue(id, out idNoticeObvoLio_Local))
                {
                    mld.IdNoticeObvoLio = idNoticeObvoLio_Local;
                    // Each of these fields is filled from the ObvoLio notice only when it is still
                    // null, so a value already set on the list data is kept. The dictionary
                    // indexers throw KeyNotFoundException if the notice id is missing, so every
                    // notice id in idNoticeObvoLio must be a key in all six notice dictionaries.
                    if (!mld.IdTypeEmploi.HasValue)
                    {
                        mld.IdTypeEmploi = idNoticeToIdTypeEmploi[idNoticeObvoLio_Local];
                    }
                    if (!mld.IdTypeSubGeo.HasValue)
                    {
                        mld.IdTypeSubGeo = idNoticeToIdTypeSubDiv[idNoticeObvoLio_Local];
                    }
                    if (!mld.HasGenreForme.HasValue)
                    {
                        mld.HasGenreForme = idNoticeToIdHasGenreForme[idNoticeObvoLio_Local];
                    }
                    if (!mld.RenvoiEquivalence.HasValue)
                    {
                        mld.RenvoiEquivalence = idNoticeToRenvoiEquivalence[idNoticeObvoLio_Local];
                    }
                    if (!mld.RenvoiOrientation.HasValue)
                    {
                        mld.RenvoiOrientation = idNoticeToRenvoiOrientation[idNoticeObvoLio_Local];
                    }

                    // Unlike the fields above, ARK is always overwritten with the notice's value.
                    mld.ARK = idNoticeToARK[idNoticeObvoLio_Local];
                }
                else
                {
                    // A heading without a ObvoLio notice gets an empty string rather than null.
                    mld.IdNoticeObvoLio = "";
                }


                // Forms are looked up per heading; a heading with no Welnolia or no ObvoLio forms gets
                // null here, and both branches below handle null.
                T[] formesWelnolia = idToFormesWelnoliaDict.ItemOrDefault(id);
                ObvoLio_MatiereForme[] formesObvoLio = idToFormesObvoLioDict.ItemOrDefault(id);

                if (forSearchEngine)
                {
                    bool isFormeAutoriteSet = false;
                    SearchFormes searchFormes = new SearchFormes();

                    if (formesWelnolia != null)
                    {
                        foreach (T f in formesWelnolia)
                        {
                            byte idTypeForme = formeWelnoliaToIdTypeForme(f);
                            // Only one form may be the authority form (type 1). The first type-1
                            // form seen sets sourceFormeAutorité, isComposite and sortFormes, and
                            // any later type-1 form is added as type 2. Welnolia forms are walked
                            // before ObvoLio forms, so a Welnolia authority form always takes
                            // precedence. Example: Welnolia has no type-1 form and ObvoLio has two, so
                            // the first ObvoLio one is the authority and the second is listed as type
                            // 2.
                            if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                            {
                                if (isFormeAutoriteSet)
                                {
                                    idTypeForme = Constants.Global.TypeForme.IdRejetee;
                                }
                                else
                                {
                                    searchFormes.sourceFormeAutorité = Constants.Global.Source.Welnolia;
                                    searchFormes.isComposite = formeWelnoliaToExisteSubdivision(f);
                                    searchFormes.sortFormes = formeWelnoliaToFormesSort(f);
                                    isFormeAutoriteSet = true;
                                }
                            }

                            var searchForme = new SearchFormes.Forme
                            {
                                idForme = formeWelnoliaToIdForme(f),
                                source = Constants.Global.Source.Welnolia,
                                idTypeForme = idTypeForme,
                                forme = formeWelnoliaToFormeNormee(f),
                                qualificatifs = null
                            };
                            searchFormes.searchFormes.Add(searchForme);
                        }
                    }

                    // This loop must stay after the Welnolia loop; swapping them would let ObvoLio
                    // forms win the authority slot.
                    if (formesObvoLio != null)
                    {
                        foreach (ObvoLio_MatiereForme f in formesObvoLio)
                        {
                            byte idTypeForme = f.IdTypeForme;
                            if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                            {
                                if (isFormeAutoriteSet)
                                {
                                    idTypeForme = Constants.Global.TypeForme.IdRejetee;
                                }
                                else
                                {
                                    searchFormes.sourceFormeAutorité = Constants.Global.Source.ObvoLio;
                                    searchFormes.isComposite = f.ExisteSubdivision;
                                    searchFormes.sortFormes = ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(f.Code, f.Forme, f.Subdivision, false);
                                    isFormeAutoriteSet = true;
                                }
                            }

                            var searchForme = new SearchFormes.Forme
                            {
                                idForme = f.Id,
                                source = Constants.Global.Source.ObvoLio,
                                idTypeForme = idTypeForme,
                                forme = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(f.Code, f.Forme, f.Subdivision, false),
                                qualificatifs = null
                            };
                            searchFormes.searchFormes.Add(searchForme);
                        }
                    }

                    msd.searchFormes = searchFormes;
                }
                else
                {
                    // For non-search use only a label is built. It comes from the first Welnolia
                    // form if there is one, else from the first ObvoLio form, else the NoCalipse
                    // number in guillemets (NoCalipse "X" gives "«X»"). Search formes are not
                    // filled on this path.
                    if (formesWelnolia != null && formesWelnolia.Length != 0)
                    {
                        mld.Libelle = formeWelnoliaToFormeNormee(formesWelnolia[0]);
                    }
                    else if (formesObvoLio != null && formesObvoLio.Length != 0)
                    {
                        ObvoLio_MatiereForme f = formesObvoLio[0];
                        mld.Libelle = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(f.Code, f.Forme, f.Subdivision, false);
                    }
                    else
                    {
                        mld.Libelle = "«" + mld.NoCalipse + "»";
                    }
                }
            }
        }

        public static Dictionary<int, MatiereExportData> GetMatiereExportData(IEnumerable<int> uniqueIdsMatiere, RefonteDataContext rdc)
        {
            // Every requested id gets an entry even if it is absent from Matiere_Autorite; such
            // entries keep their default list data. ToDictionary throws on a duplicate id, so the
            // ids must be distinct.
            var idToMatiereExportData = uniqueIdsMatiere.
                ToDictionary(id => id, id => new MatiereExportData(id));

            // FILL: idCategorie, hasGenreForme
            var queryBase1 = from mm in rdc.Matiere_Autorite where uniqueIdsMatiere.Contains(mm.Id) select mm;
            // Materialised once, so the category filters below run in memory on this array without
            // querying again.
            var queryFinal1 = queryBase1.Select(mm => new { mm.Id, mm.IdCategorie, mm.HasGenreForme }).ToArray();

            foreach (var x in queryFinal1)
            {
                int id = x.Id;
                // The indexer cannot miss here, since the query was restricted to the requested
                // ids.
                MatiereListData mld = idToMatiereExportData[id].listData;
                mld.IdCategorie = x.IdCategorie;
                mld.HasGenreForme = x.HasGenreForme;
            }

            // FILL: PP
            {
                // IdNomPersonne is handled as PP (person) and IdCollectivite as CL (collectivité). The other
                // fill methods take their own category codes.
                var idsMatierePP = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataPP(idToMatiereExportData, idsMatierePP, rdc);
            }

            // FILL: CL
            {
                var idsMatiereCL = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdCollectivite).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataCL(idToMatiereExportData, idsMatiereCL, rdc);
            }

            // FILL: OEU
            {
                var idsMatiereOEU = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdOeuvre).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataOEU(idToMatiereExportData, idsMatiereOEU, rdc);
            }

            // FILL: SER
            {
                var idsMatiereSER = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdSerie).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataSER(idToMatiereExportData, idsMatiereSER, rdc);
            }

            // FILL: GEO
            {
                var idsMatiereGEO = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomGeographique).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataGEO(idToMatiereExportData, idsMatiereGEO, rdc);
            }

            // FILL: NC
            {
                var idsMatiereNC = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomCommun).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataNC(idToMatiereExportData, idsMatiereNC, rdc);
            }

            // FILL: GF
            {
                var idsMatiereGF = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdGenreForme).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataGF(idToMatiereExportData, idsMatiereGF, rdc);
            }

            // FILL: CHR
            {
                var idsMatiereCHR = queryFinal1.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdChronologique).Select(mm => mm.Id).ToArray();
                FillMatiereExportDataCHR(idToMatiereExportData, idsMatiereCHR, rdc);
            }

            return idToMatiereExportData;
        }


        private static void FillMatiereExportDataPP(Dictionary<int, MatiereExportData> idToMatiereExportData, int[] idsMatierePP, RefonteDataContext rdc)
        {
            // An empty batch returns before any query, which saves database round trips for
            // categories with no headings.
            if (idsMatierePP.Length == 0)
            {
                return;
            }

            // ToDictionary keys on IdPersonne, so it throws if the same person is linked to two
            // headings in this batch. If one heading links several persons, each one's loop pass
            // sets IdPersonne on the same export data, and the last one wins.
            var idPersonneToMatExp = (from map in rdc.Matiere_AutoritePersonne
                                      where idsMatierePP.Contains(map.IdAutorite)
                                      select map).
                ToDictionary(map => map.IdPersonne, map => idToMatiereExportData[map.IdAutorite]);

            int[] idsPersonne = idPersonneToMatExp.Keys.ToArray();

            foreach (KeyValuePair<int, MatiereExportData> kvp in idPersonneToMatExp)
            {
                int id = kvp.Key;
                kvp.Value.IdPersonne = id;
            }

            // NoticeObvoLio/ARK/ISNI
            {
                var queryBase2 = from bp in rdc.ObvoLio_Personne
                                 where idsPersonne.Contains(bp.Personne_NoticeObvoLio.IdPersonne)
                                 select bp;
                // Projected together with the person id so each ObvoLio record can be mapped back to
                // its heading's export data.
                var queryFinal2 = queryBase2.Select(bp => new { idPersonne = bp.Personne_NoticeObvoLio.IdPersonne, obvolioP = bp }).ToArray();

                foreach (var x in queryFinal2)
                {
                    int id = x.idPersonne;
                    ObvoLio_Personne p = x.obvolioP;
                    // The key is present because the query was restricted to idsPersonne. If
                    // several ObvoLio records match one person, the last one read wins.
                    MatiereListData mld = idPersonneToMatExp[id].listData;
                    mld.IdNoticeObvoLio = p.IdNotice;
                    mld.ARK = p.ARK;
                    mld.ISNI = p.ISNI;
                }
            }

            // formes Export
            var idPersonneToExportFormes = PersonneDataService.GetExportFormes(idsPersonne, true, rdc);
            foreach (var kvp in idPersonneToExportFormes)
            {
                int id = kvp.Key;
                ExportFormes formes = kvp.Value;
                // The indexer throws if GetExportFormes returns a person id that was not
                // requested.
                idPersonneToMatExp[id].exportFormes = formes;
            }
        }

        private static void FillMatiereExportDataCL(Dictionary<int, MatiereExportData> idToMatiereExportData, int[] idsMatiereCL, RefonteDataContext rdc)
        {
            if (idsMatiereCL.Length == 0)
            {
                return;
            }

            // As for persons: a collectivité linked to two headings in the batch makes
            // ToDictionary throw, and a heading with several collectivités keeps the last
            // IdCollectivite assigned.
            var idCollectiviteToMatExp = (from mac in rdc.Matiere_AutoriteCollectivite
                                          where idsMatiereCL.Contains(mac.IdAutorite)
                                          select mac).
                ToDictionary(mac => mac.IdCollectivite, mac => idToMatiereExportData[mac.IdAutorite]);

            int[] idsCollectivite = idCollectiviteToMatExp.Keys.ToArray();

            foreach (KeyValuePair<int, MatiereExportData> kvp in idCollectiviteToMatExp)
            {
                int id = kvp.Key;
                kvp.Value.IdCollectivite = id;
            }

            // NoticeObvoLio/ARK/ISNI
            {
                var queryBase2 = from bc in rdc.ObvoLio_Collectivite
                                 where idsCollectivite.Contains(bc.Collectivite_NoticeObvoLio.IdCollectivite)
                                 select bc;
                var queryFinal2 = queryBase2.Select(bc => new { idCollectivite = bc.Collectivite_NoticeObvoLio.IdCollectivite, obvolioC = bc }).ToArray();

                foreach (var x in queryFinal2)
                {
                    int id = x.idCollectivite;
                    ObvoLio_Collectivite c = x.obvolioC;
                    // The key is present because the query was restricted to idsCollectivite. If
                    // several ObvoLio records match one collectivité, the last one read wins.
                    MatiereListData mld = idCollectiviteToMatExp[id].listData;
                    mld.IdNoticeObvoLio = c.IdNotice;
                    mld.ARK = c.ARK;
                    mld.ISNI = c.ISNI;
                }
            }

            // formes Export
            var idCollectiviteToExportFormes = CollectiviteDataService.GetExportFormes(idsCollectivite, true, rdc);
            foreach (var kvp in idCollectiviteToExportFormes)
            {
                int id = kvp.Key;
                ExportFormes formes = kvp.Value;
                // The indexer throws if GetExportFormes returns a collectivité id that was not
                // requested.
                idCollectiviteToMatExp[id].exportFormes = formes;
            }
        }
    }
}
