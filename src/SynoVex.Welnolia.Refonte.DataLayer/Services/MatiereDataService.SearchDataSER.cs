/*
 * Completes caller-supplied MatiereSearchData entries for matters known only by their SER
 * authority ids, by way of the series linked to each authority. It loads the linked series rows
 * first, then the ObvoLio notice tied to each series with its title characteristics, then the
 * Welnolia and ObvoLio forms grouped by series. A final pass over the series sets the Calipse
 * number, entity reference and notice-derived fields. It then builds either the search-engine form
 * list or a single display label. The forSearchEngine flag decides both which form types are
 * queried and what that last pass produces.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using System.Data;
using System.Linq;

using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Données métier pour les matière seules (comme la recherche simple matière).
    /// </summary>
    public partial class MatiereDataService : MatiereTableData
    {
        #region Sousroutines

        #region Méthodes privées

        /// <summary>
        /// Complète les données des matières à partir des informations SER (seulement).
        /// </summary>
        /// <param name="idToMatiereSearchData"></param>
        /// <param name="idsMatiereSER"></param>
        /// <param name="rdc"></param>
        static void FillMatiereSearchDataSER(Dictionary<int, MatiereSearchData> idToMatiereSearchData, int[] idsMatiereSER, bool forSearchEngine, RefonteDataContext rdc)
        {
            // With no ids, no query runs and the passed dictionary is left as it was.
            if (idsMatiereSER.Length == 0)
                return;

            // Each authority-series link maps its series id to the caller's entry for that
            // authority. An IdAutorite absent from idToMatiereSearchData throws
            // KeyNotFoundException, and a series linked twice makes ToDictionary throw. An
            // authority linked to two series gets both keys pointing at one shared entry, so the
            // later series overwrites its fields.
            var idSerieToMatiereSearchData = rdc.Matiere_AutoriteSerie
                .Where(mas => idsMatiereSER.Contains(mas.IdAutorite))
                .ToDictionary(mas => mas.IdSerie, mas => idToMatiereSearchData[mas.IdAutorite]);

            // A local array is used so that Contains in the following queries becomes an IN list
            // in SQL.
            int[] idsSerie = idSerieToMatiereSearchData.Keys.ToArray();

            // Only series already keyed above are fetched, so the indexer on the next line cannot
            // miss.
            foreach (Matiere_Serie ms in rdc.Matiere_Serie.Where(ms => idsSerie.Contains(ms.Id)))
            {
                MatiereSearchData matiereSearchData = idSerieToMatiereSearchData[ms.Id];
                MatiereListData matiereData = matiereSearchData.listData;
                // FillMatiereGestionData runs before the assignments below, so any of these fields
                // it also writes are overwritten here.
                FillMatiereGestionData(matiereSearchData, ms);
                matiereSearchData.noCalipseId = ms.Id;

                // Any non-null QuandRapprochement value marks the matter as reconciled.
                matiereSearchData.isRapproché = ms.QuandRapprochement != null;
                matiereData.IdNoticeObvoLioPrevu = ms.IdNoticeObvoLioPrevu;
                matiereData.IsUniquementMatière = true;
            }

            // This query is deferred and executes only once, inside the ToList below.
            var linqGroupObvoLio = rdc.Matiere_SerieNoticeObvoLio.Where(
                gbnf => idsSerie.Contains(gbnf.IdSerie));

            // The title fields are read through the navigation in the same query, so the
            // dictionaries built next need no further database access.
            var listGroupObvoLio = linqGroupObvoLio.Select(
                gbnf => new
                {
                    gbnf.IdSerie,
                    gbnf.IdNotice,
                    gbnf.ObvoLio_Titre.TypeEmploiRameau,
                    gbnf.ObvoLio_Titre.SubGeo,
                    gbnf.ObvoLio_Titre.RenvoiEquivalence,
                    gbnf.ObvoLio_Titre.RenvoiOrientation,
                    gbnf.ObvoLio_Titre.ARK
                }
                ).ToList();

            // One notice per series is assumed: a second Matiere_SerieNoticeObvoLio row for the same
            // IdSerie makes ToDictionary throw.
            var dicoGroupObvoLio = listGroupObvoLio.
                ToDictionary(
                item => item.IdSerie,
                item => item.IdNotice
                );

            // Keyed by notice id, so two series sharing one notice would also make this
            // ToDictionary throw. TypeEmploi and SubGeo are parsed once per notice here rather
            // than once per series in the loop.
            var ObvoLioNoticeToStatique = listGroupObvoLio.
                ToDictionary(
                item => item.IdNotice,
                item => new
                {
                    TypeEmploi = Constants.Matiere.TypeEmploi.Parse(item.TypeEmploiRameau),
                    SubGeo = Constants.Matiere.TypeSubGeo.Parse(item.SubGeo),
                    item.RenvoiEquivalence,
                    item.RenvoiOrientation,
                    item.ARK
                }
                );

            var linqFormes = rdc.Matiere_SerieForme.Where(
                mgf => idsSerie.Contains(mgf.IdSerie));
            // Filtering through ObvoLio_Titre.Matiere_SerieNoticeObvoLio reaches the series through a
            // single notice link, matching the one-notice rule above.
            var linqFormesObvoLio = rdc.ObvoLio_TitreForme.Where(
                bmf => idsSerie.Contains(bmf.ObvoLio_Titre.Matiere_SerieNoticeObvoLio.IdSerie));

            // Outside search mode only authority-type forms are fetched, because the label below
            // uses just the first form of a series.
            if (!forSearchEngine)
            {
                linqFormes = linqFormes.Where(mgf => mgf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                linqFormesObvoLio = linqFormesObvoLio.Where(bmf => bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
            }

            // Series id is projected alongside each entity so each source needs one query, with
            // grouping done in memory afterwards.
            var linqFormesDico = linqFormes.Select(mgf => new { mgf.IdSerie, mgf }).ToArray();
            var linqFormesObvoLioDico = linqFormesObvoLio.Select(bmf => new { IdSerie = bmf.ObvoLio_Titre.Matiere_SerieNoticeObvoLio.IdSerie, bmf }).ToArray();

            // Grouping keeps the order in which rows were returned, so index 0 further down is the
            // first row received for that series.
            var dicoFormes = linqFormesDico.GroupBy(x => x.IdSerie, x => x.mgf).ToDictionary(mgfg => mgfg.Key, mgfg => mgfg.ToArray());
            var dicoFormesObvoLio = linqFormesObvoLioDico.GroupBy(x => x.IdSerie, x => x.bmf).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

            // The loop walks series ids, not authority ids, so every linked series is processed
            // even when several share an entry.
            foreach (var idSerieMatiereSearchData in idSerieToMatiereSearchData)
            {
                int idSerieMatiere = idSerieMatiereSearchData.Key;
                MatiereSearchData matiereSearchData = idSerieMatiereSearchData.Value;
                MatiereListData matiereData = matiereSearchData.listData;

                // NoCalipse is set first because it also serves as the «…» fallback label when a
                // series has no form in either source.
                matiereData.NoCalipse = Constants.Matiere.Serie.NoCalipseMatiere(idSerieMatiere);
                matiereData.EntiteReferenceOrigin = new DataContracts.Data.EntiteReference(Constants.Global.TypeEntite.IdMatiereSerie, idSerieMatiere);

                string idNoticeObvoLio;
                // A series without a notice keeps its notice fields untouched. When a notice
                // exists, type of use, geographic subdivision and both renvois are filled only if
                // still empty, while ARK is always replaced.
                if (dicoGroupObvoLio.TryGetValue(idSerieMatiere, out idNoticeObvoLio))
                {
                    matiereData.IdNoticeObvoLio = idNoticeObvoLio;
                    var caracteristiquesLocale = ObvoLioNoticeToStatique[idNoticeObvoLio];
                    if (!matiereData.IdTypeEmploi.HasValue)
                        matiereData.IdTypeEmploi = caracteristiquesLocale.TypeEmploi;
                    if (!matiereData.IdTypeSubGeo.HasValue)
                        matiereData.IdTypeSubGeo = caracteristiquesLocale.SubGeo;
                    if (matiereData.RenvoiEquivalence == null)
                        matiereData.RenvoiEquivalence = caracteristiquesLocale.RenvoiEquivalence;
                    if (matiereData.RenvoiOrientation == null)
                        matiereData.RenvoiOrientation = caracteristiquesLocale.RenvoiOrientation;
                    matiereData.ARK = caracteristiquesLocale.ARK;
                }

                // Either lookup may be null; both branches below check for a series with no forms
                // from that source.
                var matiereFormes = dicoFormes.ItemOrDefault(idSerieMatiere);
                var obvoLioFormesNotice = dicoFormesObvoLio.ItemOrDefault(idSerieMatiere);

                if (forSearchEngine)
                {
                    // The flag is shared by both loops so that only one authority form survives
                    // across sources. Welnolia forms are scanned first, so the first Welnolia
                    // authority form wins and every later authority form is retyped as rejected.
                    // Example: one Welnolia and one ObvoLio authority form give
                    // sourceFormeAutorité Welnolia and the ObvoLio form typed IdRejetee.
                    bool formeAutoriteExists = false;
                    SearchFormes searchFormes = new SearchFormes();

                    if (matiereFormes != null)
                    {
                        foreach (Matiere_SerieForme Matiere_SerieForme in matiereFormes)
                        {
                            byte typeForme = Matiere_SerieForme.IdTypeForme;
                            if (typeForme == Constants.Global.TypeForme.IdAutorite)
                            {
                                if (formeAutoriteExists)
                                    typeForme = Constants.Global.TypeForme.IdRejetee; /* rejet de toutes les formes autorisées au-delà de la première */
                                else
                                {
                                    searchFormes.sourceFormeAutorité = Constants.Global.Source.Welnolia;
                                    searchFormes.isComposite = Matiere_SerieForme.ExisteSubdivision;
                                    searchFormes.sortFormes = new string[] { Matiere_SerieForme.GetFormeNormee() };
                                    formeAutoriteExists = true;
                                }
                            }
                            // Every form is added, rejected ones included, carrying its possibly
                            // downgraded type.
                            SearchFormes.Forme searchForme = new SearchFormes.Forme
                            {
                                idForme = Matiere_SerieForme.Id,
                                source = Constants.Global.Source.Welnolia,
                                idTypeForme = typeForme,
                                forme = Matiere_SerieForme.GetFormeNormee(),
                                qualificatifs = null
                            };
                            searchFormes.searchFormes.Add(searchForme);
                        }
                    }
                    if (obvoLioFormesNotice != null)
                        foreach (var ObvoLio_TitreForme in obvoLioFormesNotice)
                        {
                            // Same authority rule as the Welnolia loop; an ObvoLio form becomes
                            // the authority only if no Welnolia authority form was found.
                            byte typeForme = ObvoLio_TitreForme.IdTypeForme;
                            if (typeForme == Constants.Global.TypeForme.IdAutorite)
                            {
                                if (formeAutoriteExists)
                                    typeForme = Constants.Global.TypeForme.IdRejetee; /* rejet de toutes les formes autorisées au-delà de la première */
                                else
                                {
                                    searchFormes.sourceFormeAutorité = Constants.Global.Source.ObvoLio;
                                    searchFormes.isComposite = ObvoLio_TitreForme.ExisteSubdivision;
                                    // Sort keys are built from the notice form's code, form text
                                    // and subdivision rather than from the normalised string used
                                    // for display.
                                    searchFormes.sortFormes = ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(ObvoLio_TitreForme.Code, ObvoLio_TitreForme.Forme, ObvoLio_TitreForme.Subdivision, false);
                                    formeAutoriteExists = true;
                                }
                            }
                            SearchFormes.Forme searchForme = new SearchFormes.Forme
                            {
                                idForme = ObvoLio_TitreForme.Id,
                                source = Constants.Global.Source.ObvoLio,
                                idTypeForme = typeForme,
                                forme = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(ObvoLio_TitreForme.Code, ObvoLio_TitreForme.Forme, ObvoLio_TitreForme.Subdivision, false, null, false),
                                qualificatifs = null
                            };
                            searchFormes.searchFormes.Add(searchForme);
                        }
                    // A series with no forms still receives an empty SearchFormes with no
                    // authority source, composite flag or sort keys set.
                    matiereSearchData.searchFormes = searchFormes;
                }
                else if (matiereFormes != null && matiereFormes.Length > 0)
                    matiereData.Libelle = matiereFormes[0].GetFormeNormee();
                else if (obvoLioFormesNotice != null && obvoLioFormesNotice.Length > 0)
                {
                    // Used only when no Welnolia authority form exists for the series; since only
                    // authority forms were queried in this mode, it is the first ObvoLio authority
                    // form returned.
                    var obvolioFormeNotice = obvoLioFormesNotice[0];
                    matiereData.Libelle = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(obvolioFormeNotice.Code, obvolioFormeNotice.Forme, obvolioFormeNotice.Subdivision, false, null, false);
                }
                else
                    matiereData.Libelle = $"«{matiereData.NoCalipse}»";

            }

        }

        #endregion Méthodes privées
        #endregion Sousroutines
    }
}
