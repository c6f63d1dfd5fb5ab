/*
 * Fills the display data of search-result tree record nodes, one chunk of records at a time, from
 * the data context. The data covers title and ISBD zone 6, brands reached through the editorial
 * root, series, EANs, earliest market publication date, file format, the OPP flag, source and
 * supplier. The caller's marqueDict and serieDict act as label caches shared across chunks: each
 * chunk fetches only the ids not yet cached, then reads labels from them. Within a chunk, every
 * query runs first and the nodes are filled afterwards from the resulting dictionaries and
 * lookups.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region Méthodes privés

        /// <summary>
        /// Each node's record must have an Enregistrement_Fiche row and an entry in the titraille
        /// results, otherwise the dictionary indexers below throw KeyNotFoundException.
        /// </summary>
        private void FillEnregistrementNodes(RefonteDataContext rdc, List<DataContracts.Data.RechercheControle.RechercheControleResultTree.EnregistrementNode> enregistrementNodes, Dictionary<int, string> marqueDict, Dictionary<int, string[]> serieDict)
        {
            // Working in ChunkSize slices keeps each idsEnregistrement.Contains list, which LINQ
            // to SQL turns into an IN clause, bounded in size.
            foreach (DataContracts.Data.RechercheControle.RechercheControleResultTree.EnregistrementNode[] chunck in enregistrementNodes.AsChunks(ChunkSize))
            {
                var idsEnregistrement = chunck.Select(n => n.IdEnregistrement).ToArray();

                var enrTitraille = new EnregistrementTitrailleFactory(idsEnregistrement, false, m_MentionsCalculeesFactory, rdc, false);
                // Both Need flags are set before Generate so that TitrailleNative and ISBDZone6
                // are populated for every id.
                enrTitraille.NeedTitrailleNative = true;
                enrTitraille.NeedISBDZone6 = true;
                enrTitraille.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);

                var idsRacines = new Dictionary<int, int>(idsEnregistrement.Length);
                var noCalipse = new Dictionary<int, string>(idsEnregistrement.Length);
                // baseInfos stays a deferred query, so it is enumerated by the loop below and
                // again by the per-node IdSource and IdFournisseur lookups.
                var baseInfos = (from ef in rdc.Enregistrement_Fiche
                                 where idsEnregistrement.Contains(ef.IdEnregistrement)
                                 select new { ef.IdEnregistrement, ef.ContenuCoffret, ef.IdRacineEditoriale, ef.IdSource, ef.IdFournisseur });
                foreach (var ef in baseInfos)
                {
                    if (ef.IdRacineEditoriale != null)
                        idsRacines[ef.IdEnregistrement] = ef.IdRacineEditoriale.Value;
                    noCalipse[ef.IdEnregistrement] = Constants.Enregistrement.Enregistrement.NoCalipse(ef.IdEnregistrement, ef.ContenuCoffret);
                }
                var loadFormatFichier = GetIdFormatFichier(idsEnregistrement, rdc);

                var idsRacinesDistincts = idsRacines.Values.Distinct().ToArray();
                // Ordering by root and then Rang makes each root's group list its brands in rank
                // order, because ToLookup keeps source order.
                var marquesRacines = rdc.Enregistrement_RacineEditorialeMarque.Where(erem => idsRacinesDistincts.Contains(erem.IdRacineEditoriale)).OrderBy(erem => erem.IdRacineEditoriale).ThenBy(erem => erem.Rang).Select(erem => new { erem.IdRacineEditoriale, erem.IdMarque }).ToLookup(kv => kv.IdRacineEditoriale, kv => kv.IdMarque);
                var existingIdMarqueSet = new HashSet<int>(marquesRacines.SelectMany(x => x));
                // Leaves only brand ids absent from the cache. For example, root brands {3, 5, 8}
                // with cached {5} fetch only {3, 8}.
                existingIdMarqueSet.ExceptWith(marqueDict.Keys);
                if (existingIdMarqueSet.Count > 0)
                {
                    foreach (var kv in MarqueDataService.GetFormeLongueReferenceActive(existingIdMarqueSet.ToList(), rdc))
                    {
                        // Add throws on a duplicate key, so a label fetched for an already cached
                        // id fails loudly instead of being overwritten.
                        marqueDict.Add(kv.Key, kv.Value); // Let it crash in case of conflict
                    }
                }

                // Series are grouped per record in Rang order, and their ids are cached the same
                // way as brands.
                var seriesLookup = rdc.Enregistrement_LiaisonSerie.Where(els => idsEnregistrement.Contains(els.IdEnregistrement)).OrderBy(els => els.IdEnregistrement).ThenBy(els => els.Rang).Select(els => new { els.IdEnregistrement, els.NumeroPartie, els.IdSerie }).ToLookup(kv => kv.IdEnregistrement);
                var existingIdSerieSet = new HashSet<int>(seriesLookup.SelectMany(x => x.Select(y => y.IdSerie)));
                existingIdSerieSet.ExceptWith(serieDict.Keys);
                if (existingIdSerieSet.Count > 0)
                {
                    foreach (var kv in SerieDataService.GetIssnTitresAutorites(existingIdSerieSet, rdc))
                    {
                        serieDict.Add(kv.Key, kv.Value); // Let it crash in case of conflict
                    }
                }

                // EANs per record in Rang order, already converted to display form.
                var eanLookup = rdc.Enregistrement_EAN.Where(ee => idsEnregistrement.Contains(ee.IdEnregistrement)).OrderBy(ee => ee.IdEnregistrement).ThenBy(ee => ee.Rang).Select(ee => new { ee.IdEnregistrement, Ean = ToDisplayEAN_ISBN(ee.EAN, ee.Type) }).ToLookup(x => x.IdEnregistrement, x => x.Ean);

                var marcheQuery = from em in rdc.Enregistrement_Marche
                                  where idsEnregistrement.Contains(em.Enregistrement_EAN.IdEnregistrement) && em.IdPays == IdPaysMarche && em.DateParution != null
                                  select new { em.Enregistrement_EAN.IdEnregistrement, DateParution = em.DateParution.Value };
                var marcheDict = new Dictionary<int, DateTime>();
                foreach (var em in marcheQuery)
                {
                    DateTime parution;
                    // Keeps the earliest publication date across all of a record's EAN market
                    // rows: of two rows, the earlier date wins.
                    if (!marcheDict.TryGetValue(em.IdEnregistrement, out parution) || parution > em.DateParution)
                        marcheDict[em.IdEnregistrement] = em.DateParution;
                }

                // Records with at least one title mention linked to a work in the OPP category;
                // this set drives HasOpp.
                var idEnregistrementWithFichier = new HashSet<int>(rdc.Enregistrement_TitreMentionNumerotation.Where(etmn => idsEnregistrement.Contains(etmn.IdEnregistrement) && etmn.Oeuvre_Oeuvre.IdCategorie == Constants.Oeuvre.Categorie.IdOPP).Select(etmn => etmn.IdEnregistrement));

                foreach (var node in chunck)
                {
                    int i = node.IdEnregistrement;

                    node.Titraille = enrTitraille.TitrailleNative[i].Item1;
                    node.ISBDZone6 = enrTitraille.ISBDZone6[i];

                    int idRacine;
                    if (idsRacines.TryGetValue(i, out idRacine))
                    {
                        // A lookup indexed with a missing key yields an empty sequence. The
                        // marqueDict indexer relies on the cache fill above having covered every
                        // id.
                        foreach (var idMarque in marquesRacines[idRacine])
                            node.Marques.Add(IdLibelle.New(idMarque, marqueDict[idMarque]));
                    }
                    node.NoCalipse = noCalipse[i];
                    foreach (var item in seriesLookup[i])
                    {
                        var idSerie = item.IdSerie;
                        // Element 1 of the cached string array is used as the series label.
                        node.Series.Add(IdLibelle.New(idSerie, serieDict[idSerie][1]));
                    }
                    // Records without EANs get an empty list.
                    node.EAN = eanLookup[i].ToList();
                    DateTime dateParution;
                    // DateParution and IdFormatFichier are assigned only when a value was found;
                    // otherwise the node keeps its existing value.
                    if (marcheDict.TryGetValue(i, out dateParution))
                        node.DateParution = dateParution;
                    short formatFichier;
                    if (loadFormatFichier.TryGetValue(i, out formatFichier))
                        node.IdFormatFichier = formatFichier;
                    
                    node.HasOpp = idEnregistrementWithFichier.Contains(node.IdEnregistrement);
                    // FirstOrDefault returns the type's default when no matching row exists.
                    node.IdSource = baseInfos.Where(e => e.IdEnregistrement == node.IdEnregistrement).Select(e => e.IdSource).FirstOrDefault();
                    node.IdFournisseur = baseInfos.Where(e => e.IdEnregistrement == node.IdEnregistrement).Select(c => c.IdFournisseur).FirstOrDefault();
                }
            }
        }
        #endregion
    }
}
