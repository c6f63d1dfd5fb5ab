/*
 * Builds read-only data contracts from the RefonteDataContext: GetTitreFormeData loads one
 * TitreForme_TitreForme row, fills the shared creation and gestion data, resolves person and host
 * collectivity labels, builds a normalized label according to the category, and lists the linked
 * enregistrements. For the Exposition category, those enregistrements are grouped by exposition
 * and dates. GetExpositionData works the other way round, from one exposition to its organizing
 * collectivities and to the titre forme groups linked to it. Both getters ask
 * m_EnregistrementDataService for each enregistrement's display text and sort string. The two
 * static finders return rows whose ids were passed in and that appear in neither link table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using TitreForme = SynoVex.Welnolia.Refonte.DataContracts.TitreForme.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class TitreFormeDataService : TitreFormeTableData
    {
        /// <summary>
        /// Passed to CommonDataUtils.SetBlockGestionDataList by both getters; volatile, so each
        /// read sees the latest reference written by any thread.
        /// </summary>
        private volatile IList<DataContracts.IdLibelle<short>> m_BlockGestionList;

        /// <summary>
        /// Here, we set the following 
        /// - the table data
        /// </summary>
        public TitreForme GetTableData()
        {
            // Creates a new object on each call; only CategorieList is set, taken from
            // CategorieData.List.
            return new TitreForme
            {
                CategorieList = CategorieData.List
            };
        }

        /// <summary>
        /// Returns null when no row has this id; SingleOrDefault throws if more than one row
        /// matches. Throws InvalidServerDataException when the stored category is not one of the
        /// three handled ones.
        /// </summary>
        public TitreFormeData GetTitreFormeData(Int32 idTitreForme, RefonteDataContext rdc)
        {
            TitreForme_TitreForme rtf = rdc.TitreForme_TitreForme.SingleOrDefault(tftf => tftf.Id == idTitreForme);
            if (rtf == null)
                return null;

            TitreFormeData titreFormeData = new TitreFormeData(idTitreForme);
            titreFormeData.NoCalipse = Constants.TitreForme.TitreForme.NoCalipse(rtf.Id);
            // The raw column is cast without a range check; a value outside Exposition, Traite and
            // Melanges reaches the default branch below and throws.
            titreFormeData.Categorie = (Constants.TitreForme.Categorie) rtf.IdCategorie;
            titreFormeData.Ville = rtf.Ville;
            // The stored date is passed through DateUtils.Cleanup before it is kept and later used
            // to build the Traite label.
            titreFormeData.Date = DateUtils.Cleanup(rtf.Date);
            CommonDataUtils.SetCreationMiseAJour(titreFormeData, rtf);
            // The history rows are narrowed to this titre forme by the predicate; the gestion
            // block rows are filtered the same way on the next line.
            CommonDataUtils.SetGestionData(titreFormeData, rtf, rdc.TitreForme_HistoriqueTitreForme, tfhtf => tfhtf.IdTitreForme == idTitreForme);
            CommonDataUtils.SetBlockGestionDataList(titreFormeData, m_BlockGestionList, rdc.TitreForme_GestionTitreForme, tfgtf => tfgtf.IdTitreForme == idTitreForme);

            // Stays null unless a person is linked; a Melanges row without IdPersonne then passes
            // null to ConstructMélangesFormeNormée.
            string formeVedetteMélanges = null;
            {
                if (rtf.IdPersonne.HasValue)
                {
                    int idPersonne = rtf.IdPersonne.Value;
                    // The two calls differ only in the last flag: this result becomes the Personne
                    // label, while the second one feeds the Mélanges label. Indexing with
                    // idPersonne throws KeyNotFoundException if the service returns no entry for
                    // it.
                    Dictionary<Int32, String> auteurNom = PersonneDataService.GetFormesAutorite(new[] { idPersonne }, rdc, true, false, false);
                    
                    Dictionary<Int32, String> auteurPseudo = PersonneDataService.GetFormesAutorite(new[] { idPersonne }, rdc, true, false, true);
                    titreFormeData.Personne = DataContracts.IdLibelle.New(idPersonne, auteurNom[idPersonne]);
                    formeVedetteMélanges = auteurPseudo[idPersonne];
                }
                if (rtf.IdCollectiviteAccueil.HasValue)
                {
                    int idCollectiviteAccueil = rtf.IdCollectiviteAccueil.Value;
                    // Last flag false gives the label kept in CollectiviteAccueil; the Exposition
                    // case below makes the same call with true to get the form used in the
                    // normalized label.
                    Dictionary<Int32, String> collectiviteAccueilNom = CollectiviteDataService.GetFormesAutorite(new[] { idCollectiviteAccueil }, true, rdc, false, false);
                    titreFormeData.CollectiviteAccueil = DataContracts.IdLibelle.New(idCollectiviteAccueil, collectiviteAccueilNom[idCollectiviteAccueil]);
                }
            }

            {
                // Filled by exactly one of the Construct methods below, then copied to
                // EntiteReferenceLibelle.
                StringBuilder sb = new StringBuilder(128);
                switch (titreFormeData.Categorie)
                {
                    case Constants.TitreForme.Categorie.Exposition:
                        {
                            // The Exposition category needs a host collectivity: .Value throws
                            // InvalidOperationException when IdCollectiviteAccueil is null.
                            int idCollectiviteAccueil = rtf.IdCollectiviteAccueil.Value;
                            Dictionary<Int32, String> collectiviteAccueilFormeVedette = CollectiviteDataService.GetFormesAutorite(new[] {idCollectiviteAccueil}, true, rdc, false, true);
                            Welnolia.Refonte.Shared.TitreFormeUtils.ConstructExpositionFormeNormée(sb, titreFormeData.Ville, collectiviteAccueilFormeVedette[idCollectiviteAccueil]);
                        }
                        break;

                    case Constants.TitreForme.Categorie.Traite:
                        Welnolia.Refonte.Shared.TitreFormeUtils.ConstructTraitéFormeNormée(sb, titreFormeData.Date, titreFormeData.Ville);
                        break;

                    case Constants.TitreForme.Categorie.Melanges:
                        Welnolia.Refonte.Shared.TitreFormeUtils.ConstructMélangesFormeNormée(sb, formeVedetteMélanges);
                        break;

                    default: throw new InvalidServerDataException("Unknown TitreForme.Categorie " + titreFormeData.Categorie);
                }
                titreFormeData.EntiteReferenceLibelle.Libelle = sb.ToString();
            }

            // No default branch is needed here, because an unknown category has already thrown in
            // the switch above.
            switch (titreFormeData.Categorie)
            {
                case Constants.TitreForme.Categorie.Exposition:
                    {
                        // Only the projection runs in SQL. AsEnumerable moves the grouping into
                        // memory, and ToLookup keys each group on cleaned DateDebut, cleaned
                        // DateFin, CatalogueExposition and IdExposition. For example, two link
                        // rows with the same exposition and dates but different enregistrements
                        // form one group of two ids, while a different CatalogueExposition splits
                        // them into two groups. The .Value calls require every link row to carry
                        // both nullable columns.
                        IQueryable<Enregistrement_LiaisonTitreForme> eltfListInitial = rdc.Enregistrement_LiaisonTitreForme.Where(eltf => eltf.IdTitreForme == idTitreForme);
                        // somehow, GroupBy leads to a SQL row with Exposition = NULL and all the enregistrementList 
                        var eltfKeyedOnExpositionList =
                            eltfListInitial.Select(x => new {x.DateDebut, x.DateFin, CatalogueExposition = x.CatalogueExposition.Value, IdExposition = x.IdExposition.Value, x.IdEnregistrement})
                                           .AsEnumerable()
                                           .ToLookup(x => new {DateDebut = DateUtils.Cleanup(x.DateDebut), DateFin = DateUtils.Cleanup(x.DateFin), x.CatalogueExposition, x.IdExposition}, x => x.IdEnregistrement);

                        // An exposition may appear in several groups (different dates), so ids are
                        // made distinct before the single Contains query.
                        var idExpositionList = eltfKeyedOnExpositionList.Select(x => x.Key.IdExposition).Distinct().ToList();

                        IQueryable<TitreForme_Exposition> tfeList = rdc.TitreForme_Exposition.Where(tfe => idExpositionList.Contains(tfe.Id));
                        var tfeTitre = tfeList.Select(tfe => new {tfe.Id, tfe.Titre});
                        // Each exposition label is the normalized title parsed from the stored
                        // XML; the later ordering by Libelle uses this text.
                        Dictionary<Int32, DataContracts.IdLibelle<Int32>> expositionDict = tfeTitre.ToDictionary(x => x.Id,
                                                                                                                x => DataContracts.IdLibelle.New(x.Id,
                                                                                                                                     x.Titre.TitreDetailsFromXml(false).TitreNorme()));

                        // Flattens every group's ids; Distinct makes an enregistrement that sits
                        // in several groups be fetched only once.
                        var idEnregistrementList = eltfKeyedOnExpositionList.SelectMany(idEnregistrement => idEnregistrement).Distinct().ToList();
                        // Each value is indexed below: element 0 is the text shown and element 1
                        // the string used for sorting.
                        var enregistrementDict = m_EnregistrementDataService.GetTitrailleNativeAndSortString(idEnregistrementList, rdc);


                        // we need to sort the exposition and inside each exposition, we need to sort the enregistrements
                        IEnumerable<TitreFormeData.LocalExpositionData> localExpositionDataList =
                            eltfKeyedOnExpositionList.Select(x => new {x, exposition = expositionDict[x.Key.IdExposition]})
                                                     .OrderBy(a => a.x.Key.DateDebut)
                                                     .ThenBy(a => a.x.Key.DateFin)
                                                     .ThenByDescending(a => a.x.Key.CatalogueExposition)
                                                     .ThenBy(a => a.exposition.Libelle)
                                                     .Select(a => new TitreFormeData.LocalExpositionData
                                                                      {
                                                                          DateDebut = a.x.Key.DateDebut,
                                                                          DateFin = a.x.Key.DateFin,
                                                                          CatalogueExposition = a.x.Key.CatalogueExposition,
                                                                          Exposition = a.exposition,
                                                                          EnregistrementList = a.x.Select(idEnregistrement => new {idEnregistrement, titrailleNative = enregistrementDict[idEnregistrement]}).
                                                                                                OrderBy(b => b.titrailleNative[1/*TRAILLE_NATIVE_SPLIT_FOR_RAP*/]).
                                                                                                Select(c => DataContracts.IdLibelle.New(c.idEnregistrement, c.titrailleNative[0])).ToList()
                                                    });

                        // Materializes the sorted groups, and the dictionary lookups run here:
                        // DateDebut ascending, then DateFin, then CatalogueExposition true before
                        // false (descending on a bool), then exposition label. Inside each group
                        // the enregistrements are ordered by their sort string. A missing key in
                        // expositionDict or enregistrementDict throws KeyNotFoundException.
                        titreFormeData.ExpositionList = localExpositionDataList.ToList();
                    }
                    break;

                case Constants.TitreForme.Categorie.Traite:
                case Constants.TitreForme.Categorie.Melanges:
                    {
                        // Traite and Melanges have no grouping, so this is just a flat, distinct
                        // list of the linked enregistrement ids.
                        var idEnregistrementList = (from tfeltf in rdc.Enregistrement_LiaisonTitreForme
                                                    where tfeltf.IdTitreForme == idTitreForme
                                                    select tfeltf.IdEnregistrement).Distinct().ToList();
                        var enregistrementDict = m_EnregistrementDataService.GetTitrailleNativeAndSortString(idEnregistrementList, rdc);

                        // Ordering uses element 1 and the label uses element 0, the same
                        // convention as the Exposition branch.
                        IEnumerable<DataContracts.IdLibelle<int>> enregistrementList = from idEnregistrement in idEnregistrementList
                                                                                       let titrailleNativeSortString = enregistrementDict[idEnregistrement]
                                                                                       orderby titrailleNativeSortString[1]
                                                                                       select DataContracts.IdLibelle.New(idEnregistrement, titrailleNativeSortString[0]);

                        titreFormeData.EnregistrementList = enregistrementList.ToList();
                    }
                    break;
            }

            return titreFormeData;
        }

        /// <summary>
        /// Mirrors GetTitreFormeData: returns null when the exposition id is unknown and throws if
        /// several rows share it.
        /// </summary>
        public ExpositionData GetExpositionData(Int32 idExposition, RefonteDataContext rdc)
        {
            TitreForme_Exposition rtf = rdc.TitreForme_Exposition.SingleOrDefault(tfe => tfe.Id == idExposition);
            if (rtf == null)
                return null;

            ExpositionData expositionData = new ExpositionData(idExposition);
            expositionData.NoCalipse = Constants.TitreForme.Exposition.NoCalipse(rtf.Id);
            // Parsed with flag true here, whereas GetTitreFormeData parses exposition titles with
            // false; the normalized text becomes the reference label.
            expositionData.Titre = rtf.Titre.TitreDetailsFromXml(true);
            expositionData.EntiteReferenceLibelle.Libelle = expositionData.Titre.TitreNorme();
            CommonDataUtils.SetCreationMiseAJour(expositionData, rtf);
            CommonDataUtils.SetGestionData(expositionData, rtf, rdc.TitreForme_HistoriqueExposition, tfhe => tfhe.IdExposition == idExposition);
            CommonDataUtils.SetBlockGestionDataList(expositionData, m_BlockGestionList, rdc.TitreForme_GestionExposition, tfge => tfge.IdExposition == idExposition);

            // liste des collectivités organisatrices
            {
                // Ordered by RangCollectivite; the query below walks this list, so the final list
                // keeps that rank order.
                IList<int> collectiviteOrganisatriceList = (from tflco in rdc.TitreForme_LiaisonCollectiviteOrganisatrice
                                                            where tflco.IdExposition == idExposition
                                                            orderby tflco.RangCollectivite
                                                            select tflco.IdCollectivite).ToList();

                // One call resolves all organizing collectivities; an empty list simply gives an
                // empty CollectiviteOrganisatriceList.
                Dictionary<Int32, String> collectiviteOrganisatriceDict = CollectiviteDataService.GetFormesAutorite(collectiviteOrganisatriceList, true, rdc, false, true);
                var x = from idCollectivite in collectiviteOrganisatriceList
                        let libelle = collectiviteOrganisatriceDict[idCollectivite]
                        select DataContracts.IdLibelle.New(idCollectivite, libelle);
                expositionData.CollectiviteOrganisatriceList = x.ToList();
            }

            // liste des titres des formes de l'exposition
            {
                // Same grouping as in GetTitreFormeData, but keyed on IdTitreForme instead of
                // IdExposition, so one titre forme with different dates or catalogue flag yields
                // several entries.
                IQueryable<Enregistrement_LiaisonTitreForme> eltfListInitial = rdc.Enregistrement_LiaisonTitreForme.Where(eltf => eltf.IdExposition == idExposition);
                var eltfKeyedOnTitreFormeList = eltfListInitial
                    .Select(x => new {x.DateDebut, x.DateFin, CatalogueExposition = x.CatalogueExposition.Value, x.IdTitreForme, x.IdEnregistrement})
                    .AsEnumerable()
                    .ToLookup(x => new {DateDebut = DateUtils.Cleanup(x.DateDebut), DateFin = DateUtils.Cleanup(x.DateFin), x.CatalogueExposition, x.IdTitreForme}, x => x.IdEnregistrement);

                var idTitreFormeList = eltfKeyedOnTitreFormeList.Select(x => x.Key.IdTitreForme).Distinct().ToList();
                IQueryable<TitreForme_TitreForme> tftfList = rdc.TitreForme_TitreForme.Where(tftf => idTitreFormeList.Contains(tftf.Id));

                // Every linked titre forme must have a host collectivity, since .Value is taken on
                // IdCollectiviteAccueil when the rows are read.
                var titreFormeDictionaryIntermediaire = tftfList.Select(tftf => new { tftf.Id, tftf.Ville, IdCollectiviteAccueil = tftf.IdCollectiviteAccueil.Value }).
                    AsEnumerable();
                // Keyed by row id so each lookup group can find its Ville and host collectivity.
                var titreFormeDict = titreFormeDictionaryIntermediaire.ToDictionary(x => x.Id, x => x);

                // Distinct host ids let a single GetFormesAutorite call serve all groups; the last
                // flag true asks for the same form used in the Exposition label.
                var idCollectiviteAccueilList = titreFormeDict.Values.Select(x => x.IdCollectiviteAccueil).Distinct().ToList();
                Dictionary<Int32, String> collectiviteDict = CollectiviteDataService.GetFormesAutorite(idCollectiviteAccueilList, true, rdc, false, true);

                // Flattened and made distinct as on the titre forme side, so each enregistrement's
                // titraille is fetched once.
                var idEnregistrementList = eltfKeyedOnTitreFormeList.SelectMany(idEnregistrement => idEnregistrement).Distinct().ToList();
                var enregistrementDict = m_EnregistrementDataService.GetTitrailleNativeAndSortString(idEnregistrementList, rdc);

                // we need to sort the type and inside each type, we need to sort the enregistrements
                IEnumerable<ExpositionData.LocalTitreFormeData> localTitreFormeDataList =
                    eltfKeyedOnTitreFormeList.Select(x => new { x, titreForme = titreFormeDict[x.Key.IdTitreForme] })
                                             .Select(a => new { a, collectiviteAccueil = collectiviteDict[a.titreForme.IdCollectiviteAccueil] })
                                             .Select(a => new { a, titreFormeLibelle = Welnolia.Refonte.Shared.TitreFormeUtils.ConstructExpositionFormeNormée(a.a.titreForme.Ville, a.collectiviteAccueil, a.a.x.Key.DateDebut, a.a.x.Key.DateFin) })
                                             .OrderBy(a => a.a.a.x.Key.DateDebut)
                                             .ThenBy(a => a.a.a.x.Key.DateFin)
                                             .ThenByDescending(a => a.a.a.x.Key.CatalogueExposition)
                                             .ThenBy(a => a.titreFormeLibelle)
                                             .Select(a => new ExpositionData.LocalTitreFormeData
                                                          {
                                                               DateDebut = a.a.a.x.Key.DateDebut,
                                                               DateFin = a.a.a.x.Key.DateFin,
                                                               CatalogueExposition = a.a.a.x.Key.CatalogueExposition,
                                                               TitreForme = DataContracts.IdLibelle.New(a.a.a.titreForme.Id, a.titreFormeLibelle),
                                                               EnregistrementList = a.a.a.x.Select(idEnregistrement => new { idEnregistrement, titrailleNative = enregistrementDict[idEnregistrement] }).
                                                                                        OrderBy(b => b.titrailleNative[1/*TRAILLE_NATIVE_SPLIT_FOR_RAP*/]).
                                                                                        Select(c => DataContracts.IdLibelle.New(c.idEnregistrement, c.titrailleNative[0])).ToList()
                                                          });
                // The label of each entry comes from the overload of
                // ConstructExpositionFormeNormée that also takes the group's dates. Entries sort
                // by DateDebut, DateFin, catalogue flag (true first) and then that label, and
                // enregistrements inside each entry sort by element 1.
                expositionData.TitreFormeList = localTitreFormeDataList.ToList();
            }

            return expositionData;
        }

        /// <summary>
        /// Returns, among the given ids, the rows with no entry in either
        /// Enregistrement_LiaisonTitreForme or Enregistrement_RedactionLiaisonTitreForme. Ids with
        /// no row are left out of the result, and an empty input gives an empty list.
        /// </summary>
        public static List<TitreForme_TitreForme> FindAllObsoleteTitresDeForme(IEnumerable<int> idToCheckSet, RefonteDataContext rdc)
        {
            List<int> idToCheckList = CollectionUtils.EnsureList(idToCheckSet);
            return rdc.TitreForme_TitreForme.Where(tftf => idToCheckList.Contains(tftf.Id)
                                                           && !tftf.Enregistrement_LiaisonTitreForme.Any()
                                                           && !tftf.Enregistrement_RedactionLiaisonTitreForme.Any()).
                ToList();
        }

        /// <summary>
        /// Same rule as FindAllObsoleteTitresDeForme, applied to expositions through their own
        /// navigation properties to the two link tables.
        /// </summary>
        public static List<TitreForme_Exposition> FindAllObsoleteExpositions(IEnumerable<int> idToCheckSet, RefonteDataContext rdc)
        {
            List<int> idToCheckList = CollectionUtils.EnsureList(idToCheckSet);
            return rdc.TitreForme_Exposition.Where(tfe => idToCheckList.Contains(tfe.Id)
                                                          && !tfe.Enregistrement_LiaisonTitreForme.Any()
                                                          && !tfe.Enregistrement_RedactionLiaisonTitreForme.Any()).
                ToList();
        }

        #region Constructor
        /// <summary>
        /// Internal, so instances are created within this assembly; the given service supplies the
        /// display and sort strings used by both getters.
        /// </summary>
        internal TitreFormeDataService(EnregistrementDataService enregistrementDataService)
        {
            m_EnregistrementDataService = enregistrementDataService;
        }
        /// <summary>
        /// Set once in the constructor and read by GetTitreFormeData and GetExpositionData.
        /// </summary>
        private readonly EnregistrementDataService m_EnregistrementDataService;
        #endregion
    }
}
