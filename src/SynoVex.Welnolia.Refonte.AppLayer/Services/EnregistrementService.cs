/*
 * Serves record searches, read-only record data, EAN lookups and cover elements (images,
 * arguments, tables of contents). Each public method passes a lambda to Run, which supplies the
 * RefonteDataContext `rdc`; most of them hand their arguments straight to a data service. The blob
 * search runs a chain of steps. FilterBlobs builds one union query over the three blob tables as
 * BlobRow. Ventilate counts that query, SortBlobs orders it, and then one page of ids goes to
 * BlobDataService.GetBlobList. Attachment reads load the record's EANs by rank and group linked
 * and delivered blobs per EAN, and every link change goes through Link, which checks the role and
 * the EAN's owner before submitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.DILICOM;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using BlobEntry = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EanAttachment.BlobEntry;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Records and their editing units: searches, read-only data, cover elements (blobs) and their links to EANs.</summary>
    public class EnregistrementService : ServiceBase, IEnregistrementService
    {
        #region Searches

        /// <summary>
        /// Hands the query, the sort and the page window (`from`, `count`) unchanged to the data
        /// service inside one Run.
        /// </summary>
        public ResultList<IsuListData> SearchIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count)
        {
            return Run(rdc => DataServices.EnregistrementDataService.SearchIsu(query, sort, from, count, rdc));
        }

        /// <summary>
        /// Like SearchIsu, but the data service also returns the counts used to narrow the search,
        /// ordered by `orderBy`.
        /// </summary>
        public VentilatedResultList<IsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.EnregistrementDataService.SearchAndVentilateIsu(query, sort, from, count, orderBy, rdc));
        }

        public ResultList<EnregistrementListData> Search(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, int from, int count)
        {
            return Run(rdc => DataServices.EnregistrementDataService.Search(query, sort, from, count, rdc));
        }

        public VentilatedResultList<EnregistrementListData, EnregistrementVentilator> SearchAndVentilate(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.EnregistrementDataService.SearchAndVentilate(query, sort, from, count, orderBy, rdc));
        }

        /// <summary>
        /// Returns a tree rather than a flat page, so it takes no sort or paging arguments.
        /// </summary>
        public TitreFormeResultTree SearchTitreForme(TitreFormeQuery query)
        {
            return Run(rdc => DataServices.EnregistrementDataService.SearchTitreForme(query, rdc));
        }

        public RechercheControleResultTree SearchRechercheControle(RechercheControleQuery query)
        {
            return Run(rdc => DataServices.EnregistrementDataService.SearchRechercheControle(query, rdc));
        }

        /// <summary>
        /// Reuses the ventilated search with VentilateOrderBy.Count and keeps only its list, so the
        /// filter, sort and paging here are those of SearchAndVentilateBlobs.
        /// </summary>
        public ResultList<BlobListData> SearchBlobs(BlobQuery query, SortParam<BlobOrderBy>[] sort, int from, int count)
        {
            return SearchAndVentilateBlobs(query, sort, from, count, VentilateOrderBy.Count).ResultList;
        }

        public VentilatedResultList<BlobListData, BlobVentilator> SearchAndVentilateBlobs(BlobQuery query, SortParam<BlobOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc =>
            {
                // The query is not run yet; the counts and the page below are both built from this
                // same query, so they describe the same set of blobs.
                var blobs = FilterBlobs(query, rdc);
                // Ventilate runs its grouping queries at once and fetches package and brand names
                // through these callbacks, which reuse the same `rdc`.
                var ventilator = Ventilate(blobs, rdc.Enregistrement_EAN, ids => BlobDataService.GetValiseNames(ids, rdc), ids => MarqueDataService.GetFormeLongueReferenceActive(ids, rdc));
                var sorted = SortBlobs(blobs, sort, rdc.ImportsFichiers_Fichier, rdc.Enregistrement_EAN);
                // ThenBy(Id) breaks ties so that rows with equal sort keys keep one order from
                // call to call, and pages neither overlap nor skip rows; with from = 20 and count
                // = 10 this reads rows 21 to 30. Only the entity type and id are fetched here.
                var page = sorted.ThenBy(b => b.Id).Skip(from).Take(count).Select(b => new { b.IdTypeEntite, b.Id }).ToList();
                // The total is the ventilator's count of every matching blob, not the page size,
                // so the caller can page through the whole set.
                var result = new Result<EntiteItem>(ventilator.TotalCount, from) { Results = page.Select(b => new EntiteItem { IdTypeEntite = b.IdTypeEntite, Id = b.Id }).ToArray() };
                var rows = DataServices.BlobDataService.GetBlobList(result, rdc);
                // Set after GetBlobList so that the returned list reports the full match count and
                // this page's start, whatever GetBlobList filled in.
                rows.TotalCount = ventilator.TotalCount;
                rows.From = from;
                return new VentilatedResultList<BlobListData, BlobVentilator> { ResultList = rows, Ventilator = ventilator };
            });
        }

        /// <summary>
        /// The blobs in the order asked (by default the sending date, newest first): the batch and the ISU as the blob list shows
        /// them (those the delivery package and the file of the blob are linked to), the brands by the first long form of the brands
        /// of the records of the blob's EAN, as FilterBlobs matches them.
        /// </summary>
        public static IOrderedQueryable<BlobRow> SortBlobs(IQueryable<BlobRow> blobs, SortParam<BlobOrderBy>[] sort, IQueryable<ImportsFichiers_Fichier> fichiers, IQueryable<Enregistrement_EAN> eans)
        {
            // Only the first sort parameter is read and later ones are ignored. Ties are left to
            // the caller's ThenBy(Id).
            var first = sort != null && sort.Length > 0 ? sort[0] : SortParam.New(BlobOrderBy.QuandEnvoi, true);
            // A blob's batch is the first non-null IdLotLie among the cover, digital-copy and text
            // sub-rows of its file's package. FirstOrDefault yields null when the blob has no
            // file.
            Expression<Func<BlobRow, int?>> lot = b => fichiers.Where(f => f.Id == b.IdFichier).Select(f => f.ImportsFichiers_Valise.ImportsFichiers_ValiseCouvertures.IdLotLie
                ?? f.ImportsFichiers_Valise.ImportsFichiers_ValiseCopiesNumeriques.IdLotLie ?? f.ImportsFichiers_Valise.ImportsFichiers_ValiseTextes.IdLotLie).FirstOrDefault();
            // The ISU key follows the same pattern on the file's own cover, digital-copy and text
            // sub-rows.
            Expression<Func<BlobRow, int?>> isu = b => fichiers.Where(f => f.Id == b.IdFichier).Select(f => f.ImportsFichiers_FichierCouvertures.IdIsuLie
                ?? f.ImportsFichiers_FichierCopiesNumeriques.IdIsuLie ?? f.ImportsFichiers_FichierTextes.IdIsuLie).FirstOrDefault();
            // Min picks the alphabetically first long form among all brands of all records
            // carrying the blob's EAN. It is null when no record or brand is found.
            Expression<Func<BlobRow, string>> marque = b => eans.Where(e => e.EAN == b.Ean)
                .SelectMany(e => e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque).Min(m => m.Societe_Marque.FormeLongueVelralor);
            switch (first.Sort)
            {
                case BlobOrderBy.TypeBlob: return first.Descending ? blobs.OrderByDescending(b => b.IdTypeBlob) : blobs.OrderBy(b => b.IdTypeBlob);
                case BlobOrderBy.CategorieBlob: return first.Descending ? blobs.OrderByDescending(b => b.IdCategorie) : blobs.OrderBy(b => b.IdCategorie);
                case BlobOrderBy.Fournisseur: return first.Descending ? blobs.OrderByDescending(b => b.IdFournisseur) : blobs.OrderBy(b => b.IdFournisseur);
                case BlobOrderBy.Ean: return first.Descending ? blobs.OrderByDescending(b => b.Ean) : blobs.OrderBy(b => b.Ean);
                case BlobOrderBy.NomValise: return first.Descending ? blobs.OrderByDescending(b => b.ValiseFilename) : blobs.OrderBy(b => b.ValiseFilename);
                case BlobOrderBy.NomFichier: return first.Descending ? blobs.OrderByDescending(b => b.Filename) : blobs.OrderBy(b => b.Filename);
                case BlobOrderBy.Lot: return first.Descending ? blobs.OrderByDescending(lot) : blobs.OrderBy(lot);
                case BlobOrderBy.Isu: return first.Descending ? blobs.OrderByDescending(isu) : blobs.OrderBy(isu);
                case BlobOrderBy.Marques: return first.Descending ? blobs.OrderByDescending(marque) : blobs.OrderBy(marque);
                // Reached for QuandEnvoi and for any other BlobOrderBy value.
                default: return first.Descending ? blobs.OrderByDescending(b => b.QuandEnvoi) : blobs.OrderBy(b => b.QuandEnvoi);
            }
        }

        /// <summary>One row of the three blob tables, searched together.</summary>
        public class BlobRow
        {
            /// <summary>
            /// Tells which table Id belongs to (image, argument or table of contents). Id alone is
            /// unique only within its table, so the pair identifies a blob.
            /// </summary>
            public byte IdTypeEntite { get; set; }
            public int Id { get; set; }
            public byte IdTypeBlob { get; set; }
            public byte IdCategorie { get; set; }
            public byte IdFournisseur { get; set; }
            public DateTime QuandEnvoi { get; set; }
            /// <summary>
            /// The code the blob was delivered for, matched by equality against
            /// Enregistrement_EAN.EAN in every filter and count.
            /// </summary>
            public string Ean { get; set; }
            public string ValiseFilename { get; set; }
            public string Filename { get; set; }
            /// <summary>
            /// Null when the blob has no import file; the batch and ISU sort keys then come out
            /// null.
            /// </summary>
            public int? IdFichier { get; set; }
            /// <summary>
            /// Read through the file. A null value is treated as package 0 by both the package
            /// filter and the package count.
            /// </summary>
            public int? IdValise { get; set; }
        }

        /// <summary>
        /// The counts by type, category, supplier, package (0: none), batch and brand (the last two through the records of the
        /// blobs' EANs, as FilterBlobs applies them), with the package and brand names.
        /// </summary>
        public static BlobVentilator Ventilate(IQueryable<BlobRow> blobs, IQueryable<Enregistrement_EAN> eans,
            Func<IEnumerable<int>, IDictionary<int, string>> nomsValise, Func<IEnumerable<int>, IDictionary<int, string>> nomsMarque)
        {
            // Package counts are fetched before the names so the same keys serve both. Null
            // packages fall into key 0, which is left out of the name lookup and keeps a null
            // name.
            var valises = blobs.GroupBy(b => b.IdValise ?? 0).Select(g => new { g.Key, Count = g.Count() }).ToList();
            var noms = nomsValise(valises.Select(v => v.Key).Where(id => id != 0).ToList());
            // Each blob expands into one row per brand reached through its EAN's records that have
            // an editorial root. Distinct on (type, id, brand) counts a blob once per brand: a
            // blob whose EAN sits on two records of brand 7 adds 1 to brand 7, not 2. A blob with
            // brands 3 and 5 counts under both, so brand counts can add up to more than the total.
            var marques = blobs.SelectMany(b => eans.Where(e => e.EAN == b.Ean && e.Enregistrement_Fiche.Enregistrement_RacineEditoriale != null)
                    .SelectMany(e => e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque).Select(m => new { b.IdTypeEntite, b.Id, m.IdMarque }))
                .Distinct().GroupBy(m => m.IdMarque).Select(g => new { g.Key, Count = g.Count() }).ToList();
            var libelles = nomsMarque(marques.Select(m => m.Key).ToList());
            // Each grouping runs as its own query, and the enum casts happen in memory after
            // ToList. IdLot counts a blob once per batch found either on the fiche's single linked
            // Enregistrement_Enregistrement row or on its collection of those rows, skipping rows
            // with no batch. This is the same pair of paths the IdLot filter tests, so a batch's
            // count matches what filtering on that batch returns.
            return new BlobVentilator(blobs.Count())
            {
                TypeBlob = blobs.GroupBy(b => b.IdTypeBlob).Select(g => new { g.Key, Count = g.Count() }).ToList().Select(g => CountedId.New((TypeBlob)g.Key, g.Count)).ToList(),
                CategorieBlob = blobs.GroupBy(b => b.IdCategorie).Select(g => new { g.Key, Count = g.Count() }).ToList().Select(g => CountedId.New((CategorieBlob)g.Key, g.Count)).ToList(),
                Fournisseur = blobs.GroupBy(b => b.IdFournisseur).Select(g => new { g.Key, Count = g.Count() }).ToList().Select(g => CountedId.New((Fournisseur)g.Key, g.Count)).ToList(),
                Valise = valises.Select(v => CountedId.New(IdLibelle.New(v.Key, noms.TryGetValue(v.Key, out var nom) ? nom : null), v.Count)).ToList(),
                IdLot = blobs.SelectMany(b => eans.Where(e => e.EAN == b.Ean).Select(e => e.Enregistrement_Fiche.IdEnregistrementEnregistrement_Enregistrement)
                        .Concat(eans.Where(e => e.EAN == b.Ean).SelectMany(e => e.Enregistrement_Fiche.Enregistrement_Enregistrement))
                        .Where(ee => ee.IdLot != null).Select(ee => new { b.IdTypeEntite, b.Id, IdLot = ee.IdLot.Value }))
                    .Distinct().GroupBy(l => l.IdLot).Select(g => new { g.Key, Count = g.Count() }).ToList().Select(g => CountedId.New(g.Key, g.Count)).ToList(),
                Marque = marques.Select(m => CountedId.New(IdLibelle.New(m.Key, libelles.TryGetValue(m.Key, out var libelle) ? libelle : null), m.Count)).ToList(),
            };
        }

        /// <summary>Images, arguments and tables of contents matching the query.</summary>
        private static IQueryable<BlobRow> FilterBlobs(BlobQuery query, RefonteDataContext rdc)
        {
            // Images carry their own IdTypeBlob, while arguments and tables of contents get a
            // fixed TypeBlob constant. All three tables are projected into the same BlobRow shape
            // so that Concat can build a single query.
            IQueryable<BlobRow> blobs = rdc.Blob_Image.Select(b => new BlobRow { IdTypeEntite = TypeEntite.IdImage, Id = b.Id, IdTypeBlob = b.IdTypeBlob, IdCategorie = b.IdCategorie, IdFournisseur = b.IdFournisseur, QuandEnvoi = b.QuandEnvoi, Ean = b.Ean, ValiseFilename = b.ValiseFilename, Filename = b.Filename, IdFichier = b.IdFichier, IdValise = b.ImportsFichiers_Fichier.IdValise })
                .Concat(rdc.Blob_Argumentaire.Select(b => new BlobRow { IdTypeEntite = TypeEntite.IdArgumentaire, Id = b.Id, IdTypeBlob = (byte)TypeBlob.Argumentaire, IdCategorie = b.IdCategorie, IdFournisseur = b.IdFournisseur, QuandEnvoi = b.QuandEnvoi, Ean = b.Ean, ValiseFilename = b.ValiseFilename, Filename = b.Filename, IdFichier = b.IdFichier, IdValise = b.ImportsFichiers_Fichier.IdValise }))
                .Concat(rdc.Blob_TableDesMatieres.Select(b => new BlobRow { IdTypeEntite = TypeEntite.IdTableDesMatieres, Id = b.Id, IdTypeBlob = (byte)TypeBlob.TableDesMatières, IdCategorie = b.IdCategorie, IdFournisseur = b.IdFournisseur, QuandEnvoi = b.QuandEnvoi, Ean = b.Ean, ValiseFilename = b.ValiseFilename, Filename = b.Filename, IdFichier = b.IdFichier, IdValise = b.ImportsFichiers_Fichier.IdValise }));
            // Passes the EAN table in, which lets the public overload work on any queryables of
            // the same shape.
            return FilterBlobs(blobs, query, rdc.Enregistrement_EAN);
        }

        /// <summary>
        /// The blobs matching the query: an EAN ending in '*' is a prefix; the package is the delivery package of the blob's file
        /// (0: none); the record, ISU, batch, brand and Canadian criteria go through the records of the blob's EAN (a batch's records
        /// are those of its ISUs and those they link to; the brands are those the blob list shows; a Canadian record has a brand
        /// whose legal entity is of Canadian nationality).
        /// </summary>
        public static IQueryable<BlobRow> FilterBlobs(IQueryable<BlobRow> blobs, BlobQuery query, IQueryable<Enregistrement_EAN> enregistrementEans)
        {
            // Each criterion adds a Where clause, so all given criteria must hold together. An
            // empty collection adds no filter on its field.
            if (query.TypeBlobCollection.Count > 0)
            {
                // The enums are cast to byte so they compare with the byte columns. The list is
                // built before the query so Contains can be translated.
                var types = query.TypeBlobCollection.Select(t => (byte)t).ToList();
                blobs = blobs.Where(b => types.Contains(b.IdTypeBlob));
            }
            if (query.CategorieBlobCollection.Count > 0)
            {
                var categories = query.CategorieBlobCollection.Select(c => (byte)c).ToList();
                blobs = blobs.Where(b => categories.Contains(b.IdCategorie));
            }
            if (query.FournisseurCollection.Count > 0)
            {
                var fournisseurs = query.FournisseurCollection.Select(f => (byte)f).ToList();
                blobs = blobs.Where(b => fournisseurs.Contains(b.IdFournisseur));
            }
            // Both bounds are inclusive, and either one may be missing.
            if (query.QuandEnvoi.Min.HasValue)
                blobs = blobs.Where(b => b.QuandEnvoi >= query.QuandEnvoi.Min.Value);
            if (query.QuandEnvoi.Max.HasValue)
                blobs = blobs.Where(b => b.QuandEnvoi <= query.QuandEnvoi.Max.Value);
            // Collects exact codes from both Ean and Eans; a blob then matches any code in the
            // combined list.
            var eans = new List<string>();
            // A blank Ean counts as absent; any other value is trimmed before use.
            string ean = string.IsNullOrWhiteSpace(query.Ean) ? null : query.Ean.Trim();
            if (ean != null && ean.EndsWith("*"))
            {
                // TrimEnd removes every trailing star, so "978*" and "978**" both give the prefix
                // "978", and a lone "*" gives an empty prefix. A prefix and an exact Eans list can
                // both apply, and a blob must then pass both tests.
                string prefix = ean.TrimEnd('*');
                blobs = blobs.Where(b => b.Ean.StartsWith(prefix));
            }
            else if (ean != null)
                eans.Add(ean);
            if (query.Eans != null)
                eans.AddRange(query.Eans);
            if (eans.Count > 0)
                blobs = blobs.Where(b => eans.Contains(b.Ean));
            // An IdValise of 0 selects the blobs that have no package.
            if (query.IdValise.HasValue)
                blobs = blobs.Where(b => (b.IdValise ?? 0) == query.IdValise.Value);
            // When both are set, IdEnregistrement wins and IdIsu is ignored.
            int? idEnregistrement = query.IdEnregistrement ?? query.IdIsu;
            // A blob matches when its code is the code of one of that record's EAN rows.
            if (idEnregistrement.HasValue)
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.IdEnregistrement == idEnregistrement.Value && e.EAN == b.Ean));
            // Tests the fiche's single linked row and its collection of linked rows, the same two
            // paths Ventilate uses for IdLot.
            if (query.IdLot.HasValue)
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.EAN == b.Ean && (e.Enregistrement_Fiche.IdEnregistrementEnregistrement_Enregistrement.IdLot == query.IdLot.Value
                    || e.Enregistrement_Fiche.Enregistrement_Enregistrement.Any(ee => ee.IdLot == query.IdLot.Value))));
            // Brand ids apply only when UseIds is set and the list is not empty; otherwise the
            // text test below may apply instead. The two tests never apply together.
            var idsMarque = query.Marque.UseIds && query.Marque.Ids.Count > 0 ? query.Marque.Ids.ToList() : null;
            if (idsMarque != null)
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.EAN == b.Ean && e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.Any(m => idsMarque.Contains(m.IdMarque))));
            // Each id adds its own filter, so all of them are required. With {3, 5}, Marque.Ids
            // accepts a blob of brand 3 or brand 5, while VentilationIdMarque needs both brands.
            foreach (int idMarque in query.VentilationIdMarque)
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.EAN == b.Ean && e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.Any(m => m.IdMarque == idMarque)));
            string marque = !query.Marque.UseIds && !string.IsNullOrWhiteSpace(query.Marque.Text) ? query.Marque.Text.Trim() : null;
            // A substring match on the brand's long form, through any record of the blob's EAN.
            if (marque != null)
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.EAN == b.Ean && e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.Any(m => m.Societe_Marque.FormeLongueVelralor.Contains(marque))));
            if (query.Canadien.HasValue)
            {
                // True keeps blobs whose EAN has a record with a brand of Canadian nationality.
                // False keeps every other blob, including blobs whose EAN is on no record at all.
                bool canadien = query.Canadien.Value;
                blobs = blobs.Where(b => enregistrementEans.Any(e => e.EAN == b.Ean && e.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque
                    .Any(m => m.Societe_Marque.Societe_ActeurJuridique.IdLocaliteNationalite == Localite.IdCanada)) == canadien);
            }
            return blobs;
        }

        public IList<RechercheDouchageListData> RechercheDouchageEAN(IList<RechercheDouchageReference> references)
        {
            // The role is demanded before Run opens the data context.
            CustomPrincipal.DemandRole(Habilitation.Enregistrement.RechercheDouchage);
            return Run(rdc => DataServices.EnregistrementDataService.RechercheDouchageEAN(references, rdc));
        }

        #endregion

        #region Record data

        public IsuHeaderData GetIsuHeaderData(int idIsu, bool withIsuData)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetIsuHeaderData(idIsu, withIsuData, rdc));
        }

        public IsuData GetIsuData(int idIsu)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetIsuData(idIsu, rdc));
        }

        public OeuvreProduitData GetOeuvreProduitData(int idIsu, bool preferRedaction)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetOeuvreProduitData(idIsu, preferRedaction, rdc));
        }

        public EnregistrementSummaryData GetEnregistrementSummaryData(int idEnregistrement)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetEnregistrementSummaryData(idEnregistrement, rdc));
        }

        /// <summary>The list rows of the records, in the order asked, skipping those not found.</summary>
        public IList<EnregistrementListData> GetEnregistrementListData(IList<int> idsEnregistrement)
        {
            return Run(rdc =>
            {
                // The data service returns a dictionary keyed by record id. Order and repeats come
                // from the input list: for [5, 9, 5] with record 9 not found, the result is rows 5
                // and 5.
                var byId = DataServices.EnregistrementDataService.GetEnregistrementListData(idsEnregistrement, rdc, false);
                return (IList<EnregistrementListData>)idsEnregistrement.Where(byId.ContainsKey).Select(id => byId[id]).ToList();
            });
        }

        public IList<EnregistrementISBDData> GetISBDData(IList<int> idsEnregistrement)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetISBDData(idsEnregistrement, rdc, true));
        }

        public XMLExportData GetEnregistrementXMLExport(int idEnregistrement)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetEnregistrementXMLExport(idEnregistrement, rdc));
        }

        public IList<FondsListData> GetFondsListData(IList<int> idsEnregistrement)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetFondsListData(idsEnregistrement, rdc));
        }

        public int? GetEnregistrementMarqueIdUtilisateurSuiviPar(int idMarque)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetEnregistrementMarqueIdUtilisateurSuiviPar(idMarque, rdc));
        }

        public RechercheControleResultTree.OeuvreNode GetOeuvreMaitreTree(int idOeuvre)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetOeuvreMaitreTree(idOeuvre, rdc));
        }

        public List<RechercheControleResultTree.OeuvreNode> GetOeuvreMaitreTrees(ICollection<int> idsOeuvre)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetOeuvreMaitreTrees(idsOeuvre, rdc));
        }

        /// <summary>The summary of the record's first work (in title order) that has one; null when none has.</summary>
        public string GetOeuvreResume(int idEnregistrement)
        {
            // Null and empty summaries are excluded in the query itself, so FirstOrDefault returns
            // the lowest RangOPP among works that actually have text.
            return Run(rdc => rdc.Enregistrement_TitreMentionNumerotation
                .Where(t => t.IdEnregistrement == idEnregistrement && t.Oeuvre_Oeuvre.Resume != null && t.Oeuvre_Oeuvre.Resume != "")
                .OrderBy(t => t.RangOPP).Select(t => t.Oeuvre_Oeuvre.Resume).FirstOrDefault());
        }

        public ResumeFournisseurData GetResumeFournisseur(int idEnregistrement)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetResumeFournisseur(idEnregistrement, rdc));
        }

        #endregion

        #region EAN

        public string GetEanType(int idEnregistrement, string ean)
        {
            // Calls the static data-service helper, which takes `rdc` as its first argument,
            // unlike the instance calls above.
            return Run(rdc => EnregistrementDataService.GetEanType(rdc, idEnregistrement, ean));
        }

        public string GetIsbn10Type(int idEnregistrement, string isbn10)
        {
            return Run(rdc => EnregistrementDataService.GetIsbn10Type(rdc, idEnregistrement, isbn10));
        }

        public string GetIsbn13Type(int idEnregistrement, string isbn13)
        {
            return Run(rdc => EnregistrementDataService.GetIsbn13Type(rdc, idEnregistrement, isbn13));
        }

        /// <summary>The brands whose ISBN publisher segments cover the EAN (the segment code padded to 13 digits), with their long names (the brand's number between guillemets for one with none).</summary>
        public IList<EntiteReferenceLibelle> GetEanClassification(string ean)
        {
            return Run(rdc =>
            {
                // A segment code covers every 13-digit string between itself padded with zeros and
                // itself padded with nines. For example, code "2070" covers "2070000000000"
                // through "2070999999999". Distinct lists a brand once even when several of its
                // segments match.
                var idsMarque = rdc.Societe_LienMarqueSegmentISBN
                    .Where(ls => string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '0')) >= 0 && string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '9')) <= 0)
                    .Select(ls => ls.IdMarque).Distinct().ToList();
                var libelles = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);
                // The names are read with the indexer, and the list keeps the order of
                // `idsMarque`. A null name falls back to the brand number.
                return (IList<EntiteReferenceLibelle>)idsMarque.Select(id => new EntiteReferenceLibelle(TypeEntite.IdMarque, id, libelles[id] ?? "«" + Constants.Societe.Marque.NoCalipse(id) + "»")).ToList();
            });
        }

        /// <summary>True when DILICOM article movements for this EAN are not complete yet (nor abandoned or rejected).</summary>
        public bool CheckForWaitingMouvementsDilicom(string ean)
        {
            // The EAN is compared as given with IsbnArticle.
            return Run(rdc => rdc.ImportsDILICOM_MouvementArticle.Any(m => m.ImportsDILICOM_Article.IsbnArticle == ean && m.IdCompletion < Completion.Complete));
        }

        /// <summary>The record's EANs in rank order; for display, the code carries its type as the record card shows it.</summary>
        public IList<EanEntry> GetEanEntries(int idEnregistrement, bool forDisplay)
        {
            // GetEans materializes the rows first, so ToDisplayEAN_ISBN runs in memory and not in
            // the query.
            return Run(rdc => (IList<EanEntry>)GetEans(idEnregistrement, rdc)
                .Select(e => new EanEntry { IdEan = e.Id, Ean = forDisplay ? EnregistrementDataService.ToDisplayEAN_ISBN(e.EAN, e.Type) : e.EAN, Type = e.Type })
                .ToList());
        }

        private static List<Enregistrement_EAN> GetEans(int idEnregistrement, RefonteDataContext rdc)
        {
            // Shared by GetEanEntries and the three attachment reads; the rank order here sets the
            // order of the attachments they return.
            return rdc.Enregistrement_EAN.Where(e => e.IdEnregistrement == idEnregistrement).OrderBy(e => e.Rang).ToList();
        }

        #endregion

        #region Blobs

        /// <summary>The bytes of the image row's blob (the blob base is keyed by IdBlob); null when the row is gone.</summary>
        public byte[] GetImageBytes(int idImage, bool imagette)
        {
            // The cast to int? makes a missing row return null instead of 0. The bytes are read
            // after Run returns, through BlobDataService by IdBlob.
            int? idBlob = Run(rdc => rdc.Blob_Image.Where(b => b.Id == idImage).Select(b => (int?)b.IdBlob).SingleOrDefault());
            return idBlob.HasValue ? DataServices.BlobDataService.GetImageByIdBlob(idBlob.Value, imagette) : null;
        }

        public IDictionary<int, byte[]> GetImageListBytes(IList<int> idsImage, bool imagette, int stopAfterTotalSize)
        {
            // Ids with no image row stay in the result with null bytes, since the load callback
            // returns null for them.
            var idsBlob = Run(rdc => rdc.Blob_Image.Where(b => idsImage.Contains(b.Id)).ToDictionary(b => b.Id, b => b.IdBlob));
            return TakeUntilTotalSize(idsImage, id => idsBlob.TryGetValue(id, out int idBlob) ? DataServices.BlobDataService.GetImageByIdBlob(idBlob, imagette) : null, stopAfterTotalSize);
        }

        /// <summary>Loads the blobs in order and stops once their total size reaches the limit (the first one always comes); the client asks again for the rest.</summary>
        public static IDictionary<int, byte[]> TakeUntilTotalSize(IEnumerable<int> ids, Func<int, byte[]> load, int stopAfterTotalSize)
        {
            var result = new Dictionary<int, byte[]>();
            // The total is a long so that summing many blob sizes cannot overflow.
            long total = 0;
            // Distinct keeps a repeated id from being loaded twice.
            foreach (int id in ids.Distinct())
            {
                // The limit is tested before each load, so the blob that crosses it is still
                // included. With a limit of 100 and sizes 60, 50 and 30, the first two load (total
                // 110) and the third does not. A limit of 0 or less returns only the first blob.
                if (result.Count > 0 && total >= stopAfterTotalSize)
                    break;
                byte[] bytes = load(id);
                result[id] = bytes;
                // A null blob adds 0 to the total but still takes its key in the result.
                total += bytes == null ? 0 : bytes.Length;
            }
            return result;
        }

        public XmlData GetArgumentaireXml(int idArgumentaire)
        {
            // Single throws when no argument row has this id, whereas GetImageBytes returns null
            // in that case.
            int idBlob = Run(rdc => rdc.Blob_Argumentaire.Where(b => b.Id == idArgumentaire).Select(b => b.IdBlob).Single());
            return new XmlData(DataServices.BlobDataService.GetArgumentaireXmlByIdBlob(idBlob));
        }

        public XmlData GetTableDesMatièresXml(int idTableDesMatières)
        {
            int idBlob = Run(rdc => rdc.Blob_TableDesMatieres.Where(b => b.Id == idTableDesMatières).Select(b => b.IdBlob).Single());
            return new XmlData(DataServices.BlobDataService.GetTableDesMatièresXmlByIdBlob(idBlob));
        }

        /// <summary>Per EAN of the record: the images of this type linked to it, then those delivered for its code and not linked yet.</summary>
        public IList<EanAttachment> GetImageEntries(int idEnregistrement, TypeBlob typeBlob)
        {
            // The enum is converted once, outside the query, so the query compares against a byte.
            byte idTypeBlob = (byte)typeBlob;
            return Run(rdc =>
            {
                var eans = GetEans(idEnregistrement, rdc);
                var idsEan = eans.Select(e => e.Id).ToList();
                var codes = eans.Select(e => e.EAN).ToList();
                // Links are limited to images of this type, so a record's images of other types do
                // not appear. ToList runs before ToLookup so the BlobEntry objects are built in
                // memory.
                var linked = rdc.Enregistrement_Image.Where(l => idsEan.Contains(l.IdEAN) && l.Blob_Image.IdTypeBlob == idTypeBlob)
                    .Select(l => new { l.IdEAN, l.Id, l.DateDebut, l.IdImage, b = l.Blob_Image }).ToList()
                    .ToLookup(l => l.IdEAN, l => NewBlobEntry(l.Id, l.DateDebut, l.IdImage, l.b.ValiseFilename, l.b.Filename, l.b.IdFournisseur, l.b.QuandEnvoi, l.b.IdCategorie));
                // Delivered images are matched by code, not by link; ToAttachments removes the
                // ones already linked.
                var delivered = rdc.Blob_Image.Where(b => codes.Contains(b.Ean) && b.IdTypeBlob == idTypeBlob).ToList()
                    .ToLookup(b => b.Ean, b => NewBlobEntry(null, null, b.Id, b.ValiseFilename, b.Filename, b.IdFournisseur, b.QuandEnvoi, b.IdCategorie));
                return ToAttachments(eans, linked, delivered);
            });
        }

        public IList<EanAttachment> GetArgumentaireEntries(int idEnregistrement)
        {
            return Run(rdc =>
            {
                var eans = GetEans(idEnregistrement, rdc);
                var idsEan = eans.Select(e => e.Id).ToList();
                var codes = eans.Select(e => e.EAN).ToList();
                // This table holds only arguments, so no type filter is needed here, unlike the
                // image read.
                var linked = rdc.Enregistrement_Argumentaire.Where(l => idsEan.Contains(l.IdEAN))
                    .Select(l => new { l.IdEAN, l.Id, l.DateDebut, l.IdArgumentaire, b = l.Blob_Argumentaire }).ToList()
                    .ToLookup(l => l.IdEAN, l => NewBlobEntry(l.Id, l.DateDebut, l.IdArgumentaire, l.b.ValiseFilename, l.b.Filename, l.b.IdFournisseur, l.b.QuandEnvoi, l.b.IdCategorie));
                var delivered = rdc.Blob_Argumentaire.Where(b => codes.Contains(b.Ean)).ToList()
                    .ToLookup(b => b.Ean, b => NewBlobEntry(null, null, b.Id, b.ValiseFilename, b.Filename, b.IdFournisseur, b.QuandEnvoi, b.IdCategorie));
                return ToAttachments(eans, linked, delivered);
            });
        }

        public IList<EanAttachment> GetTableDesMatieresEntries(int idEnregistrement)
        {
            return Run(rdc =>
            {
                var eans = GetEans(idEnregistrement, rdc);
                var idsEan = eans.Select(e => e.Id).ToList();
                var codes = eans.Select(e => e.EAN).ToList();
                var linked = rdc.Enregistrement_TableDesMatieres.Where(l => idsEan.Contains(l.IdEAN))
                    .Select(l => new { l.IdEAN, l.Id, l.DateDebut, l.IdTableDesMatieres, b = l.Blob_TableDesMatieres }).ToList()
                    .ToLookup(l => l.IdEAN, l => NewBlobEntry(l.Id, l.DateDebut, l.IdTableDesMatieres, l.b.ValiseFilename, l.b.Filename, l.b.IdFournisseur, l.b.QuandEnvoi, l.b.IdCategorie));
                var delivered = rdc.Blob_TableDesMatieres.Where(b => codes.Contains(b.Ean)).ToList()
                    .ToLookup(b => b.Ean, b => NewBlobEntry(null, null, b.Id, b.ValiseFilename, b.Filename, b.IdFournisseur, b.QuandEnvoi, b.IdCategorie));
                return ToAttachments(eans, linked, delivered);
            });
        }

        /// <summary>
        /// A null `idLien` and `dateDebut` mark a blob that was delivered but is not linked.
        /// IdTable is the blob row's id, which ToAttachments uses to drop duplicates.
        /// </summary>
        private static BlobEntry NewBlobEntry(int? idLien, DateTime? dateDebut, int idTable, string valiseFilename, string filename, byte idFournisseur, DateTime quandEnvoi, byte idCategorie)
        {
            return new BlobEntry
            {
                Id = idLien, DateDebut = dateDebut, IdTable = idTable, ValiseFilename = valiseFilename, Filename = filename,
                Fournisseur = (Fournisseur)idFournisseur, QuandLivraison = quandEnvoi, CategorieBlob = (CategorieBlob)idCategorie
            };
        }

        /// <summary>One attachment an EAN: its linked blobs, then the blobs delivered for its code that are not linked to it.</summary>
        public static IList<EanAttachment> ToAttachments(IEnumerable<Enregistrement_EAN> eans, ILookup<int, BlobEntry> linked, ILookup<string, BlobEntry> delivered)
        {
            return eans.Select(e =>
            {
                // A lookup returns an empty sequence for a missing key, so an EAN with no blobs
                // still gets an attachment with an empty list.
                var entries = linked[e.Id].ToList();
                var idsLinked = new HashSet<int>(entries.Select(be => be.IdTable));
                // HashSet.Add returns false for an id already present, which drops delivered blobs
                // already linked to this EAN as well as repeats among the delivered ones. Linked
                // {12} with delivered {12, 15, 15} gives 12 (linked) then 15. A blob linked only
                // to another EAN still shows here as delivered.
                entries.AddRange(delivered[e.EAN].Where(be => idsLinked.Add(be.IdTable)));
                return new EanAttachment { IdEan = e.Id, Ean = e.EAN, Type = e.Type, Entries = entries };
            }).ToList();
        }

        public void LinkImage(int idEnregistrement, int idEan, int idImage)
        {
            // DateDebut comes from `rdc.Now`, and the string names the transaction given to
            // SubmitChanges.
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_Image.InsertOnSubmit(new Enregistrement_Image { IdEAN = idEan, IdImage = idImage, DateDebut = rdc.Now }), "Enregistrement.LinkImage");
        }

        public void UnlinkImage(int idEnregistrement, int idEan, int idLink)
        {
            // Matching on both the link id and the EAN keeps this from deleting another EAN's
            // link; Single throws when no such link exists.
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_Image.DeleteOnSubmit(rdc.Enregistrement_Image.Single(l => l.Id == idLink && l.IdEAN == idEan)), "Enregistrement.UnlinkImage");
        }

        public void LinkArgumentaire(int idEnregistrement, int idEan, int idArgumentaire)
        {
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_Argumentaire.InsertOnSubmit(new Enregistrement_Argumentaire { IdEAN = idEan, IdArgumentaire = idArgumentaire, DateDebut = rdc.Now }), "Enregistrement.LinkArgumentaire");
        }

        public void UnlinkArgumentaire(int idEnregistrement, int idEan, int idLink)
        {
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_Argumentaire.DeleteOnSubmit(rdc.Enregistrement_Argumentaire.Single(l => l.Id == idLink && l.IdEAN == idEan)), "Enregistrement.UnlinkArgumentaire");
        }

        public void LinkTableDesMatières(int idEnregistrement, int idEan, int idTableDesMatières)
        {
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_TableDesMatieres.InsertOnSubmit(new Enregistrement_TableDesMatieres { IdEAN = idEan, IdTableDesMatieres = idTableDesMatières, DateDebut = rdc.Now }), "Enregistrement.LinkTableDesMatières");
        }

        public void UnlinkTableDesMatières(int idEnregistrement, int idEan, int idLink)
        {
            Link(idEnregistrement, idEan, rdc => rdc.Enregistrement_TableDesMatieres.DeleteOnSubmit(rdc.Enregistrement_TableDesMatieres.Single(l => l.Id == idLink && l.IdEAN == idEan)), "Enregistrement.UnlinkTableDesMatières");
        }

        /// <summary>A link change on one EAN of the record, by a user who may write cover elements.</summary>
        private static void Link(int idEnregistrement, int idEan, Action<RefonteDataContext> change, string typeTransaction)
        {
            // The role is demanded before any data access, and it is the same for all six link
            // operations.
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            Run(rdc =>
            {
                // Checks that the EAN belongs to the record before the change is queued, so a
                // mismatched pair writes nothing.
                if (!rdc.Enregistrement_EAN.Any(e => e.Id == idEan && e.IdEnregistrement == idEnregistrement))
                    throw new InvalidOperationException(string.Format("L'EAN {0} n'est pas un EAN de l'enregistrement {1}.", idEan, idEnregistrement));
                // The change is only queued on `rdc`; SubmitChanges then writes it within the same
                // Run, under the given transaction name.
                change(rdc);
                rdc.SubmitChanges(typeTransaction);
            });
        }

        #endregion
    }
}
