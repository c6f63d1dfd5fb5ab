/*
 * Reads brand-management rows with optional filters, attaches each row's active brand label and
 * supplier name, and projects them into FluxAutoGestionMarqueData. It also builds three detail
 * objects for one file id: the file is located, handed to a search-data method as a one-element
 * list, and the resulting list data is copied field by field. Every method works on the
 * RefonteDataContext passed in, so the caller owns its lifetime and any transaction. In
 * GetMarqueDatasLinq the order matters: database-side filters run first, then the in-memory
 * brand-label filter, the date ordering and the limit, and only then the second label and supplier
 * lookups for the rows that remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Transactions;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Service stateless donnant accès aux méthodes da data pour les flux automatisés 
    /// </summary>
    public partial class FluxAutoDataService
    {
        /// <summary>
        /// Méthode permettant de récupérer les filtres de recherches pour une marque en prenant en compte les filtres spécifiés  (utilisation du linq)
        /// </summary>
        /// <param name="rdc">Objet instance du datacontext linq</param>
        /// <param name="pFluxAutoGestionMarqueDataFilter">Filtres pour la recherche des marques</param>
        /// <returns>Collection de marques de filtres de recherches (FluxAutoGestionMarqueData)</returns>
        private ICollection<FluxAutoGestionMarqueData> GetMarqueDatasLinq(RefonteDataContext rdc, FluxAutoGestionMarqueDataFilter pFluxAutoGestionMarqueDataFilter = null)
        {
            // The query starts from every row, and each enabled filter below narrows the same
            // IQueryable, so they all run as one database query when ToList is called.
            IQueryable<FluxAuto_MarquesGestion> query = rdc.FluxAuto_MarquesGestion;

            if (pFluxAutoGestionMarqueDataFilter != null)
            {
                // Case-insensitive substring match, done by lowering both sides; a null or empty
                // MarqueOnix skips this filter.
                if (pFluxAutoGestionMarqueDataFilter.MarqueOnix != null && pFluxAutoGestionMarqueDataFilter.MarqueOnix != string.Empty)
                    query = query.Where(MGest => MGest.MarqueOnix.ToLower().Contains(pFluxAutoGestionMarqueDataFilter.MarqueOnix.ToLower()));

                if (pFluxAutoGestionMarqueDataFilter.IdFournisseur != null)
                    query = query.Where(MGest => MGest.IdFournisseur == pFluxAutoGestionMarqueDataFilter.IdFournisseur);

                // When MarqueIdEnabled is set, a null MarqueId selects only rows with no brand,
                // while a value selects that brand alone; for example MarqueId = 12 keeps rows
                // with MarqueId 12 and drops rows whose MarqueId is null.
                if (pFluxAutoGestionMarqueDataFilter.MarqueIdEnabled)
                    query = query.Where(MGest => (pFluxAutoGestionMarqueDataFilter.MarqueId.HasValue && MGest.MarqueId == pFluxAutoGestionMarqueDataFilter.MarqueId) || (!(pFluxAutoGestionMarqueDataFilter.MarqueId.HasValue) && MGest.MarqueId == null));

                // Actif is compared only when ActifEnabled is set, so its default value filters
                // nothing on its own.
                if (pFluxAutoGestionMarqueDataFilter.ActifEnabled)
                    query = query.Where(MGest => MGest.Actif == pFluxAutoGestionMarqueDataFilter.Actif);

                // Filtres = true keeps rows with at least one FluxAuto_MarquesGestionFilter child,
                // and false keeps rows with none; FilterExist below reports the same test per row.
                if (pFluxAutoGestionMarqueDataFilter.FiltresEnabled)
                    query = query.Where(MGest => (MGest.FluxAuto_MarquesGestionFilter.Any() == pFluxAutoGestionMarqueDataFilter.Filtres));
            }

            // The rows are loaded here because the MarqueBdd filter needs labels from
            // MarqueDataService, which this table query cannot express.
            IList<FluxAuto_MarquesGestion> listFluxAuto_MarquesGestion = query.ToList();

            if (pFluxAutoGestionMarqueDataFilter != null)
            {
                // A null or empty MarqueBdd skips this in-memory filter.
                if (pFluxAutoGestionMarqueDataFilter.MarqueBdd != null && pFluxAutoGestionMarqueDataFilter.MarqueBdd != string.Empty)
                {
                    var marqueBddFilter = pFluxAutoGestionMarqueDataFilter.MarqueBdd.ToLower();

                    // Only distinct, non-null brand ids are looked up; the earlier Where removes
                    // nulls, so the ?? 0 fallback is never reached.
                    var libellesMarques = MarqueDataService.GetLibelleReferenceActive(new Collection<Int32>(listFluxAuto_MarquesGestion.Where(m => m.MarqueId != null).Select(m => (m.MarqueId ?? 0)).Distinct().ToList()), rdc);
                    // Each brand maps to its first label in lower case, and a brand with no labels
                    // maps to an empty string, which never contains the non-empty filter text.
                    var dicMarques = libellesMarques.ToDictionary(kvp => kvp.Key, kvp =>
                    {
                        var values = kvp.Value ?? new string[0];
                        return ((values.Length > 0) ? values[0] : string.Empty).ToLower();
                    });

                    // A row is dropped when it has no MarqueId or when its brand is missing from
                    // the label dictionary, so any MarqueBdd filter also excludes rows with no
                    // brand.
                    listFluxAuto_MarquesGestion = listFluxAuto_MarquesGestion.Where(m =>
                    {
                        if (m.MarqueId != null)
                        {
                            var libelle = string.Empty;

                            if (dicMarques.TryGetValue(m.MarqueId.Value, out libelle))
                                return (libelle.Contains(marqueBddFilter)) ? true : false;
                        }

                        return false;
                    }).ToList();
                }
            }

            // Newest rows come first, and the sort runs before Limit so that the limit keeps the
            // most recent rows; for example 30 matches with Limit = 10 keep the 10 latest
            // DateCreation values.
            listFluxAuto_MarquesGestion = listFluxAuto_MarquesGestion.OrderByDescending(MGest => MGest.DateCreation).ToList();

            if (pFluxAutoGestionMarqueDataFilter != null)
            {
                // A Limit of zero or less means no limit.
                if (pFluxAutoGestionMarqueDataFilter.Limit > 0)
                    listFluxAuto_MarquesGestion = listFluxAuto_MarquesGestion.Take(pFluxAutoGestionMarqueDataFilter.Limit).ToList();
            }

            // Labels are fetched again only for the rows that survived filtering and the limit,
            // and are kept in their original case for display, unlike the lowered copies used for
            // matching.
            var libellesMarquesDict = MarqueDataService.GetLibelleReferenceActive(new Collection<int>(listFluxAuto_MarquesGestion.Where(m => m.MarqueId != null).Select(m => (m.MarqueId ?? 0)).Distinct().ToList()), rdc);

            // Each brand maps to its first label, or to an empty string when the label array is
            // null or empty.
            var dicMarquesRestantes = libellesMarquesDict.ToDictionary(kvp => kvp.Key, kvp =>
            {
                var values = kvp.Value ?? new string[0];

                if (values.Length == 0) return string.Empty;

                return values[0];
            });

            // Supplier names are read in one query for the distinct supplier ids of the remaining
            // rows, rather than once per row.
            var idsFournisseursRestants = listFluxAuto_MarquesGestion.Select(m => m.IdFournisseur).Distinct().ToList();

            var libellesFournisseursRestantsDict = rdc.Systeme_Fournisseur.Where(f => idsFournisseursRestants.Contains(f.Id)).Select(f => new { Id = f.Id, Libelle = f.Libelle }).ToList();

            IList<FluxAutoGestionMarqueData> listFluxAutoGestionMarqueData = new List<FluxAutoGestionMarqueData>();

            listFluxAutoGestionMarqueData = listFluxAuto_MarquesGestion.Select(MGest =>
            {
                // Members as in the newer copy (FluxAutoDataService.OtherSchema GetFluxAutoGestionMarqueDatas).
                FluxAutoGestionMarqueData pFluxAutoGestionMarqueData = new FluxAutoGestionMarqueData(MGest.Id);

                // When no supplier matches, Fournisseur is set to an empty string.
                var fournisseur = libellesFournisseursRestantsDict.FirstOrDefault(f => f.Id == MGest.IdFournisseur);

                pFluxAutoGestionMarqueData.Fournisseur = (fournisseur != null) ? fournisseur.Libelle : string.Empty;

                if (MGest.MarqueId != null)
                {
                    // If the brand has no active label, the default KeyValuePair has a null Value,
                    // so MarqueBdd is null. Rows without a MarqueId leave MarqueBdd at its
                    // default.
                    var libelle = dicMarquesRestantes.Where(kvp => kvp.Key == MGest.MarqueId).SingleOrDefault();

                    pFluxAutoGestionMarqueData.MarqueBdd = libelle.Value;
                }

                pFluxAutoGestionMarqueData.MarqueId = MGest.MarqueId;
                pFluxAutoGestionMarqueData.IdFournisseur = MGest.IdFournisseur;
                pFluxAutoGestionMarqueData.MarqueOnix = MGest.MarqueOnix;
                pFluxAutoGestionMarqueData.Actif = MGest.Actif;
                pFluxAutoGestionMarqueData.DateCreation = MGest.DateCreation;
                // A null DateModification becomes default(DateTime).
                pFluxAutoGestionMarqueData.DateModification = MGest.DateModification.GetValueOrDefault();
                pFluxAutoGestionMarqueData.FilterExist = MGest.FluxAuto_MarquesGestionFilter.Any();

                return pFluxAutoGestionMarqueData;
            }).ToList();

            return listFluxAutoGestionMarqueData;
        }

        /// <summary>
        /// Returns the first active label of a brand, or an empty string when the id is null or the
        /// brand has no label; SingleOrDefault throws if the lookup yields more than one entry, and
        /// an absent entry gives a default pair whose null Value leads to the empty string.
        /// </summary>
        private string GetMarqueLibelle(RefonteDataContext rdc, int? pIdMarque)
        {
            if (pIdMarque.HasValue)
            {
                var libelle = MarqueDataService.GetLibelleReferenceActive(new Collection<int>() { pIdMarque.Value }, rdc).SingleOrDefault();

                if (libelle.Value != null && libelle.Value.Count() > 0)
                    return libelle.Value[0];
            }

            return "";
        }

        /// <summary>
        /// Finds the file whose FluxAuto_FluxAuto.IdFichier matches, runs GetFluxAutoSearchData on
        /// it as a one-element list and copies the EAN counters, lot and record ids and import
        /// dates into a new FluxAutoData; SingleOrDefault yields null when no file matches and
        /// throws when several do.
        /// </summary>
        public FluxAutoData GetFluxAutoData(Int32 idFichier, RefonteDataContext rdc)
        {
            FluxAuto_Fichier fluxAutoFichier = rdc.FluxAuto_Fichier.SingleOrDefault(fo => (fo.FluxAuto_FluxAuto.IdFichier == idFichier));

            FluxAutoData pFluxAutoData = new FluxAutoData(idFichier);

            // The search result is indexed by idFichier, so it must contain that key, or the
            // indexer throws.
            var fluxAutoListData = GetFluxAutoSearchData(new List<FluxAuto_Fichier>() { fluxAutoFichier }, rdc)[idFichier].listData;

            pFluxAutoData.NomFichier = fluxAutoListData.NomFichier;
            pFluxAutoData.IdFournisseur = fluxAutoListData.IdFournisseur;
            pFluxAutoData.NomFournisseur = fluxAutoListData.NomFournisseur;

            pFluxAutoData.NbEAN = fluxAutoListData.NbEAN;
            pFluxAutoData.NbEANHorsFiltre = fluxAutoListData.NbEANHorsFiltre;
            pFluxAutoData.NbEANNouveau = fluxAutoListData.NbEANNouveau;
            pFluxAutoData.NbEANMaj = fluxAutoListData.NbEANMaj;
            pFluxAutoData.NbEANRejet = fluxAutoListData.NbEANRejet;
            pFluxAutoData.IdsLot = fluxAutoListData.IdsLot;
            pFluxAutoData.IdsEnregistrements = fluxAutoListData.IdsEnregistrements;
            pFluxAutoData.QuandLivraison = fluxAutoListData.QuandLivraison;
            pFluxAutoData.QuandImport = fluxAutoListData.QuandImport;
            pFluxAutoData.QuandFinImport = fluxAutoListData.QuandFinImport;
            pFluxAutoData.NbEANSupprimesTrouve = fluxAutoListData.NbEANSupprimesTrouve;
            pFluxAutoData.NbEANSupprimesNonTrouve = fluxAutoListData.NbEANSupprimesNonTrouve;
            pFluxAutoData.NbMarquesInconnue = fluxAutoListData.NbMarquesInconnue;
            pFluxAutoData.NbMarquesNonActives = fluxAutoListData.NbMarquesNonActives;

            pFluxAutoData.NbEANWelnolia = fluxAutoListData.NbEANWelnolia;

            return pFluxAutoData;
        }
        /// <summary>
        /// Follows the same steps as GetFluxAutoData, but through GetFluxAutoPapierSearchData, and
        /// fills a FluxAutoPapierData with the same set of fields.
        /// </summary>
        public FluxAutoPapierData GetFluxAutoPapierData(Int32 idFichier, RefonteDataContext rdc)
        {
            FluxAuto_Fichier fluxAutoFichier = rdc.FluxAuto_Fichier.SingleOrDefault(fo => (fo.FluxAuto_FluxAuto.IdFichier == idFichier));

            FluxAutoPapierData pFluxAutoPapierData = new FluxAutoPapierData(idFichier);

            // As above, the result must hold an entry for idFichier, and its listData supplies
            // every field copied below.
            FluxAutoListData fluxAutoListData = GetFluxAutoPapierSearchData(new List<FluxAuto_Fichier>() { fluxAutoFichier }, rdc)[idFichier].listData;

            pFluxAutoPapierData.NomFichier = fluxAutoListData.NomFichier;
            pFluxAutoPapierData.IdFournisseur = fluxAutoListData.IdFournisseur;
            pFluxAutoPapierData.NomFournisseur = fluxAutoListData.NomFournisseur;

            pFluxAutoPapierData.NbEAN = fluxAutoListData.NbEAN;
            pFluxAutoPapierData.NbEANHorsFiltre = fluxAutoListData.NbEANHorsFiltre;
            pFluxAutoPapierData.NbEANNouveau = fluxAutoListData.NbEANNouveau;
            pFluxAutoPapierData.NbEANMaj = fluxAutoListData.NbEANMaj;
            pFluxAutoPapierData.NbEANRejet = fluxAutoListData.NbEANRejet;
            pFluxAutoPapierData.IdsLot = fluxAutoListData.IdsLot;
            pFluxAutoPapierData.IdsEnregistrements = fluxAutoListData.IdsEnregistrements;
            pFluxAutoPapierData.QuandLivraison = fluxAutoListData.QuandLivraison;
            pFluxAutoPapierData.QuandImport = fluxAutoListData.QuandImport;
            pFluxAutoPapierData.QuandFinImport = fluxAutoListData.QuandFinImport;
            pFluxAutoPapierData.NbEANSupprimesTrouve = fluxAutoListData.NbEANSupprimesTrouve;
            pFluxAutoPapierData.NbEANSupprimesNonTrouve = fluxAutoListData.NbEANSupprimesNonTrouve;
            pFluxAutoPapierData.NbMarquesInconnue = fluxAutoListData.NbMarquesInconnue;
            pFluxAutoPapierData.NbMarquesNonActives = fluxAutoListData.NbMarquesNonActives;

            pFluxAutoPapierData.NbEANWelnolia = fluxAutoListData.NbEANWelnolia;

            return pFluxAutoPapierData;
        }

        /// <summary>
        /// Follows the same lookup-and-copy steps through GetFluxAutoSocieteSearchData, but copies
        /// record counts (creations, updates, rejects, deletions found and not found) and external
        /// ids instead of EAN counters and lot ids.
        /// </summary>
        public FluxAutoSocieteData GetFluxAutoSocieteData(Int32 idFichier, RefonteDataContext rdc)
        {
            FluxAuto_Fichier fluxAutoFichier = rdc.FluxAuto_Fichier.SingleOrDefault(fo => (fo.FluxAuto_FluxAuto.IdFichier == idFichier));

            FluxAutoSocieteData pFluxAutoSocieteData = new FluxAutoSocieteData(idFichier);

            // The search result must contain an entry for idFichier, or the indexer throws.
            FluxAutoSocieteListData fluxAutoSocieteListData = GetFluxAutoSocieteSearchData(new List<FluxAuto_Fichier>() { fluxAutoFichier }, rdc)[idFichier].listData;

            pFluxAutoSocieteData.NomFichier = fluxAutoSocieteListData.NomFichier;
            pFluxAutoSocieteData.IdFournisseur = fluxAutoSocieteListData.IdFournisseur;
            pFluxAutoSocieteData.NomFournisseur = fluxAutoSocieteListData.NomFournisseur;

            pFluxAutoSocieteData.NbFiches = fluxAutoSocieteListData.NbFiches;
            pFluxAutoSocieteData.NbFichesCreations = fluxAutoSocieteListData.NbFichesCreations;
            pFluxAutoSocieteData.NbFichesMaj = fluxAutoSocieteListData.NbFichesMaj;
            pFluxAutoSocieteData.NbFichesRejet = fluxAutoSocieteListData.NbFichesRejet;
            pFluxAutoSocieteData.NbFichesSuppressionsTrouvees = fluxAutoSocieteListData.NbFichesSuppressionsTrouvees;
            pFluxAutoSocieteData.NbFichesSuppressionsNonTrouvees = fluxAutoSocieteListData.NbFichesSuppressionsNonTrouvees;
            pFluxAutoSocieteData.IdsExterne = fluxAutoSocieteListData.IdsExterne;
            pFluxAutoSocieteData.QuandLivraison = fluxAutoSocieteListData.QuandLivraison;
            pFluxAutoSocieteData.QuandImport = fluxAutoSocieteListData.QuandImport;
            pFluxAutoSocieteData.QuandFinImport = fluxAutoSocieteListData.QuandFinImport;

            return pFluxAutoSocieteData;
        }
    }
}
