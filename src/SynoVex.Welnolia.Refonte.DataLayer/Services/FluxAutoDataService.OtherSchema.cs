/*
 * Reads flux-auto data from RefonteDataContext and shapes it into view data: the records of an
 * ingested file, supplier and brand management rows, and movement searches for records and for
 * companies. The two public movement searches share a path. They index the query's files by id and
 * collect the distinct feed ids. A private loader then fetches the movements of those feeds, joins
 * them to their records or companies and screens rejection states. The searches keep only
 * movements whose file is in the index, project them, and return two result sets with their own
 * counters; the first set leaves out movements whose result is Rejet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using static SynoVex.Welnolia.Refonte.Constants.FluxAuto.FluxAutoEtatMouvement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        #region GetFluxAutoEnregistrementListDatas

        /// <summary>
        /// Recupère l'enregistrement concerné par le flux auto
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public IList<FluxAutoEnregistrementListData> GetFluxAutoEnregistrementListDatas(RefonteDataContext rdc, FluxAutoEnregistrementQuery query)
        {
            // Loads the rows of the query's file, one per distributor reference; the ventilation
            // filters that follow work in memory on this list.
            var resultList = GetEnregistrements(rdc, query);

            // The ventilation block runs only when the query is not a test, Dispo equals false and
            // at least one row was loaded; otherwise the loaded rows are returned unchanged.
            if (!query.Test && resultList != null && resultList.Any() && query.Dispo == false)
            {
                // Each non-null Ventilation value narrows the list by equality on one field, and
                // the filters combine as AND. For example, VentilationIdLot 5 with
                // VentilationIdFlux 2 keeps only rows having both IdLot 5 and IdFlux 2.
                if (query.VentilationIdLot != null)
                    resultList = resultList.Where(l => l.IdLot == query.VentilationIdLot).ToList();

                if (query.VentilationIdDisponibilite != null)
                    resultList = resultList.Where(l => l.IdDisponibilite == query.VentilationIdDisponibilite).ToList();

                // DatesParution is matched with ==, so only rows with exactly that value are kept;
                // there is no range test.
                if (query.VentilationDateParution != null)
                    resultList = resultList.Where(l => l.DatesParution == query.VentilationDateParution).ToList();

                if (query.VentilationIdMarque != null)
                    resultList = resultList.Where(l => l.IdMarque == query.VentilationIdMarque).ToList();

                // IdFlux is -1 for references without a feed, so such rows are kept here only when
                // VentilationIdFlux is -1.
                if (query.VentilationIdFlux != null)
                    resultList = resultList.Where(l => l.IdFlux == query.VentilationIdFlux).ToList();

                if (query.VentilationIdFormatFichier != null)
                    resultList = resultList.Where(l => l.IdFormatFichier == query.VentilationIdFormatFichier).ToList();

                // Distributeurs holds the distributor id taken from the join, so this keeps the
                // rows of a single distributor.
                if (query.VentilationDistributeur != null)
                    resultList = resultList.Where(l => l.Distributeurs == query.VentilationDistributeur).ToList();

                // Prise en compte de raison d'inaccessibilité
                var DictRaisonInaccesiblite = new Dictionary<RaisonInaccessibilité, int>();
                // Builds one count per reason yielded by SplitValues on InaccessibleVente;
                // Dictionary.Add throws if the same reason is yielded twice.
                foreach (RaisonInaccessibilité ri in RaisonInaccessibilité.InaccessibleVente.SplitValues())
                {
                    // Reason 0 counts rows with no reason bit set, and any other reason counts
                    // rows whose flags contain all of its bits. Example: a row with flags 0b0110
                    // is counted for 0b0010 and for 0b0100, but not for 0.
                    var count = ri == 0 ? resultList.Count(lild => lild.RaisonInaccessibilité == 0) : resultList.Count(lild => (lild.RaisonInaccessibilité & ri) == ri);
                    DictRaisonInaccesiblite.Add(ri, count);
                }

                // CombineRaisonInaccessibilité reduces the list of reason/count pairs to a single
                // flag value, which the next filter uses.
                var combined = DictRaisonInaccesiblite.ToList().CombineRaisonInaccessibilité();
                // Keeps a row only when its flags contain every bit of combined. When combined is
                // 0 the test x & 0 == 0 holds for every row, so nothing is removed.
                resultList = resultList.Where(lild => (lild.RaisonInaccessibilité & combined) == combined).ToList();
            }

            return resultList;
        }

        #endregion

        #region GetFluxAutoGestionFournisseurData

        /// <summary>
        /// Materialises the whole management/supplier join with ToList before testing pId, so the
        /// Id filter and the projection run in memory. Fournisseur is read by a further query on
        /// Systeme_Fournisseur for the matched row. SingleOrDefault gives null when no row has that
        /// id and throws when more than one does.
        /// </summary>
        public FluxAutoGestionFournisseurData GetFluxAutoGestionFournisseurData(RefonteDataContext rdc, int? pId)
        {
            return (from Gest in rdc.FluxAuto_FournisseursGestion
                    join Four in rdc.Systeme_Fournisseur on Gest.IdFournisseur equals Four.Id
                    select new { Gest, Four }).ToList()
                    .Where(F => F.Gest.Id == pId)
                    .Select(F => new FluxAutoGestionFournisseurData(F.Gest.Id)
                    {
                        IdFournisseur = (int)F.Four.Id,
                        Fournisseur = rdc.Systeme_Fournisseur.Where(f => f.Id == F.Gest.IdFournisseur).Select(f => f.Libelle).SingleOrDefault(),
                        Actif = F.Gest.Actif,
                        Export = F.Gest.Export,
                        MajDilicom = F.Gest.MajDilicom,
                        EligibleAPLH = F.Gest.EligibleAPLH,
                        EligibleLDSLH = F.Gest.EligibleLDSLH,
                        ExportName = F.Gest.ExportName,
                        DateCreation = F.Gest.DateCreation
                    }).SingleOrDefault();
        }    

        #endregion

        #region GetFluxAutoGestionMarqueData


        /// <summary>
        /// Obtenir une collection des marques gérées en flux auto
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pFluxAutoGestionMarqueDataFilter"></param>
        /// <returns></returns>
        public IEnumerable<FluxAutoGestionMarqueData> GetFluxAutoGestionMarqueDatas(RefonteDataContext rdc, FluxAutoGestionMarqueDataFilter pFluxAutoGestionMarqueDataFilter)
        {
            // Preloads the labels of every supplier referenced by a brand-management row in one
            // query, so each row's Fournisseur is then looked up in memory.
            var idsFournisseursRestants = rdc.FluxAuto_MarquesGestion.Select(m => m.IdFournisseur).Distinct().ToList();
            var dicMarquesRestantes = new Dictionary<int, string>();
            var libellesFournisseursRestantsDict = rdc.Systeme_Fournisseur.Where(f => idsFournisseursRestants.Contains(f.Id)).Select(f => new { f.Id, f.Libelle }).ToList();

            // The brand filter removes no rows. It only fills dicMarquesRestantes with the brands
            // whose MarqueBDD contains the filter text, and rows whose MarqueId is missing from it
            // get a null MarqueBdd. With an empty filter the dictionary stays empty, so every
            // row's MarqueBdd is null.
            if (!string.IsNullOrEmpty(pFluxAutoGestionMarqueDataFilter.MarqueBddFilter))
            {
                dicMarquesRestantes = rdc.EntityMarque.Where(m => m.MarqueBDD.Contains(pFluxAutoGestionMarqueDataFilter.MarqueBddFilter)).ToDictionary(m => m.Id, m => m.MarqueBDD);
            }

            // Every management row is loaded and projected in memory. The Any() guard skips the
            // lookup when no brand matched, and a null MarqueId yields a null MarqueBdd.
            // FilterExist is true when the row has at least one FluxAuto_MarquesGestionFilter
            // entry.
            return rdc.FluxAuto_MarquesGestion.ToList()
                    .Select(MGest => new FluxAutoGestionMarqueData(MGest.Id)
                    {
                        MarqueId = MGest.MarqueId,
                        IdFournisseur = MGest.IdFournisseur,
                        Fournisseur = libellesFournisseursRestantsDict.Where(f => f.Id == MGest.IdFournisseur).Select(f => f.Libelle).SingleOrDefault(),
                        MarqueBdd = MGest.MarqueId != null && dicMarquesRestantes.Any() && dicMarquesRestantes.TryGetValue((int)MGest.MarqueId, out var marqueBdd) ? marqueBdd : null,
                        Actif = MGest.Actif,
                        MarqueOnix = MGest.MarqueOnix,
                        FilterExist = MGest.FluxAuto_MarquesGestionFilter.Any(),
                        DateCreation = MGest.DateCreation
                    }).ToList();           
        }

        /// <summary>
        /// Obtenir la marque gérée en flux auto correspondant à l'identifiant
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="pId"></param>
        /// <returns></returns>
        public FluxAutoGestionMarqueData GetFluxAutoGestionMarqueData(RefonteDataContext rdc, int pId)
        {
            // Preloads supplier labels for all brand-management rows, as the list method does,
            // even though only one row is returned.
            var idsFournisseursRestants = rdc.FluxAuto_MarquesGestion.Select(m => m.IdFournisseur).Distinct().ToList();
            var libellesFournisseursRestantsDict = rdc.Systeme_Fournisseur.Where(f => idsFournisseursRestants.Contains(f.Id)).Select(f => new { f.Id, f.Libelle }).ToList();

            // SingleOrDefault returns null for an unknown pId. Unlike the list method, this one
            // does not set MarqueBdd.
            return (from MGest in rdc.FluxAuto_MarquesGestion
                    where MGest.Id == pId
                    select new FluxAutoGestionMarqueData(MGest.Id)
                    {
                        MarqueId = MGest.MarqueId,
                        IdFournisseur = MGest.IdFournisseur,
                        Fournisseur = libellesFournisseursRestantsDict.Where(f => f.Id == MGest.IdFournisseur).Select(f => f.Libelle).SingleOrDefault(),
                        Actif = MGest.Actif,
                        MarqueOnix = MGest.MarqueOnix,
                        FilterExist = MGest.FluxAuto_MarquesGestionFilter.Any(),
                        DateCreation = MGest.DateCreation
                    }).SingleOrDefault();           
        }
        #endregion

        #region Search pour FluxAutoQuery FluxAutoSocieteQuery

        public IList<FluxAutoFichierSearchData> GetFluxAutoMouvements(RefonteDataContext rdc, FluxAutoQuery query)
        {
            // Holds the two result sets in a fixed order: the set without Rejet results first,
            // then the full set.
            var ReturnListeMvt = new List<FluxAutoFichierSearchData>();
            // Receives every kept movement, along with counters computed over all of them.
            var ReturnElements = new FluxAutoFichierSearchData();
            // Receives only movements whose result is not Rejet, and its counters apply the same
            // exclusion.
            var ReturnElementsSansErreur = new FluxAutoFichierSearchData();
            // Keyed by file id, so ToDictionary throws when the query lists the same file twice,
            // and movements that belong to a file not in the query are left out below.
            var FluxAutoSearchDataDictionary = query.FluxAutoFichierSearchDatas.ToDictionary(fo => fo.FluxAutoFichierData.Id, fo => new FluxAutoSearchData { nomFichierFilter = fo.FluxAutoFichierData.NomFichier, fluxId = fo.FluxAutoFichierData.IdFlux, libelleFluxFilter = fo.FluxAutoFichierData.NomFlux, idFormatFichierFilter = fo.FluxAutoFichierData.IdFormatFichier, formatFichierFilter = fo.FluxAutoFichierData.FormatFichier, DateIngestion = fo.FluxAutoFichierData.DateIngestion });
            // Two queried files from the same feed contribute one id here, so the movements loaded
            // can include files of that feed that were not queried.
            var idFluxsSearch = FluxAutoSearchDataDictionary.Select(fo => fo.Value.fluxId).Distinct().ToList();
            // Movements are selected by feed id, then kept only when their file is present in the
            // query dictionary; the list is sorted newest first.
            var listeMvtOrigin = GetFluxAutoMvts(rdc.FluxAuto_Mouvement.Where(m => idFluxsSearch.Contains(m.IdFlux)), rdc.FluxAuto_MouvementEnregistrement).OrderByDescending(m => m.DateCreation).Where(m => FluxAutoSearchDataDictionary.ContainsKey(m.IdFichier)).ToList();
            // Takes file-level labels from the query dictionary through IdFichier, and record
            // details through m.Enregistrement. Each date field is null when the record's date is
            // null and is converted with ToDateTime otherwise.
            var listeMvt = listeMvtOrigin.Select(m => new FluxAutoSearchData
            {
                idMouvementFilter = m.Id,
                nomFichierFilter = FluxAutoSearchDataDictionary[m.IdFichier].nomFichierFilter,
                idEtatGlobalFilter = m.IdEtatGlobal,
                idLibelleEtatGlobalFilter = m.EtatMouvement.LibelleEtatGlobal,
                idResultatGlobalFilter = m.IdResultatGlobal,
                idLibelleResultatGlobalFilter = m.ResultatMouvement.LibelleResultatGlobal,
                idEtatFilter = m.IdEtat,
                libelleEtatFilter = m.EtatMouvement.Libelle,
                idResultatFilter = m.IdResultat,
                libelleResultatFilter = m.ResultatMouvement.Libelle,
                fluxId = FluxAutoSearchDataDictionary[m.IdFichier].fluxId,
                libelleFluxFilter = FluxAutoSearchDataDictionary[m.IdFichier].libelleFluxFilter,
                idFormatFichierFilter = FluxAutoSearchDataDictionary[m.IdFichier].idFormatFichierFilter,
                formatFichierFilter = FluxAutoSearchDataDictionary[m.IdFichier].formatFichierFilter,
                nbMarquesFilter = m.NbMarques,
                idEnregistrementFilter = m.IdEnregistrement,
                nbEnregistrementsFilter = m.NbEnregistrements,
                idFournisseurFilter = m.Enregistrement.IdFournisseur,
                LibelleFournisseurFilter = m.Enregistrement.Fournisseur.Libelle,
                CompteFournisseurFilter = m.Enregistrement.CompteFournisseur,
                idMarqueFilter = m.Enregistrement.IdMarque,
                marqueFilter = m.Enregistrement.EntityMarque.MarqueBDD,
                idDescriptifBdcFilter = m.Enregistrement.IdDescriptifBdc,
                idLotFilter = m.Enregistrement.IdLot,
                idReference = m.Enregistrement.IdReference,
                prixHT = m.Enregistrement.PrixHT,
                prixTTC = m.Enregistrement.PrixTTC,
                Tva = m.Enregistrement.Tva,
                datesParutionFilter = m.Enregistrement.DatesParution == null ? null : m.Enregistrement.DatesParution.ToDateTime(),
                dateClotureFilter = m.Enregistrement.DateCloture == null ? null : m.Enregistrement.DateCloture.ToDateTime(),
                idFichierFilter = m.IdFichier,
                dateCreationFilter = m.DateCreation
            }).ToList();
            // Concat appends the movements to whatever sequence the new object already holds.
            ReturnElements.FluxAutoMouvementSearchDatas = ReturnElements.FluxAutoMouvementSearchDatas.Concat(listeMvt);
             // Example: movements with results IntegreCree, Rejet and IntegreModifie give three
             // entries in the full set and two here.
             ReturnElementsSansErreur.FluxAutoMouvementSearchDatas = ReturnElementsSansErreur.FluxAutoMouvementSearchDatas.Concat(listeMvt.Where(l => l.idResultatFilter != (short)EtatResultatMouvement.Rejet));

            // Gestion des non integres
            ReturnElements.TotalNonIntegres = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.EnRejet && l.idEtatFilter == (short)EtatMouvement.Rejet);
            // Each filtered counter repeats the full counter with idResultatFilter != Rejet added.
            // Example: a movement with global state EnRejet, state Rejet and result Rejet adds 1
            // to ReturnElements.TotalNonIntegres and 0 here.
            ReturnElementsSansErreur.TotalNonIntegres = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.EnRejet && l.idEtatFilter == (short)EtatMouvement.Rejet && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des avec erreurs
            ReturnElements.TotalIntegreesFusion = listeMvt.Count(l => l.idResultatFilter == ((int)EtatResultatMouvement.IntegreFusionne));
            ReturnElementsSansErreur.TotalIntegreesFusion = listeMvt.Count(l => l.idResultatFilter == ((int)EtatResultatMouvement.IntegreFusionne) && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des integres
            ReturnElements.TotalIntegresAvecEnregistrement = listeMvt.Count(l => l.idResultatFilter == (short)EtatResultatMouvement.IntegreModifie || l.idResultatFilter == (short)EtatResultatMouvement.IntegreCree);
            // Counts results IntegreModifie or IntegreCree; the parentheses make the Rejet
            // exclusion apply to both alternatives.
            ReturnElementsSansErreur.TotalIntegresAvecEnregistrement = listeMvt.Count(l => (l.idResultatFilter == (short)EtatResultatMouvement.IntegreModifie || l.idResultatFilter == (short)EtatResultatMouvement.IntegreCree) && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des A Valider
            ReturnElements.TotalAValider = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.AValider);
            // AValider is tested on the global state only, whatever the movement's own state is.
            ReturnElementsSansErreur.TotalAValider = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.AValider && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);                                      

            // A caller reading by position gets the set without Rejet results at index 0 and the
            // full set at index 1.
            ReturnListeMvt.Add(ReturnElementsSansErreur);
            ReturnListeMvt.Add(ReturnElements);

            // Reporter l'idEnregistrement
            ReturnListeMvt.ForEach(m => m.FluxAutoMouvementSearchDatas.ForEach(md => md.idEnregistrementInModal = md.idEnregistrementFilter));

            return ReturnListeMvt;
        }

        /// <summary>
        /// Follows the same steps as GetFluxAutoMouvements but for company movements; the
        /// projection reads company fields from m.Enregistrement instead of record fields.
        /// </summary>
        public IList<FluxAutoFichierSearchData> GetFluxAutoSocieteMouvements(RefonteDataContext rdc, FluxAutoSocieteQuery query)
        {
            var ReturnListeMvt = new List<FluxAutoFichierSearchData>();
            var ReturnElements = new FluxAutoFichierSearchData();
            // Despite its name, this set is filtered like ReturnElementsSansErreur in the record
            // search: movements with result Rejet are left out.
            var ReturnElementsAvecErreur = new FluxAutoFichierSearchData();
            // Keyed by file id: a duplicated file makes ToDictionary throw, and a movement from a
            // file not in the query is left out below.
            var FluxAutoSocieteSearchDataDictionary = query.FluxAutoFichierSearchDatas.ToDictionary(fo => fo.FluxAutoFichierData.Id, fo => new FluxAutoSocieteSearchData() { nomFichierFilter = fo.FluxAutoFichierData.NomFichier, fluxId = fo.FluxAutoFichierData.IdFlux, libelleFluxFilter = fo.FluxAutoFichierData.NomFlux, idFormatFichierFilter = fo.FluxAutoFichierData.IdFormatFichier, formatFichierFilter = fo.FluxAutoFichierData.FormatFichier, DateIngestion = fo.FluxAutoFichierData.DateIngestion });
            // Feed ids used to load movements; the file test that follows narrows the loaded
            // movements back to the queried files.
            var idFluxsSearch = FluxAutoSocieteSearchDataDictionary.Select(fo => fo.Value.fluxId).Distinct().ToList();

            // GetFluxAutoSocieteMvts inner-joins movements to their company links, so a movement
            // without a company link never appears here. The list is sorted newest first.
            var listeMvtOrigin = GetFluxAutoSocieteMvts(rdc.FluxAuto_Mouvement.Where(m => idFluxsSearch.Contains(m.IdFlux)), rdc.Societe, rdc.FluxAuto_SocieteMouvement).OrderByDescending(m => m.DateCreation).Where(m => FluxAutoSocieteSearchDataDictionary.ContainsKey(m.IdFichier)).ToList();
            var listeMvt = listeMvtOrigin.Select(m => new FluxAutoSocieteSearchData
            {
                idMouvementFilter = m.Id,
                nomFichierFilter = FluxAutoSocieteSearchDataDictionary[m.IdFichier].nomFichierFilter,
                idEtatGlobalFilter = m.IdEtatGlobal,
                idLibelleEtatGlobalFilter = m.EtatMouvement.LibelleEtatGlobal,
                idResultatGlobalFilter = m.IdResultatGlobal,
                idLibelleResultatGlobalFilter = m.ResultatMouvement.LibelleResultatGlobal,
                idEtatFilter = m.IdEtat,
                libelleEtatFilter = m.EtatMouvement.Libelle,
                idResultatFilter = m.IdResultat,
                libelleResultatFilter = m.ResultatMouvement.Libelle,
                fluxId = FluxAutoSocieteSearchDataDictionary[m.IdFichier].fluxId,
                libelleFluxFilter = FluxAutoSocieteSearchDataDictionary[m.IdFichier].libelleFluxFilter,
                idFormatFichierFilter = FluxAutoSocieteSearchDataDictionary[m.IdFichier].idFormatFichierFilter,
                formatFichierFilter = FluxAutoSocieteSearchDataDictionary[m.IdFichier].formatFichierFilter,
                idSocieteFicherFilter = m.Enregistrement.IdSocieteFichier,
                raisonSocialeFilter = m.Enregistrement.RaisonSociale,
                groupeFilter = m.Enregistrement.Groupe,
                idEditeurDilicomFilter = m.Enregistrement.Siren,
                nbTitresFilter = m.Enregistrement.NbTitres,
                postCodeFilter = m.Enregistrement.CodePostale,
                referenceFilter = m.Enregistrement.ReferenceFournisseur,
                telFilter = m.Enregistrement.Tel1,
                telHandFilter = m.Enregistrement.Tel2,
                dateCreationFilter = m.DateCreation
            }).ToList();
            ReturnElements.FluxAutoSocieteMouvementSearchDatas = ReturnElements.FluxAutoSocieteMouvementSearchDatas.Concat(listeMvt);
            // Result-Rejet movements are left out of the second set, as in the record search.
            ReturnElementsAvecErreur.FluxAutoSocieteMouvementSearchDatas = ReturnElementsAvecErreur.FluxAutoSocieteMouvementSearchDatas.Concat(listeMvt.Where(l => l.idResultatFilter != (short)EtatResultatMouvement.Rejet));

            // Gestion des non integres
            ReturnElements.TotalNonIntegres = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.EnRejet && l.idEtatFilter == (short)EtatMouvement.Rejet);
            // Each filtered counter adds the condition idResultatFilter != Rejet to the matching
            // full counter.
            ReturnElementsAvecErreur.TotalNonIntegres = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.EnRejet && l.idEtatFilter == (short)EtatMouvement.Rejet && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des avec erreurs
            ReturnElements.TotalIntegreesFusion = listeMvt.Count(l => l.idResultatFilter == ((int)EtatResultatMouvement.IntegreFusionne));
            ReturnElementsAvecErreur.TotalIntegreesFusion = listeMvt.Count(l => l.idResultatFilter == ((int)EtatResultatMouvement.IntegreFusionne) && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des integres
            ReturnElements.TotalIntegresAvecEnregistrement = listeMvt.Count(l => l.idResultatFilter == (short)EtatResultatMouvement.IntegreModifie || l.idResultatFilter == (short)EtatResultatMouvement.IntegreCree);
            ReturnElementsAvecErreur.TotalIntegresAvecEnregistrement = listeMvt.Count(l => (l.idResultatFilter == (short)EtatResultatMouvement.IntegreModifie || l.idResultatFilter == (short)EtatResultatMouvement.IntegreCree) && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // Gestion des A Valider
            ReturnElements.TotalAValider = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.AValider);
            ReturnElementsAvecErreur.TotalAValider = listeMvt.Count(l => l.idEtatGlobalFilter == (short)EtatGlobalMouvement.AValider && l.idResultatFilter != (short)EtatResultatMouvement.Rejet);

            // The set without Rejet results goes first and the full set second, the same order as
            // in the record search.
            ReturnListeMvt.Add(ReturnElementsAvecErreur);
            ReturnListeMvt.Add(ReturnElements);

            // Reporter l'idEnregistrement
            ReturnListeMvt.ForEach(m => m.FluxAutoSocieteMouvementSearchDatas.ForEach(md => md.idEnregistrementInModal = md.idEnregistrementFilter));

            return ReturnListeMvt;
        }

        #endregion

        #region Methodes privees

        /// <summary>
        /// The inner joins drop any record of the file that lacks a distributor reference, a
        /// matching availability or a matching distributor. A record with several distributor
        /// references yields one row per reference. The query executes when ToList is called.
        /// </summary>
        private IList<FluxAutoEnregistrementListData> GetEnregistrements(RefonteDataContext rdc, FluxAutoEnregistrementQuery query)
        {
            var enregistrementQuery = from Enr in rdc.Enregistrement
                                      join RefDist in rdc.ReferencesDistributeurs on Enr.IdReference equals RefDist.ReferenceId
                                      join Disp in rdc.RefDisponibilites on Enr.IdDisponibilite equals Disp.Id
                                      join Distributeur in rdc.RefDistributeurs on RefDist.DistributeurId equals Distributeur.Id
                                      where Enr.IdFichier == query.IdFichier
                                      select new FluxAutoEnregistrementListData
                                      {
                                          // IdFlux is set to -1 when the distributor reference has
                                          // no feed.
                                          Id = Enr.Id,
                                          IdReference = RefDist.ReferenceId,
                                          IdReferenceDistributeur = RefDist.Id,
                                          IdFormatFichier = Enr.IdFormatFichier,
                                          IdFournisseur = Enr.IdFournisseur,
                                          IdMarque = Enr.IdMarque,
                                          Isbn13 = Enr.Isbn13,
                                          IdFlux = (RefDist.IdFlux != null ? (int)RefDist.IdFlux : -1),
                                          IdLot = RefDist.IdLot,
                                          IdDescriptifBdc = Enr.IdDescriptifBdc,
                                          IdDisponibilite = RefDist.DisponibiliteId,
                                          LibelleDisponibilite = Disp.libelle,
                                          PrixTTC = Enr.PrixTTC,
                                          PrixHT = Enr.PrixHT,
                                          Tva = Enr.Tva,
                                          CompteFournisseur = Enr.CompteFournisseur,
                                          DatesParution = RefDist.DateParution,
                                          DateCloture = RefDist.DateCloture,
                                          RaisonInaccessibilité = RefDist.RaisonInaccessibilité,
                                          Distributeurs = Distributeur.Id,
                                      };

            return enregistrementQuery.ToList();
        }
        /// <summary>
        /// Each movement is inner-joined to its company-movement links and then to the company,
        /// which gives one row per link.
        /// </summary>
        private IList<SocieteMouvementInfo> GetFluxAutoSocieteMvts(IQueryable<FluxAuto_Mouvement> queryMvt, IQueryable<Societe> querySociete, IQueryable<FluxAuto_SocieteMouvement> querysocieteMouvement)
        {
            // Short values derived from EtatMouvement.EnRejet through Yield; the where clause uses
            // them to decide which test each movement must pass.
            var etatsRejet = EtatMouvement.EnRejet.Yield().Select(e => (short)e).ToList();
            // The conditional operator binds more loosely than &&, so the clause reads: state not
            // in etatsRejet ? state equals its enum cast : (global state equals its cast && result
            // != Rejet && global result != RejetImportation). A movement in a rejection state is
            // therefore dropped when its result is Rejet and kept when its result is something
            // else.
            var mvtQuery = from Mvt in queryMvt
                           let Etat = ((EtatMouvement)Mvt.IdEtat)
                           let Resultat = ((EtatResultatMouvement)Mvt.IdResultat)
                           let EtatGlobal = ((EtatGlobalMouvement)Mvt.IdEtatGlobal)
                           let ResultatGlobal = ((EtatResultatGlobalMouvement)Mvt.IdResultatGlobal)
                           join Enr in querysocieteMouvement on Mvt.Id equals Enr.IdMouvement
                           join s in querySociete on Enr.IdSociete equals s.Id
                           where (!(etatsRejet.Contains((short)Mvt.IdEtat)) ? (int)Etat == Mvt.IdEtat : (int)EtatGlobal == Mvt.IdEtatGlobal &&
                                                                                                       Mvt.IdResultat != (short)EtatResultatMouvement.Rejet &&
                                                                                                       Mvt.IdResultatGlobal != (short)EtatResultatGlobalMouvement.RejetImportation)
                           select new SocieteMouvementInfo
                           {
                               // Up is always 0, and Cp, Reference and NbrTitre come from the link
                               // row, not from the company.
                               Id = Mvt.Id,
                               RaisonSociale = s.Libelle,
                               IdEditeurDilicom = s.Siren,
                               Ville = s.Cp_ville,
                               Actif = s.Actif,
                               IdSocieteGroupe = s.IdGroupeEditeurs,
                               IdTypeSociete = s.IdTypeSociete,
                               IdSocieteFichier = Enr.IdSocieteFichier,
                               IdSocieteGest = Enr.IdSocieteGest,
                               Cp = Enr.CodePostale,
                               Up = 0,
                               Reference = Enr.ReferenceFournisseur,
                               NbrTitre = Enr.NbTitres,
                               IdMouvement = Enr.IdMouvement,
                               DateCreation = Mvt.DateCreation,
                               IdFichier = Mvt.IdFichier,
                               IdEtatGlobal = Mvt.IdEtatGlobal,
                               IdResultatGlobal = Mvt.IdResultatGlobal,
                               IdFlux = Mvt.IdFlux,
                               ResultatMouvement = Mvt.ResultatMouvement,
                               EtatMouvement = Mvt.EtatMouvement,
                               IdResultat = Mvt.IdResultat,
                               IdEtat = Mvt.IdEtat,
                           };

            // Executes the query once; the caller sorts and filters the returned list in memory.
            return mvtQuery.ToList();
        }
        /// <summary>
        /// Left-joins movements to their record links. A movement with no link still gives one row,
        /// and a movement with several links gives one row per link.
        /// </summary>
        private IList<MouvementInfo> GetFluxAutoMvts(IQueryable<FluxAuto_Mouvement> queryMvt, IQueryable<FluxAuto_MouvementEnregistrement> queryMvtEnreg)
        {
            // Same rejection-state list as in the company loader, used for the same routing.
            var etatsRejet = EtatMouvement.EnRejet.Yield().Select(e => (short)e).ToList();
            // Same precedence as in the company query: only movements in a rejection state are
            // checked against Rejet and RejetImportation.
            var mvtQuery = from Mvt in queryMvt
                           let Etat = ((EtatMouvement)Mvt.IdEtat)
                           let Resultat = ((EtatResultatMouvement)Mvt.IdResultat)
                           let EtatGlobal = ((EtatGlobalMouvement)Mvt.IdEtatGlobal)
                           let ResultatGlobal = ((EtatResultatGlobalMouvement)Mvt.IdResultatGlobal)
                           join MvtEnreg in queryMvtEnreg on Mvt.Id equals MvtEnreg.IdMouvement into MvtEnregGroup
                           from Enreg in MvtEnregGroup.DefaultIfEmpty()
                           where (!etatsRejet.Contains((short)Mvt.IdEtat) ? (int)Etat == Mvt.IdEtat : (int)EtatGlobal == Mvt.IdEtatGlobal &&
                                                                                                      Mvt.IdResultat != (short)EtatResultatMouvement.Rejet &&
                                                                                                      Mvt.IdResultatGlobal != (short)EtatResultatGlobalMouvement.RejetImportation)
                           select new MouvementInfo
                           {
                               // IdFormatFichier is read through the movement's Fichier
                               // navigation, and IdEnregistrement comes from the optional link
                               // row.
                               Id = Mvt.Id,
                               DateCreation = Mvt.DateCreation,
                               IdFichier = Mvt.IdFichier,
                               IdEtatGlobal = Mvt.IdEtatGlobal,
                               IdResultatGlobal = Mvt.IdResultatGlobal,
                               IdFlux = Mvt.IdFlux,
                               IdFormatFichier = Mvt.Fichier.IdFormatFichier,
                               ResultatMouvement = Mvt.ResultatMouvement,
                               EtatMouvement = Mvt.EtatMouvement,
                               NbMarques = Mvt.TotalMarques,
                               NbEnregistrements = Mvt.NombreEnregistrements,
                               IdEnregistrement = Enreg.IdEnregistrement,
                               IdResultat = Mvt.IdResultat,
                               IdEtat = Mvt.IdEtat,
                           };

            // Executes the query once; GetFluxAutoMouvements sorts and filters the result in
            // memory.
            return mvtQuery.ToList();
        }

        #endregion
    }
}
