/*
 * Fills caller-supplied TitresMentionsExportData objects, in place, for a batch of recordings:
 * title and mention rows, bloc titre lists, series, product and revue titles, contained
 * recordings, oeuvre titles and links, and cover, jacket and spine titles. Data shared by the
 * whole batch is loaded first, through queries on the dictionary's keys and an
 * EnregistrementTitrailleFactory. A loop over each id then copies that data into the matching
 * object. For products, and for recordings that are neither product nor revue, it also builds
 * export data for the contained recordings through GetTitresMentionsExportData and runs extra
 * per-recording oeuvre queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// The dictionary's values are the objects being filled, and its keys drive every query, so
        /// the caller must create one entry per recording before calling. Ids with no matching rows
        /// keep whatever their objects already held for that part.
        /// </summary>
        internal static void FillTitresMentionsExportData(MentionsCalculeesFactory mentionCalculeesFactory, DescriptionPhysiqueDataService descriptionPhysiqueDataService, Dictionary<int, TitresMentionsExportData> idEnregistrementToEnregistrementExportData, RefonteDataContext rdc)
        {
            // An empty batch returns before any query runs or the factory is built.
            if (idEnregistrementToEnregistrementExportData.Count == 0)
            {
                return;
            }

            // Copied to an array so every later Contains on it becomes one SQL IN list.
            var idsEnregistrements = idEnregistrementToEnregistrementExportData.Keys.ToArray();

            // ToList runs the query once before grouping in memory. The inner ToDictionary throws
            // if one recording has two rows with the same IdOeuvre.
            var lEtmn = rdc.Enregistrement_TitreMentionNumerotation.Where(etmn => idsEnregistrements.Contains(etmn.IdEnregistrement)).ToList().ToLookup(etmn => etmn.IdEnregistrement);
            Dictionary<int, Dictionary<int, Enregistrement_TitreMentionNumerotation>> etmnDict = lEtmn.ToDictionary(g => g.Key, g => g.ToDictionary(etmn => etmn.IdOeuvre));

            var enregistrementFactory = new EnregistrementTitrailleFactory(idsEnregistrements, false, mentionCalculeesFactory, rdc, false);
            // These flags must be set before Generate, because the loop reads BlocTitreDetails,
            // TitrailleDetails and TitrailleCalculee by recording id.
            enregistrementFactory.NeedBlocTitreDetails = true;
            enregistrementFactory.NeedTitrailleDetails = true;
            enregistrementFactory.NeedTitrailleCalculee = true;
            enregistrementFactory.Generate();

            var produitQuery = from ef in rdc.Enregistrement_Fiche
                               join erep in rdc.Enregistrement_RacineEditorialeProduit on ef.IdRacineEditoriale equals erep.IdRacineEditoriale
                               where idsEnregistrements.Contains(ef.IdEnregistrement)
                               select new { ef, erep };

            // Only recordings whose fiche joins a product root appear here, so the loop checks
            // ContainsKey first. A fiche joining several product rows would make ToDictionary
            // throw on the duplicate key.
            Dictionary<int, XElement> produitTitre = produitQuery.Select(x => new { x.ef.IdEnregistrement, x.erep.Titre }).ToList().ToDictionary(x => x.IdEnregistrement, x => x.Titre);

            var revueQuery = from ef in rdc.Enregistrement_Fiche
                             join erer in rdc.Enregistrement_RacineEditorialeRevue on ef.IdRacineEditoriale equals erer.IdRacineEditoriale
                             where idsEnregistrements.Contains(ef.IdEnregistrement)
                             select new { ef, erer };

            // Same shape as the product titles, but for revue roots; recordings without a revue
            // root are absent.
            Dictionary<int, XElement> revueTitre = revueQuery.Select(x => new { x.ef.IdEnregistrement, x.erer.Titre }).ToList().ToDictionary(x => x.IdEnregistrement, x => x.Titre);

            // Keeps only content elements of type Enregistrement with a non-null content id.
            // Ordering by Rang makes each recording's contents come out in rank order, because
            // ToLookup keeps source order within a group.
            var enregistrementContenuQuery = from eec in rdc.Enregistrement_ElementContenu
                                             join ee in rdc.Enregistrement_Enregistrement on eec.IdEnregistrementContenu.Value equals ee.Id
                                             where idsEnregistrements.Contains(eec.IdEnregistrement) && eec.IdEnregistrementContenu != null && eec.IdTypeElement == TypeElement.Enregistrement.GetId()
                                             orderby eec.Rang
                                             select new { eec, ee };
            var groupedEnregistrementContenuQuery =
                from x in enregistrementContenuQuery
                select new
                {
                    x.eec.IdEnregistrement,
                    IdEnregistrementContenu = x.ee.IdEnregistrementLie != null
                               ? x.ee.IdEnregistrementLie.Value
                               : x.eec.IdEnregistrementContenu.Value
                };

            // Indexing a lookup with a missing key returns an empty sequence, so recordings
            // without contents get an empty array below instead of an exception.
            var tmpEnregistrementContenuGroupedByEnregistrement = groupedEnregistrementContenuQuery.ToList().ToLookup(etmn => etmn.IdEnregistrement, etmn => etmn.IdEnregistrementContenu);

            var enregistrementQuery = from ef in rdc.Enregistrement_Fiche
                                      where idsEnregistrements.Contains(ef.IdEnregistrement)
                                      select new { ef.IdEnregistrement, ef.ContenuCoffret };
            var containsCoffretList = enregistrementQuery.ToList();
            // ContenuCoffret per recording; recordings without a fiche are absent and keep their
            // current m_ContenuCoffret.
            Dictionary<int, bool> coffret = containsCoffretList.ToDictionary(x => x.IdEnregistrement, x => x.ContenuCoffret);

            IDictionary<int, IList<TitresMentionsExportData.TitreFormeInfo>> liaisonTitreFormeListExportDict = GetLiaisonTitreFormeListExport(idsEnregistrements, rdc);

            var enregistrementWithIdCategorieQuery = from ef in rdc.Enregistrement_Fiche
                                                     where idsEnregistrements.Contains(ef.IdEnregistrement)
                                                     select new { ef.IdEnregistrement, ef.IdCategorie, ef.Enregistrement_DescriptionPhysique };
            // The projection also brings each fiche's Enregistrement_DescriptionPhysique so the
            // cover, jacket and spine titles can be read without another query.
            var enregistrementWithIdCategorie = enregistrementWithIdCategorieQuery.ToList().ToDictionary(x => x.IdEnregistrement, x => x);

            foreach (int idEnregistrement in idsEnregistrements)
            {
                // Every id comes from this dictionary's keys, so the indexer always finds an
                // entry.
                TitresMentionsExportData tmData = idEnregistrementToEnregistrementExportData[idEnregistrement]; 

                // Recordings with no TitreMentionNumerotation rows leave m_etmnDict as it was.
                if (etmnDict.ContainsKey(idEnregistrement))
                {
                    tmData.m_etmnDict = etmnDict[idEnregistrement];
                }
                if (coffret.ContainsKey(idEnregistrement))
                {
                    tmData.m_ContenuCoffret = coffret[idEnregistrement];
                }
                tmData.m_IsRevue = enregistrementFactory.IdsRevue.Contains(idEnregistrement);
                tmData.m_IsProduit = enregistrementFactory.IdsProduit.Contains(idEnregistrement);
                // Read by indexer without a ContainsKey check, unlike the query-built dictionaries
                // above.
                tmData.m_TitrailleCalculee = enregistrementFactory.TitrailleCalculee[idEnregistrement];

                foreach (BlocTitreDetailData item in enregistrementFactory.BlocTitreDetails[idEnregistrement])
                {
                    // Ensemble and revue-series blocs go to the ensemble list together with their
                    // IsTitreDependant flag; all others are split between contenu and courant
                    // lists. IsNouveauGroupe is only ever true for contenu titles.
                    if (item.IsTitreEnsemble || item.IsSerieRevue)
                    {
                        tmData.m_BlocTitreEnsembleList.Add(new TitresMentionsExportData.BlocTitreSummaryDataExtended(
                                new BlocTitreSummaryData { Id = item.IdBlocTitre, TitreLocal = item.TitreLocal,
                                    IsNouveauGroupe = item.IsTitreContenu && item.IsNouveauGroupe, MentionsLocales = item.MentionsLocales,
                                    IdNiveauCompletudeTitre = item.IdNiveauCompletudeTitre}, item.IsTitreDependant));
                    }
                    else
                    {
                        IList<BlocTitreSummaryData> blocTitreList;
                        if (item.IsTitreContenu)
                        {
                            blocTitreList = tmData.m_BlocTitreContenuList;
                        }
                        else
                        {
                            blocTitreList = tmData.m_BlocTitreCourantList;
                        }

                        blocTitreList.Add(new BlocTitreSummaryData { Id = item.IdBlocTitre, TitreLocal = item.TitreLocal,
                                    IsNouveauGroupe = item.IsTitreContenu && item.IsNouveauGroupe, MentionsLocales = item.MentionsLocales,
                                    IdNiveauCompletudeTitre = item.IdNiveauCompletudeTitre});
                    }
                }

                // Series are copied only for revues, and a null SerieList leaves m_SerieList
                // unchanged.
                if (tmData.m_IsRevue)
                {
                    TitrailleDetails titrailleDetails = enregistrementFactory.TitrailleDetails[idEnregistrement];
                    if (titrailleDetails.SerieList != null)
                    {
                        foreach (TitrailleDetails.Serie serie in titrailleDetails.SerieList)
                        {
                            tmData.m_SerieList.Add(serie);
                        }
                    }
                }

                if (produitTitre.ContainsKey(idEnregistrement))
                {
                    tmData.m_ProduitTitre = produitTitre[idEnregistrement];

                    // Contents are used in rank order. GetTitresMentionsExportData is indexed by
                    // each content id, and a content id that appears twice adds the same object
                    // twice.
                    int[] tmpContenuArray = tmpEnregistrementContenuGroupedByEnregistrement[idEnregistrement].ToArray();
                    Dictionary<int, TitresMentionsExportData> etmData = GetTitresMentionsExportData(mentionCalculeesFactory, descriptionPhysiqueDataService, tmpContenuArray, rdc);
                    foreach (int idUnContenu in tmpContenuArray)
                    {
                        tmData.m_EnregistrementContenuList.Add(etmData[idUnContenu]);
                    }
                }

                if (revueTitre.ContainsKey(idEnregistrement))
                {
                    tmData.m_RevueTitre = revueTitre[idEnregistrement];
                }

                // The title-form links, the contained recordings and the oeuvre data below are
                // filled only for recordings that are neither product nor revue.
                if (!tmData.m_IsProduit && !tmData.m_IsRevue)
                {
                    // TryGetValue writes straight into the field. On a miss the field gets an
                    // empty read-only list, so consumers never see null here.
                    if (!liaisonTitreFormeListExportDict.TryGetValue(idEnregistrement, out tmData.m_LiaisonTitreFormeList))
                    {
                        tmData.m_LiaisonTitreFormeList = CollectionUtils.EmptyReadOnlyList<TitresMentionsExportData.TitreFormeInfo>();
                    }

                    int[] tmpContenuArray = tmpEnregistrementContenuGroupedByEnregistrement[idEnregistrement].ToArray();
                    Dictionary<int, TitresMentionsExportData> etmData = GetTitresMentionsExportData(mentionCalculeesFactory, descriptionPhysiqueDataService, tmpContenuArray, rdc);
                    
                    foreach (int idUnContenu in tmpContenuArray)
                    {
                        tmData.m_EnregistrementContenuList.Add(etmData[idUnContenu]);
                    }

                    // Collects the oeuvre ids behind the courant, contenu and ensemble blocs. Only
                    // blocs whose encoded id decodes to TypeBlocTitre.Oeuvre count, and blocs of
                    // other types are skipped.
                    List<int> idsOeuvre = new List<int>();
                    foreach (var item in tmData.m_BlocTitreCourantList.Concat(tmData.m_BlocTitreContenuList))
                    {
                        int idElement;
                        if (EnregistrementUtils.DecodeIdBlocTitre(item.Id, out idElement) == TypeBlocTitre.Oeuvre)
                        {
                            idsOeuvre.Add(idElement);
                        }
                    }
                    foreach (var item in tmData.m_BlocTitreEnsembleList)
                    {
                        int idElement;
                        if (EnregistrementUtils.DecodeIdBlocTitre(item.m_SummaryData.Id, out idElement) == TypeBlocTitre.Oeuvre)
                        {
                            idsOeuvre.Add(idElement);
                        }
                    }

                    // This query and the ones below run once per recording inside the loop, so
                    // their cost grows with the batch size.
                    var oeuvreQuery = from oo in rdc.Oeuvre_Oeuvre
                                      where idsOeuvre.Contains(oo.Id)
                                      select new { oo.Id, oo.Titre, oo.MentionGlobaleOPP };

                    // ToDictionary needs unique keys. A duplicated id in idsOeuvre is harmless
                    // because Contains filters by membership, giving one row per oeuvre.
                    tmData.m_oeuvreTitreDict = oeuvreQuery.ToList().ToDictionary(oo => oo.Id, oo => new TitresMentionsExportData.OeuvreInfo(oo.Titre, oo.MentionGlobaleOPP));
                    tmData.m_oeuvreMaitrePrincepsDict = GetUltimateOeuvreMaitre(idsOeuvre, rdc);

                    // Not executed on its own. It is composed into the next query as a subquery
                    // over this recording's oeuvres with title and mention rows.
                    var qTMN = from tmn in rdc.Enregistrement_TitreMentionNumerotation where tmn.IdEnregistrement == idEnregistrement select tmn.IdOeuvre; 

                    var qLiaisonOeuvre = from olr in rdc.Oeuvre_LiaisonRegroupe where idsOeuvre.Contains(olr.IdOeuvreLie) select new { olr.IdOeuvre, olr.IdOeuvreLie, olr.TitreDependant };
                    // Keeps only links where an oeuvre from this recording's blocs is the linked
                    // oeuvre and the grouping oeuvre has a title and mention row for this
                    // recording.
                    var tmpOlrGroupedByOeuvreLie = qLiaisonOeuvre.Where(olr => qTMN.Contains(olr.IdOeuvre)).ToList();

                    var lOlrGroupedByOeuvreLie = tmpOlrGroupedByOeuvreLie.ToLookup(x => x.IdOeuvreLie, x => x.TitreDependant);

                    // A linked oeuvre counts as dependent if any of its kept links is marked
                    // TitreDependant. For example, oeuvre 5 with two links, false and true, maps
                    // to true. Oeuvres with no kept link are absent.
                    tmData.m_oeuvreTitreDependantDict = lOlrGroupedByOeuvreLie.ToDictionary(g => g.Key, g => g.Any(td => td));
                }

                if (enregistrementWithIdCategorie.ContainsKey(idEnregistrement))
                {
                    short idCategorie = enregistrementWithIdCategorie[idEnregistrement].IdCategorie;
                    Enregistrement_DescriptionPhysique linqEnregistrement_DescriptionPhysique =
                        enregistrementWithIdCategorie[idEnregistrement].Enregistrement_DescriptionPhysique;

                    // Recordings without a physical description leave the three title fields
                    // untouched.
                    if (linqEnregistrement_DescriptionPhysique != null)
                    {
                        // The as cast gives null for any profile other than PDD_PhysiqueLivres, so
                        // only book profiles supply these titles.
                        DescriptionPhysiqueData.PDD_PhysiqueLivres contratsDataPhysique =
                            DescriptionPhysiqueUtils.FromLinq(descriptionPhysiqueDataService, idCategorie,
                                                              linqEnregistrement_DescriptionPhysique).Profil as
                            DescriptionPhysiqueData.PDD_PhysiqueLivres;
                        // Each title is copied only when present, so a null profile title never
                        // overwrites a value already on tmData.
                        if (contratsDataPhysique != null && contratsDataPhysique.TitreCouverture != null)
                        {
                            tmData.m_TitreCouverture = contratsDataPhysique.TitreCouverture;
                        }
                        if (contratsDataPhysique != null && contratsDataPhysique.TitreJaquette != null)
                        {
                            tmData.m_TitreJaquette = contratsDataPhysique.TitreJaquette;
                        }
                        if (contratsDataPhysique != null && contratsDataPhysique.TitreDos != null)
                        {
                            tmData.m_TitreDos = contratsDataPhysique.TitreDos;
                        }
                    }
                }
            }
        }
    }
}
