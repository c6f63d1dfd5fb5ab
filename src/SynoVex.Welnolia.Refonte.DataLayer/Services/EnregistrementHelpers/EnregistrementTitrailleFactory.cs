/*
 * Builds title-related outputs for a set of ISU ids, such as titles, sort and search titles,
 * author access, ISBD zones, series and detail blocks, which are requested through the Need flags.
 * Generate maps each ISU to a record: the linked record when IdEnregistrementLie is set, otherwise
 * the ISU itself. It then passes the distinct record ids through a chain of generator steps, where
 * each step receives the list the previous one returned. Afterwards it adds family and series data
 * to the details, creates dummy entries for ids left over, and copies each linked ISU's entries
 * from its target record. Every query runs on the one data context given to the constructor.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Enregistrement_Fiche = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_Fiche;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.TitrailleDetails;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        private readonly bool m_SkipCache;
        private const string EMPTY_TITRE = "(Néant)";
        /// <summary>
        /// Stored as given and enumerated only when Generate runs, so a deferred sequence is
        /// evaluated at that moment and again on any later call.
        /// </summary>
        private readonly IEnumerable<int> m_IdsIsu;
        /// <summary>
        /// Sets where the redaction step sits in Generate's chain: first, ahead of oeuvres, when
        /// true; after produits and just before the new-ISU step when false.
        /// </summary>
        private readonly bool m_PreferRedaction;
        private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;

        private readonly RefonteDataContext m_RefonteDataContext;

        /// <summary>
        /// Maps a contribution code Id to its Rang. It is loaded once, in the constructor, from the
        /// whole Auteur_CodeContribution table.
        /// </summary>
        private readonly Dictionary<short, short> m_CodeContributionToRangDict;

        /// <summary>
        /// The dependencies are stored as given. The only work done here is the query that fills
        /// the rank dictionary, so the data context must already be usable at construction.
        /// </summary>
        public EnregistrementTitrailleFactory(IEnumerable<int> idsIsu,
                                            bool preferRedaction,
                                            MentionsCalculeesFactory mentionsCalculeesFactory,
                                            RefonteDataContext rdc,
                                            bool skipCache = false)
        {
            m_IdsIsu = idsIsu;
            m_PreferRedaction = preferRedaction;
            m_MentionsCalculeesFactory = mentionsCalculeesFactory;
            m_RefonteDataContext = rdc;
            m_SkipCache = skipCache;
            m_CodeContributionToRangDict = m_RefonteDataContext.Auteur_CodeContribution
                                                                .ToDictionary(acc => acc.Id,
                                                                              acc => acc.Rang);
        }

        #region SupportedFields
        /// <summary>
        /// Generate only ever turns these flags on. The public setters can also clear them before a
        /// call.
        /// </summary>
        public bool NeedListTitre { get; set; }
        public bool NeedSortTitres { get; set; }
        public bool NeedSearchTitres { get; set; }
        public bool NeedAccesAuteurs { get; set; }
        public bool NeedSearchIdAuteurs { get; set; }
        public bool NeedTitrailleCalculee { get; set; }
        public bool NeedTitrailleNative { get; set; }
        public bool NeedTitrailleDetails { get; set; }
        public bool NeedISBDZone6 { get; set; }

        public bool NeedISBDZone7_4 { get; set; }
        public bool NeedISBDZone7_10 { get; set; }
        public bool NeedsSerieDetails
        {
            get;
            set;
        }
        public bool NeedBlocTitreDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Generate forces this to true whenever series details are requested, and nothing here
        /// resets it afterwards.
        /// </summary>
        public bool IsbdZone6BracketSeparator
        {
            get;
            set;
        }

        public bool ForLH
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Each argument is OR-ed into its matching flag, so requests from earlier calls or from
        /// direct property sets are kept; for example, factory.Generate(listTitre: true) followed
        /// by Generate(sortTitres: true) needs both.
        /// </summary>
        public EnregistrementTitrailleFactory Generate(bool listTitre = false,
                                                       bool sortTitres = false,
                                                       bool searchTitres = false,
                                                       bool accesAuteurs = false,
                                                       bool searchIdAuteurs = false,
                                                       bool titrailleCalculee = false,
                                                       bool titrailleNative = false,
                                                       bool titrailleDetails = false,
                                                       bool isbdZone6 = false,
                                                       bool isbdZone7_4 = false,
                                                       bool isbdZone7_10 = false,
                                                       bool serieDetails = false,
                                                       bool blocTitreDetails = false)
        {
            NeedListTitre |= listTitre;
            NeedSortTitres |= sortTitres;
            NeedSearchTitres |= searchTitres;
            NeedAccesAuteurs |= accesAuteurs;
            NeedSearchIdAuteurs |= searchIdAuteurs;
            NeedTitrailleCalculee |= titrailleCalculee;
            NeedTitrailleNative |= titrailleNative;
            NeedTitrailleDetails |= titrailleDetails;
            NeedISBDZone6 |= isbdZone6;
            NeedISBDZone7_4 |= isbdZone7_4;
            NeedISBDZone7_10 |= isbdZone7_10;
            NeedsSerieDetails |= serieDetails;
            NeedBlocTitreDetails |= blocTitreDetails;
            if (NeedsSerieDetails)
            {
                IsbdZone6BracketSeparator = true;
            }

            // Materialised once, so the query below and the dummy step for unknown ids work from
            // the same distinct list.
            var idsIsu = m_IdsIsu.Distinct().ToList();

            //We create a dictionary of Isu to Enregistrement :
            // * a typical ISU has an IdEnregistrementLie = null so the facto will generate
            //   the whole values for titraille based on the enregistrement
            // * ISU inlink refers to another ID Enregistrement and the facto will generate
            //   titraille based on the IdEnregistrementLie found
            // Later, the generated items in dictionaries will add the Enregistrement.ID 
            // to the results. 

            IdIsuToIdEnregistrement = m_RefonteDataContext.Enregistrement_Enregistrement
                                                          .Where(ee => idsIsu.Contains(ee.Id))
                                                          .Select(ee => new
                                                              {
                                                                  IdIsu = ee.Id,
                                                                  IdEnregistrement = ee.IdEnregistrementLie ?? ee.Id
                                                              })
                                                          .ToDictionary(x => x.IdIsu, x => x.IdEnregistrement);

            // Several ISUs can point at one record, so the targets are deduplicated; for example,
            // ISUs 10 and 11 both linked to 42 give the single id 42. Generation works per record,
            // not per ISU.
            var allIdsEnregistrement = IdIsuToIdEnregistrement.Values.Distinct().ToList();

            // A separate copy is needed because the chain below shrinks this list, while
            // allIdsEnregistrement must keep every record for the description-physique, family and
            // series steps.
            var idsEnregistrementToProceed = allIdsEnregistrement.ToList();

            PrepareCachesAndResults(idsEnregistrementToProceed.Count);

            if (m_PreferRedaction)
            {
                idsEnregistrementToProceed = TryGenerateForRedaction(idsEnregistrementToProceed);
            }
            // The steps are chained by their return values: each receives what the previous step
            // returned, and whatever the last step returns is passed to GenerateDummies.
            idsEnregistrementToProceed = TryGenerateForOeuvres(idsEnregistrementToProceed);

            idsEnregistrementToProceed = TryGenerateForRevues(idsEnregistrementToProceed);
            idsEnregistrementToProceed = TryGenerateForProduits(idsEnregistrementToProceed);
            if (!m_PreferRedaction)
            {
                idsEnregistrementToProceed = TryGenerateForRedaction(idsEnregistrementToProceed);
            }
            idsEnregistrementToProceed = TryGenerateForNewIsu(idsEnregistrementToProceed);
            // Runs over every record, including the ones already handled by a step, not just the
            // ones still remaining.
            AddDescriptionPhysiqueSearchTitres(allIdsEnregistrement);
            // This enrichment happens only when the details output exists. It writes into entries
            // keyed by record id, so an entry must already exist for each record that has a
            // matching fiche or series link.
            if (TitrailleDetails != null)
            {
                /*Family*/
                var dpcForFamilyId =
                    m_RefonteDataContext.Enregistrement_Fiche
                                        .Where(ef => allIdsEnregistrement.Contains(ef.IdEnregistrement) && ef.DescriptionPhysique_Categorie != null)
                                        .Select(ef => new { ef.IdEnregistrement, ef.DescriptionPhysique_Categorie.IdFamille });
                // Only fiches with a physical-description category reach this loop. If a record
                // has several such fiches, the last one read sets IdFamille.
                foreach (var fiche in dpcForFamilyId)
                {
                    TitrailleDetails[fiche.IdEnregistrement].IdFamille = fiche.IdFamille;
                }
                /*Series*/
                var lookupSeries = m_RefonteDataContext.Enregistrement_LiaisonSerie
                                                       .Where(els => allIdsEnregistrement.Contains(els.IdEnregistrement))
                                                       .ToLookup(els => els.IdEnregistrement);
                // Series data is fetched in one call for the distinct series ids across all
                // records, then looked up for each link below. That lookup uses the indexer, so it
                // expects every linked series id to be present in the result.
                var localSerieDataDict = SerieDataService.GetLocalSerieData(lookupSeries.SelectMany(grouping => grouping)
                                                                                            .Select(els => els.IdSerie)
                                                                                            .Distinct()
                                                                                            .ToList(), m_RefonteDataContext, false);
                foreach (var grouping in lookupSeries)
                {
                    // Links are ordered by Rang, so each record's series list follows that order.
                    // Each Serie takes its category (0 when null), its title details and the part
                    // numbers resolved from the link against the series parts.
                    var seriesList = grouping.OrderBy(els => els.Rang)
                                             .Select(els => new { els, localSerieData = localSerieDataDict[els.IdSerie] })
                                             .Select(
                                                 a =>
                                                     new Serie
                                                     {
                                                         IdCategorie = a.localSerieData.IdCategorie.GetValueOrDefault(),
                                                         Titre = a.localSerieData.TitreDetails,
                                                         NumeroPartieList = a.els.GetNumerosParties(a.localSerieData.Parties)
                                                     });

                    // A grouping always has at least one link, so the assignment runs at least
                    // once. Each pass builds a new list with the same ordered content. Records
                    // with no links are never visited and keep their SerieList unchanged.
                    foreach (var serie in seriesList)
                    {
                        TitrailleDetails[grouping.Key].SerieList = seriesList.ToList();
                    }
                }
            }
            // Records that no step handled still get an entry, so the copy loop below can look up
            // any target record.
            GenerateDummies(idsEnregistrementToProceed);
            // ISU ids with no row in Enregistrement_Enregistrement are missing from the mapping
            // and get dummies under their own id; for example, requesting 10, 11 and 12 when only
            // 10 and 11 exist gives a dummy for 12.
            GenerateDummies(idsIsu.Except(IdIsuToIdEnregistrement.Keys));
            // With ISU 10 linked to record 42 and ISU 11 unlinked, 10 receives each of 42's
            // entries under key 10, while 11's results already sit under 11.
            foreach (var kvp in IdIsuToIdEnregistrement)
            {
                var idIsu = kvp.Key;
                var idEnregistrement = kvp.Value;

                // An unlinked ISU maps to itself, and its results are already stored under that
                // id, so nothing is copied.
                if (idIsu != idEnregistrement)
                {
                    // Only outputs that were created are copied, and the same null check guards
                    // each one. The value is added as is, so for reference types the ISU and its
                    // record share one object.
                    if (ListTitre != null)
                    {
                        ListTitre.Add(idIsu, ListTitre[idEnregistrement]);
                    }
                    if (SortTitres != null)
                    {
                        SortTitres.Add(idIsu, SortTitres[idEnregistrement]);
                    }
                    if (SearchTitres != null)
                    {
                        SearchTitres.Add(idIsu, SearchTitres[idEnregistrement]);
                    }
                    if (AccesAuteurs != null)
                    {
                        AccesAuteurs.Add(idIsu, AccesAuteurs[idEnregistrement]);
                    }
                    if (SearchIdAuteurs != null)
                    {
                        SearchIdAuteurs.Add(idIsu, SearchIdAuteurs[idEnregistrement]);
                    }
                    if (TitrailleCalculee != null)
                    {
                        TitrailleCalculee.Add(idIsu, TitrailleCalculee[idEnregistrement]);
                    }
                    if (TitrailleNative != null)
                    {
                        TitrailleNative.Add(idIsu, TitrailleNative[idEnregistrement]);
                    }
                    if (TitrailleDetails != null)
                    {
                        TitrailleDetails.Add(idIsu, TitrailleDetails[idEnregistrement]);
                    }
                    if (ISBDZone6 != null)
                    {
                        ISBDZone6.Add(idIsu, ISBDZone6[idEnregistrement]);
                    }
                    if (SerieDetails != null)
                    {
                        SerieDetails.Add(idIsu, SerieDetails[idEnregistrement]);
                    }
                    if (ISBDZone7_4 != null)
                    {
                        ISBDZone7_4.Add(idIsu, ISBDZone7_4[idEnregistrement]);
                    }
                    if (ISBDZone7_10 != null)
                    {
                        ISBDZone7_10.Add(idIsu, ISBDZone7_10[idEnregistrement]);
                    }
                    if (BlocTitreDetails != null)
                    {
                        BlocTitreDetails.Add(idIsu, BlocTitreDetails[idEnregistrement]);
                    }
                }
            }
            // Returning the factory lets a call chain straight into reading the output properties.
            return this;
        }
    }
}
