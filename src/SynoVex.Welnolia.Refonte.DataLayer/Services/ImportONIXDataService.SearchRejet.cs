/*
 * Searches rejected ONIX import movements, counts the matches per facet and returns one page of
 * list rows. The filtered query is built once and reused: first for the total count, then for
 * eight grouped counts, then for ordering and paging. When the first sort key is a database
 * column, ordering and paging run in the query. For Titre and Auteurs they run in memory, after
 * the detail rows for every match have been loaded. Detail rows come from GetRejetSearchData,
 * which is called in chunks and whose results are joined back by movement Id.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService: ImportONIXTableData
    {
        /// <summary>
        /// Returns one page of rows (from/count) together with facet counts over the whole filtered
        /// set, all read through the caller's RefonteDataContext. Every step below adds to or runs
        /// the same IQueryable, so each Count or ToList is a separate round trip to the database.
        /// </summary>
        public VentilatedResultList<RejetListData, RejetVentilateur> SearchAndVentilateRejet(MouvementQuery query, SortParam<RejetOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // The sort is checked before any database work, because sort[0] chooses the ordering
            // further down.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }

            // Base filter. The movement must be in state Traité and carry a reject type other than
            // Néant, and its record must be neither deleted nor linked to a deleted one. Exactly
            // one of the two Fiche navigations must be null, and the fiche on the other side must
            // not be Classe. A record with both links set matches neither branch and is dropped.
            var fichierOnixMouvements = rdc.ImportsFichiers_FichierONIXMouvement
                // default filters
                .Where(fo =>
                    fo.IdEtat == FichierONIXEtatMouvement.Traité &&
                    fo.IdTypeRejet.HasValue &&
                    fo.IdTypeRejet != FichierONIXTypeRejet.Néant &&
                    !fo.Enregistrement_Enregistrement.EnregistrementLieSupprime &&
                    !fo.Enregistrement_Enregistrement.FicheSupprime &&
                    ((fo.Enregistrement_Enregistrement.Fiche_Enregistrement == null && fo.Enregistrement_Enregistrement.Enregistrement_Fiche.IdEtat != (int)Constants.Global.Etat.Classe)
                    ||
                    (fo.Enregistrement_Enregistrement.Enregistrement_Fiche == null && fo.Enregistrement_Enregistrement.Fiche_Enregistrement.IdEtat != (int)Constants.Global.Etat.Classe))
                    );

            // Each optional criterion adds another Where, so criteria combine with AND. A null or
            // empty criterion leaves the query as it is.
            if (query.IdMouvement != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.Id == query.IdMouvement.Value);
            }
            if (query.IdFichier != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.IdFichier == query.IdFichier.Value);
            }
            if (query.IdLot != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.Enregistrement_Enregistrement.IdLot == query.IdLot.Value);
            }
            if (query.FournisseurCollection.Count > 0)
            {
                // ToList inside the expression gives a list whose Contains LINQ to SQL turns into
                // an IN clause. The supplier id is cast to Fournisseur so it can be compared with
                // the enum values in the collection.
                fichierOnixMouvements = fichierOnixMouvements.Where(f => query.FournisseurCollection.ToList().Contains((Fournisseur)f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur));
            }
            if (query.EtatMouvementCollection.Count > 0)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => query.EtatMouvementCollection.ToList().Contains(f.IdEtat));
            }
            // Both date bounds are inclusive. Either bound can be given alone for an open-ended
            // range.
            if (query.QuandImport.Min != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f =>query.QuandImport.Min.Value <= f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport);
            }
            if (query.QuandImport.Max != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => query.QuandImport.Max.Value >= f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport);
            }
            if (!String.IsNullOrEmpty(query.Marque))
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.Marque == query.Marque);
            }

            if (query.VentilationIdFormatFichier != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f =>
                    f.IdFormatFichier == query.VentilationIdFormatFichier.Value);
            }

            // The EAN flags choose the column to search. With neither flag or both flags set, a
            // match on either EANNumerique or EANPapier counts. With exactly one flag set, only
            // that column is searched.
            if (!String.IsNullOrEmpty(query.EAN))
            {
                if (!query.RechercheEANNumerique && !query.RechercheEANPapier || query.RechercheEANNumerique && query.RechercheEANPapier)
                    fichierOnixMouvements = fichierOnixMouvements.Where(f => f.EANNumerique == query.EAN || f.EANPapier == query.EAN);
                else if (query.RechercheEANNumerique)
                    fichierOnixMouvements = fichierOnixMouvements.Where(f => f.EANNumerique == query.EAN);
                else if (query.RechercheEANPapier)
                    fichierOnixMouvements = fichierOnixMouvements.Where(f => f.EANPapier == query.EAN);
            }
            if (query.HorsPerimetre != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.HorsPerimetre == query.HorsPerimetre.Value);
            }
            if (query.PNB != null)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => f.PNB == query.PNB.Value);
            }
            if (query.TypeRejetCollection.Count > 0)
            {
                fichierOnixMouvements = fichierOnixMouvements.Where(f => query.TypeRejetCollection.ToList().Contains(f.IdTypeRejet.Value));
            }

            // The total is taken before paging. It becomes TotalCount in the result and the base
            // figure for the ventilator.
            var resultCount = fichierOnixMouvements.Count();

            var ventilateur = new RejetVentilateur(resultCount);

            // Each facet below runs its own GROUP BY over the same filtered query and is sorted by
            // count, largest first. The facets therefore describe every match, not just the page
            // that is returned.
            ventilateur.Fournisseur =
                (from fo in fichierOnixMouvements
                 group fo by fo.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur into perFournisseur
                 select new CountedId<Fournisseur>()
                 {
                     Id = (Fournisseur)perFournisseur.Key,
                     Count = perFournisseur.Count()
                 })
                .OrderByDescending(h => h.Count)
                .ToList();

            ventilateur.Etat =
                (from fo in fichierOnixMouvements
                 group fo by fo.IdEtat into perEtat
                 select new CountedId<byte>()
                 {
                     Id = perEtat.Key,
                     Count = perEtat.Count()
                 })
                .OrderByDescending(h => h.Count)
                .ToList();

            ventilateur.Fichier =
                (from fo in fichierOnixMouvements
                 group fo by fo.IdFichier into perFichier
                 select new CountedId<int>()
                 {
                     Id = perFichier.Key,
                     Count = perFichier.Count()
                 })
                .OrderByDescending(h => h.Count)
                .ToList();

            // Movements whose record has no lot are left out of this facet, so its counts can sum
            // to less than resultCount.
            ventilateur.IdLot =
                (from fo in fichierOnixMouvements
                 where fo.Enregistrement_Enregistrement.IdLot.HasValue
                 group fo by fo.Enregistrement_Enregistrement.IdLot.Value into perLot
                 select new CountedId<int>()
                 {
                     Id = perLot.Key,
                     Count = perLot.Count()
                 })
                .OrderByDescending(h => h.Count)
                .ToList();

            // Marque is grouped as it stands, so movements without a marque form their own group.
            ventilateur.Marque =
                (from fo in fichierOnixMouvements
                    group fo by fo.Marque into perMarque
                    select new CountedId<string>()
                    {
                        Id = perMarque.Key,
                        Count = perMarque.Count()
                    })
                    .OrderByDescending(h => h.Count)
                    .ToList();

            // Movements without a file format are excluded, just as rows without a lot were
            // excluded above.
            ventilateur.Format = 
                (from fo in fichierOnixMouvements
                    where fo.IdFormatFichier.HasValue
                    group fo by fo.IdFormatFichier.Value into perFormat
                    select new CountedId<short>()
                    {
                        Id = perFormat.Key,
                        Count = perFormat.Count()
                    })
                    .OrderByDescending(h => h.Count)
                    .ToList(); 

            ventilateur.PNB =
                (from fo in fichierOnixMouvements
                    group fo by fo.PNB into perPNB
                    select new CountedId<bool>()
                    {
                        Id = perPNB.Key,
                        Count = perPNB.Count()
                    })
                    .OrderByDescending(h => h.Count)
                    .ToList();

            // IdTypeRejet.Value is safe in this grouping because the base filter keeps only rows
            // where IdTypeRejet has a value.
            ventilateur.IdTypeRejet =
                (from fo in fichierOnixMouvements
                    group fo by fo.IdTypeRejet.Value into perTypeRejet
                    select new CountedId<byte>()
                    {
                        Id = perTypeRejet.Key,
                        Count = perTypeRejet.Count()
                    })
                    .OrderByDescending(h => h.Count)
                    .ToList();


            // This is the same query under a second name; the switch below only wraps it in an
            // OrderBy.
            var sortedOnixMouvements = fichierOnixMouvements;

            // postSortNeeded marks the keys that exist only on the loaded RejetSearchData. For
            // those keys grp stays null and ordering is left to the in-memory pass.
            bool postSortNeeded = false;
            IOrderedQueryable<ImportsFichiers_FichierONIXMouvement> grp = null;
            // The order comes from sort[0] alone; later entries in the array play no part.
            var firstSortParam = sort[0];
            bool descending = firstSortParam.Descending;
            // For IdEnregistrement and IdMouvement the requested direction is inverted. A request
            // with Descending = true sorts these ids ascending, and Descending = false sorts them
            // descending.
            if (firstSortParam.Sort == RejetOrderBy.IdEnregistrement || firstSortParam.Sort == RejetOrderBy.IdMouvement)
            {
                descending = !descending;
            }
            switch (firstSortParam.Sort)
            {
                case RejetOrderBy.IdEnregistrement:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.IdEnregistrement)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.IdEnregistrement);
                    break;
                case RejetOrderBy.IdMouvement:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.Id)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.Id);
                    break;
                case RejetOrderBy.IdFichier:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.IdFichier)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.IdFichier);
                    break;
                case RejetOrderBy.IdLot:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.Enregistrement_Enregistrement.IdLot)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.Enregistrement_Enregistrement.IdLot);
                    break;
                // These keys follow navigations to the parent file, so the ORDER BY is done with a
                // join in SQL.
                case RejetOrderBy.NomFichier:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.Nom)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.Nom);
                    break;
                case RejetOrderBy.Fournisseur:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur);
                    break;
                case RejetOrderBy.QuandImport:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport);
                    break;
                // Titre and Auteurs are not columns of the movement, so they cannot be ordered in
                // the query.
                case RejetOrderBy.Titre:
                case RejetOrderBy.Auteurs:
                    postSortNeeded = true;
                    break;
                case RejetOrderBy.Marque:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.Marque)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.Marque);
                    break;
                case RejetOrderBy.EANNumerique:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.EANNumerique)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.EANNumerique);
                    break;
                case RejetOrderBy.EANPapier:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.EANPapier)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.EANPapier);
                    break;
                case RejetOrderBy.IdEtat:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.IdEtat)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.IdEtat);
                    break;
                case RejetOrderBy.Format:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.IdFormatFichier)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.IdFormatFichier);
                    break;
                case RejetOrderBy.HorsPerimetre:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.HorsPerimetre)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.HorsPerimetre);
                    break;
                case RejetOrderBy.PNB:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.PNB)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.PNB);
                    break;
                case RejetOrderBy.IdTypeRejet:
                    grp = descending
                        ? sortedOnixMouvements.OrderByDescending(lsd => lsd.IdTypeRejet)
                        : sortedOnixMouvements.OrderBy(lsd => lsd.IdTypeRejet);
                    break;
            }

            List<ImportsFichiers_FichierONIXMouvement> lstGrp;
            // On the post-sort path every match is loaded without paging. For example, with 500
            // matches, from = 40 and count = 20, all 500 rows are read here and in
            // GetRejetSearchData, and the page is cut out later.
            if (postSortNeeded)
            {
                lstGrp = (from f in sortedOnixMouvements select f).ToList();
            }
            else
            {
                // On the database path only the requested page is read: Skip(from).Take(count)
                // runs on the ordered query.
                lstGrp = (from f in grp.Skip(@from).Take(count) select f).ToList();
            }

            Dictionary<int, RejetSearchData> searchDataDictionary = new Dictionary<int, RejetSearchData>();
            // The loaded movements are handed to GetRejetSearchData in chunks produced by
            // AsChunks(1024), one call per chunk. Every result is merged into a single dictionary
            // keyed by movement Id.
            foreach (
                var idsImportChunk in
                    lstGrp.AsChunks(1024)
                        .Select(idsImportChunk => idsImportChunk.Select(fo=>fo).ToArray()))
            {
                foreach (
                    var keyValue in
                        GetRejetSearchData(idsImportChunk.ToList(), rdc))
                {
                    // Dictionary.Add throws if the same Id is returned twice, across chunks or
                    // within one.
                    searchDataDictionary.Add(keyValue.Key, keyValue.Value);
                }
            }


            // Rows are read back in lstGrp order, which keeps the database ordering. The indexer
            // throws KeyNotFoundException for any movement that GetRejetSearchData did not return.
            var lstData =
                 (from fo in lstGrp
                    select searchDataDictionary[fo.Id]).ToList();

            // In-memory sort for Titre and Auteurs. It uses sortParam.Descending as given, with no
            // inversion.
            if (postSortNeeded)
            {
                IOrderedEnumerable<RejetSearchData> enumerableOrderedQuery = null;
                var sortParam = sort[0];
                bool dsc = sortParam.Descending;
                switch (sortParam.Sort)
                {
                    case RejetOrderBy.Titre:
                        enumerableOrderedQuery = dsc ? lstData.OrderByDescending(lsd => lsd.listData.Titre) : lstData.OrderBy(lsd => lsd.listData.Titre);
                        break;
                    case RejetOrderBy.Auteurs:
                        enumerableOrderedQuery = dsc ? lstData.OrderByDescending(lsd => lsd.listData.Auteurs) : lstData.OrderBy(lsd => lsd.listData.Auteurs);
                        break;
                }

                // Paging is applied after the sort, so from and count choose the same window they
                // would on the database path.
                lstData = (from b in enumerableOrderedQuery.Skip(@from).Take(count) select b).ToList();
            }

            // Only listData leaves the method. From is passed back unchanged, and TotalCount is
            // the count taken before paging, not the number of rows on this page.
            return new VentilatedResultList<RejetListData, RejetVentilateur>
            {
                ResultList = new ResultList<RejetListData>((from osd in lstData select osd.listData).ToList())
                {
                    From = from,
                    TotalCount = resultCount
                },
                Ventilator = ventilateur
            };
        }
    }
}
