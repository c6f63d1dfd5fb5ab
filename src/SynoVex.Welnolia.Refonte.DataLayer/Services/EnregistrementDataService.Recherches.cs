/*
 * Runs the record service's searches for the AppLayer on a RefonteDataContext. Title text is
 * matched by raw SQL that casts XML columns to nvarchar(max) and applies LIKE. The resulting id
 * sets are intersected or joined with LINQ queries on ids, which run in chunks of ChunkSize.
 * SearchTitreForme and SearchRechercheControle build result trees with capped roots and truncation
 * flags. The record search goes through an EnregistrementSearch that CreateSearch wires to this
 * context; it selects once and then sorts, pages or counts that selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>The record, title-form and title-check searches of the AppLayer, on the tables (titles are searched in their XML text).</summary>
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>Ids whose XML column, read as text, contains the words; the SQL is fixed, the text a parameter.</summary>
        private static HashSet<int> IdsWhereXmlContains(RefonteDataContext rdc, string table, string idColumn, string xmlColumn, string text)
        {
            // Table and column names are concatenated into the statement; every caller here passes
            // literal names.
            string sql = "select " + idColumn + " from " + table + " where cast(" + xmlColumn + " as nvarchar(max)) like {0}";
            // Example: the text " petit prince " gives the pattern %petit%prince%, which matches
            // the words in that order with anything between them. Unlike LikePattern, this does
            // not escape '%', '_' or '[' in the text, so they keep their LIKE meaning.
            return new HashSet<int>(rdc.ExecuteQuery<int>(sql, "%" + text.Trim().Replace(' ', '%') + "%"));
        }

        /// <summary>The digits of a NoCalipse ("TDF12" gives 12), or null.</summary>
        public static int? IdFromNoCalipse(string noCalipse)
        {
            // Digits are kept wherever they stand: "A1B2" gives 12, while null or a text with no
            // digits gives an empty string.
            var digits = new string((noCalipse ?? "").Where(char.IsDigit).ToArray());
            int id;
            // TryParse fails on an empty string or on digits beyond the int range, and both cases
            // return null.
            return int.TryParse(digits, out id) ? id : (int?)null;
        }

        #region TitreForme

        /// <summary>
        /// The title-form filters are composed on one IQueryable and sent to SQL only at the Take
        /// below. The exposition ids are gathered separately, as a set, from raw SQL and link
        /// tables.
        /// </summary>
        public TitreFormeResultTree SearchTitreForme(TitreFormeQuery query, RefonteDataContext rdc)
        {
            byte idCategorie = (byte)query.Categorie;
            IQueryable<TitreForme_TitreForme> titresFormes = rdc.TitreForme_TitreForme.Where(tf => tf.IdCategorie == idCategorie);
            // A NoCalipse with no digits adds no filter.
            int? idTitreForme = IdFromNoCalipse(query.NoCalipseTitreForme);
            if (idTitreForme.HasValue)
                titresFormes = titresFormes.Where(tf => tf.Id == idTitreForme.Value);
            if (query.CollectiviteAccueil.Ids.Count > 0)
            {
                var ids = query.CollectiviteAccueil.Ids.ToList();
                // Title forms without a host collectivity never match this filter.
                titresFormes = titresFormes.Where(tf => tf.IdCollectiviteAccueil != null && ids.Contains(tf.IdCollectiviteAccueil.Value));
            }
            if (query.PersonnePhysique.Ids.Count > 0)
            {
                var ids = query.PersonnePhysique.Ids.ToList();
                titresFormes = titresFormes.Where(tf => tf.IdPersonne != null && ids.Contains(tf.IdPersonne.Value));
            }
            if (!string.IsNullOrWhiteSpace(query.Ville))
                titresFormes = titresFormes.Where(tf => tf.Ville.Contains(query.Ville.Trim()));
            if (!string.IsNullOrWhiteSpace(query.DateDe))
                titresFormes = titresFormes.Where(tf => string.Compare(tf.Date, query.DateDe.Trim()) >= 0);
            if (!string.IsNullOrWhiteSpace(query.DateA))
                titresFormes = titresFormes.Where(tf => string.Compare(tf.Date, query.DateA.Trim()) <= 0);

            // Exposition criteria narrow the expositions; without any, only the title forms are asked for.
            HashSet<int> idsExposition = null;
            // Each criterion narrows the set through Intersect, and the first one to apply starts
            // the set. Example: NoCalipse gives {5} and the title gives {5, 8}, so 5 remains.
            int? idExposition = IdFromNoCalipse(query.NoCalipseExposition);
            if (idExposition.HasValue)
                idsExposition = new HashSet<int> { idExposition.Value };
            if (!string.IsNullOrWhiteSpace(query.Titre))
                idsExposition = Intersect(idsExposition, IdsWhereXmlContains(rdc, "TitreForme.Exposition", "Id", "Titre", query.Titre));
            if (query.CollectiviteOrganisatrice.Ids.Count > 0)
            {
                var ids = query.CollectiviteOrganisatrice.Ids.ToList();
                idsExposition = Intersect(idsExposition, new HashSet<int>(rdc.TitreForme_LiaisonCollectiviteOrganisatrice.Where(l => ids.Contains(l.IdCollectivite)).Select(l => l.IdExposition)));
            }

            // The query runs here, capped at sixteen times the work-root maximum.
            var result = new TitreFormeResult { IdTitreFormeSet = titresFormes.Select(tf => tf.Id).Take(MaxOeuvreRootsInResultTree * 16).ToList() };
            // A null set means there was no exposition criterion, and IdExpositionSet stays unset.
            // An empty set means the criteria matched nothing, and it is passed on as an empty
            // list.
            if (idsExposition != null)
                result.IdExpositionSet = idsExposition.ToList();
            return ConvertTitreFormeResult(result, rdc);
        }

        /// <summary>
        /// A null set stands for no restriction, so the other set is returned as it is; otherwise
        /// the first set is narrowed in place and returned.
        /// </summary>
        private static HashSet<int> Intersect(HashSet<int> set, HashSet<int> other)
        {
            if (set == null)
                return other;
            set.IntersectWith(other);
            return set;
        }

        #endregion

        #region RechercheControle

        /// <summary>
        /// The title check: works whose title holds one of the titles (and, when authors are given, credited to one
        /// of them), and the records carrying the EAN or one of the titles, as a tree of works, periodical series and
        /// records. Roots are truncated to the usual maxima.
        /// </summary>
        public RechercheControleResultTree SearchRechercheControle(RechercheControleQuery query, RefonteDataContext rdc)
        {
            // Blank titles and authors are dropped, and null lists count as empty. Authors are
            // trimmed here; titles are trimmed later, inside IdsWhereXmlContains.
            var titres = (query.Titres ?? new List<string>()).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
            var auteurs = (query.Auteurs ?? new List<string>()).Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => a.Trim()).ToList();

            var idsOeuvre = new HashSet<int>();
            var idsEnregistrement = new HashSet<int>();
            // Titles are combined with OR: a work or record matching any one title is kept.
            foreach (var titre in titres)
            {
                idsOeuvre.UnionWith(IdsWhereXmlContains(rdc, "Oeuvre.Oeuvre", "Id", "Titre", titre));
                idsEnregistrement.UnionWith(IdsWhereXmlContains(rdc, "Enregistrement.TitreMentionNumerotation", "IdEnregistrement", "Titre", titre));
            }
            // Authors only narrow title hits and are ignored when there are no titles. A work
            // stays when a record author link, whose nominal form contains one of the authors,
            // points to it through its work author link.
            if (auteurs.Count > 0 && titres.Count > 0)
            {
                var idsOeuvreAuteur = new HashSet<int>();
                foreach (var auteur in auteurs)
                    idsOeuvreAuteur.UnionWith(rdc.Enregistrement_LiaisonAuteur.Where(la => la.FormeNominale.Contains(auteur)).Select(la => la.Oeuvre_LiaisonAuteur.IdOeuvre));
                idsOeuvre.IntersectWith(idsOeuvreAuteur);
                // Record ids are checked in chunks of ChunkSize; each chunk keeps the records with
                // at least one author link that contains one of the authors.
                idsEnregistrement.IntersectWith(new HashSet<int>(idsEnregistrement.AsChunks(ChunkSize)
                    .SelectMany(chunk => rdc.Enregistrement_LiaisonAuteur.Where(la => chunk.Contains(la.IdEnregistrement) && auteurs.Any(a => la.FormeNominale.Contains(a))).Select(la => la.IdEnregistrement).ToList())));
            }
            // EAN hits are added after the author narrowing, so they are not filtered by author.
            if (!string.IsNullOrWhiteSpace(query.Ean))
                idsEnregistrement.UnionWith(GetIdEnregistrementsFromEAN(rdc, query.Ean.Trim()));

            // Works: by category, source and supplier as asked.
            var oeuvres = idsOeuvre.AsChunks(ChunkSize).SelectMany(chunk => rdc.Oeuvre_Oeuvre.Where(o => chunk.Contains(o.Id))
                .Select(o => new { o.Id, o.IdCategorie, o.IdSource, o.IdFournisseur }).ToList()).ToList();
            // OnlyOpp keeps only works with the OPP category id. A null or empty source or
            // supplier collection sets no filter on that field.
            idsOeuvre = new HashSet<int>(oeuvres
                .Where(o => !query.OnlyOpp || o.IdCategorie == Constants.Oeuvre.Categorie.IdOPP)
                .Where(o => query.SourceCollection == null || query.SourceCollection.Count == 0 || query.SourceCollection.Contains((Constants.Global.Source)o.IdSource))
                .Where(o => query.FournisseurCollection == null || query.FournisseurCollection.Count == 0 || query.FournisseurCollection.Contains((Constants.Systeme.Fournisseur)o.IdFournisseur))
                .Select(o => o.Id));
            // When works are not requested, the set is emptied after filtering. No work roots are
            // built, so every record remains free for the periodical and standalone roots.
            if (!query.IncludeOeuvres)
                idsOeuvre.Clear();

            // Records: by source and supplier, then as nodes with their brands and series for the ventilators.
            idsEnregistrement = new HashSet<int>(idsEnregistrement.AsChunks(ChunkSize).SelectMany(chunk => rdc.Enregistrement_Fiche
                .Where(f => chunk.Contains(f.IdEnregistrement)).Select(f => new { f.IdEnregistrement, f.IdSource, f.IdFournisseur }).ToList())
                .Where(f => query.SourceCollection == null || query.SourceCollection.Count == 0 || query.SourceCollection.Contains((Constants.Global.Source)f.IdSource))
                .Where(f => query.FournisseurCollection == null || query.FournisseurCollection.Count == 0 || query.FournisseurCollection.Contains((Constants.Systeme.Fournisseur)f.IdFournisseur))
                .Select(f => f.IdEnregistrement));
            // The digital, brand and series tests below read the nodes after
            // FillEnregistrementNodes has run on them.
            var nodes = idsEnregistrement.Select(id => new RechercheControleResultTree.EnregistrementNode(id, true)).ToList();
            FillEnregistrementNodes(rdc, nodes, new Dictionary<int, string>(), new Dictionary<int, string[]>());
            // A non-empty brand or series ventilation list keeps only records with at least one
            // listed brand or series. These tests do not narrow idsEnregistrement, which is what
            // CreateRevueNodes receives later.
            nodes = nodes.Where(n => (!query.OnlyNonNumerique || n.IdFormatFichier == null)
                                     && (query.VentilationIdMarque.Count == 0 || n.Marques.Any(m => query.VentilationIdMarque.Contains(m.Id)))
                                     && (query.VentilationIdSerie.Count == 0 || n.Series.Any(s => query.VentilationIdSerie.Contains(s.Id)))).ToList();
            // Facet counts are taken on the filtered nodes.
            var marqueVentilator = Ventilate(nodes.SelectMany(n => n.Marques));
            var serieVentilator = Ventilate(nodes.SelectMany(n => n.Series));

            // Work roots (masters first) carry the records filed under them.
            var idOeuvreToNode = new Dictionary<int, RechercheControleResultTree.OeuvreNode>();
            var oeuvreRoots = CreateSummaryNodes(idOeuvreToNode, idsOeuvre, rdc);
            // The truncation flag is taken before Take cuts the roots to the maximum.
            bool oeuvresTruncated = oeuvreRoots.Count > MaxOeuvreRootsInResultTree;
            oeuvreRoots = oeuvreRoots.Take(MaxOeuvreRootsInResultTree).ToList();
            // The map is rebuilt from the kept roots only, so records are attached only to works
            // that stay in the tree.
            idOeuvreToNode.Clear();
            RebuildIdOeuvreToNode(idOeuvreToNode, oeuvreRoots);
            if (idOeuvreToNode.Count > 0)
                FillOeuvreNodes(rdc, idsOeuvre, idOeuvreToNode);
            // remaining holds the records not yet placed under a work; they later become
            // periodical or standalone roots.
            var remaining = new HashSet<int>(nodes.Select(n => n.IdEnregistrement));
            var nodeById = nodes.ToDictionary(n => n.IdEnregistrement);
            foreach (var chunk in nodes.Select(n => n.IdEnregistrement).AsChunks(ChunkSize))
            {
                foreach (var t in rdc.Enregistrement_TitreMentionNumerotation.Where(t => chunk.Contains(t.IdEnregistrement)).Select(t => new { t.IdEnregistrement, t.IdOeuvre }).ToList())
                {
                    RechercheControleResultTree.OeuvreNode oeuvreNode;
                    // A record with several title rows can join several works. The Contains check
                    // avoids adding it twice to the same work, and the record leaves remaining at
                    // its first placement.
                    if (idOeuvreToNode.TryGetValue(t.IdOeuvre, out oeuvreNode) && !oeuvreNode.Enregistrements.Contains(nodeById[t.IdEnregistrement]))
                    {
                        oeuvreNode.Enregistrements.Add(nodeById[t.IdEnregistrement]);
                        remaining.Remove(t.IdEnregistrement);
                    }
                }
            }

            // Periodicals gather their issues under their series; what is left stands alone.
            var revueRoots = new List<RechercheControleResultTree.SerieRevueNode>();
            if (query.IncludeRevues)
            {
                // CreateRevueNodes receives remaining, which is read again afterwards to pick the
                // standalone record roots.
                var revueEnregistrements = CreateRevueNodes(rdc, new HashSet<int>(), idsEnregistrement, remaining, revueRoots).ToList();
                FillEnregistrementNodes(rdc, revueEnregistrements, new Dictionary<int, string>(), new Dictionary<int, string[]>());
                FillRevueNodes(rdc, new HashSet<int>(), revueRoots);
            }
            // Without IncludeRevues the list is empty and the flag is false.
            bool revuesTruncated = revueRoots.Count > MaxSerieRevueRootsInResultTree;
            // Standalone roots are the filtered nodes still in remaining, and they are built only
            // when products are requested.
            var enregistrementRoots = query.IncludeProduits ? nodes.Where(n => remaining.Contains(n.IdEnregistrement)).ToList() : new List<RechercheControleResultTree.EnregistrementNode>();
            bool enregistrementsTruncated = enregistrementRoots.Count > MaxEnregistrementRootsInResultTree;

            // Each root list is cut to its maximum here, while its flag tells whether more
            // existed. nodes.Count, the filtered record count, is passed as the total.
            return new RechercheControleResultTree(oeuvreRoots, oeuvresTruncated,
                revueRoots.Take(MaxSerieRevueRootsInResultTree).ToList(), revuesTruncated,
                enregistrementRoots.Take(MaxEnregistrementRootsInResultTree).ToList(), enregistrementsTruncated, nodes.Count,
                marqueVentilator, serieVentilator);
        }

        private static IList<CountedId<IdLibelle<int>>> Ventilate(IEnumerable<IdLibelle<int>> items)
        {
            // Example: brands A, B, A give A counted 2, then B counted 1. Each label comes from
            // the first item seen, and equal counts keep first-seen order because
            // OrderByDescending is stable.
            return items.GroupBy(i => i.Id).Select(g => CountedId.New(g.First(), g.Count())).OrderByDescending(c => c.Count).ToList();
        }

        #endregion

        #region Enregistrement

        /// <summary>Subject heading tables (category table, its id column, its forms' prefix): a heading matches when one of its forms holds the text.</summary>
        private static readonly string[][] s_MatiereFormeTables =
        {
            new[] { "Matiere.AutoriteNomCommun", "IdNomCommun", "Matiere.NomCommun" },
            new[] { "Matiere.AutoriteGeographique", "IdGeographique", "Matiere.Geographique" },
            new[] { "Matiere.AutoriteChronologique", "IdChronologique", "Matiere.Chronologique" },
            new[] { "Matiere.AutoriteGenreForme", "IdGenreForme", "Matiere.GenreForme" },
            new[] { "Matiere.AutoriteOeuvre", "IdOeuvre", "Matiere.Oeuvre" },
            new[] { "Matiere.AutoriteSerie", "IdSerie", "Matiere.Serie" },
            new[] { "Matiere.AutoritePersonne", "IdPersonne", "Personne." },
            new[] { "Matiere.AutoriteCollectivite", "IdCollectivite", "Collectivite." },
        };

        /// <summary>The record search's text SQL: the ids of the records whose title, series title or subject heading is LIKE {0}.</summary>
        private static readonly Dictionary<string, string> s_TextSql = new Dictionary<string, string>
        {
            { "Titre", "select IdEnregistrement from Enregistrement.TitreMentionNumerotation where Titre.value('.', 'nvarchar(max)') like {0}" },
            { "Serie", "select ls.IdEnregistrement from Enregistrement.LiaisonSerie ls join Serie.Appellation a on a.IdSerie = ls.IdSerie where a.Titre.value('.', 'nvarchar(max)') like {0}" },
            { "Matiere", "select lm.IdEnregistrement from Enregistrement.LiaisonMatiere lm join (" + string.Join(" union ", s_MatiereFormeTables.Select(t => string.Format(
                  "select a.IdAutorite from {0} a where exists (select 1 from {2}Forme f where f.{1} = a.{1} and f.Forme.value('.', 'nvarchar(max)') like {{0}})", t[0], t[1], t[2])))
              + ") m(Id) on m.Id in (lm.IdMatiere1, lm.IdMatiere2, lm.IdMatiere3, lm.IdMatiere4, lm.IdMatiere5, lm.IdMatiere6)" },
        };

        /// <summary>The LIKE pattern of a searched text: its words anywhere, '*' any text, the LIKE wildcards taken literally.</summary>
        public static string LikePattern(string text)
        {
            // '[' is escaped first, so the brackets added for '%' and '_' are not escaped again.
            // Example: "50% *rouge" becomes %50[%]%%rouge%.
            return "%" + text.Trim().Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]").Replace('*', '%').Replace(' ', '%') + "%";
        }

        /// <summary>The record search on this context.</summary>
        public EnregistrementSearch CreateSearch(RefonteDataContext rdc)
        {
            // The callbacks close over rdc, which ties the search to this context. TextIds accepts
            // "Titre", "Serie" or "Matiere" and throws KeyNotFoundException for any other kind.
            // The single pattern binds {0}, which the Matiere statement repeats in each union
            // branch.
            return new EnregistrementSearch(new EnregistrementSearchSource
            {
                Fiches = rdc.Enregistrement_Fiche,
                Indexation = indexationDataService,
                TextIds = (kind, text) => new HashSet<int>(rdc.ExecuteQuery<int>(s_TextSql[kind], LikePattern(text))),
                ProduitResultat = id => ResultatProduit(id, rdc),
                DossierQuery = id => DossierQuery(id, rdc),
                Labels = (typeEntite, ids) => Labels(typeEntite, ids, rdc),
            });
        }

        /// <summary>The records of a product's result (Produit.Resultat, serialized ids).</summary>
        public static int[] ResultatProduit(int idResultat, RefonteDataContext rdc)
        {
            // Single throws when no row, or more than one, has this id; a null Resultat gives an
            // empty array.
            var resultat = rdc.Produit_Resultat.Single(r => r.Id == idResultat).Resultat;
            return resultat == null ? new int[0] : SerializationHelper.ConvertFromBinary<int[]>(resultat);
        }

        /// <summary>The query a Livres Hebdo dossier is made by: each query of its rubric on the dossier's dates, as the client builds it (InitializeDossierLH).</summary>
        public static EnregistrementQuery DossierQuery(int idPlanningDossier, RefonteDataContext rdc)
        {
            // Single throws when the dossier does not exist.
            var dossier = rdc.LivresHebdo_PlanningDossier.Single(d => d.Id == idPlanningDossier);
            var query = new EnregistrementQuery { Parameters = new List<EnregistrementQuery.QueryParameters>() };
            // The rubric's stored queries are read in Rang order. Each one is deserialized, copied
            // through the QueryParameters constructor, and set to the dossier's dates and
            // IdPaysMarche. The query's Parameters keep that order.
            foreach (var requete in rdc.LivresHebdo_RequeteSujetRubrique.Where(r => r.IdSujetRubrique == dossier.IdSujetRubrique).OrderBy(r => r.Rang).Select(r => r.Requete).ToList())
            {
                var parameters = new EnregistrementQuery.QueryParameters(SerializationHelper.ConvertFromBinary<EnregistrementQuery.QueryParameters>(requete));
                parameters.InitializeDossierLH(dossier.Du, dossier.Au, IdPaysMarche);
                query.Parameters.Add(parameters);
            }
            return query;
        }

        /// <summary>Sort labels of works (full title), series (title) and distributors (classing form).</summary>
        private IDictionary<int, string> Labels(byte typeEntite, ICollection<int> ids, RefonteDataContext rdc)
        {
            var labels = new Dictionary<int, string>();
            // Ids are read in chunks of EnregistrementSearch.ChunkSize. Any type that is neither a
            // work nor a series is read as a legal-entity label. Series and legal-entity lookups
            // return arrays, and the second item is taken.
            foreach (var chunk in ids.AsChunks(EnregistrementSearch.ChunkSize).Select(c => c.ToList()))
            {
                if (typeEntite == Constants.Global.TypeEntite.IdOeuvre)
                    foreach (var kv in oeuvreDataService.GetFullTitre(chunk, rdc))
                        labels[kv.Key] = kv.Value;
                else if (typeEntite == Constants.Global.TypeEntite.IdSerie)
                    foreach (var kv in SerieDataService.GetIssnTitresAutorites(chunk, rdc))
                        labels[kv.Key] = kv.Value[1];
                else
                    foreach (var kv in ActeurJuridiqueDataService.GetAJLibelleReferenceActive(chunk, rdc))
                        labels[kv.Key] = kv.Value[1];
            }
            return labels;
        }

        /// <summary>
        /// The record search with its facets: the counts cover every record found, the rows are one page in the asked order
        /// (EnregistrementSearch tells how the query is read).
        /// </summary>
        public VentilatedResultList<EnregistrementListData, EnregistrementVentilator> SearchAndVentilate(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort,
            int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // The selection is computed once and shared by the facets and the page; the total
            // comes from the ventilator's count.
            var search = CreateSearch(rdc);
            var selection = search.Select(query);
            var ventilator = search.Ventilate(selection, orderBy);
            return new VentilatedResultList<EnregistrementListData, EnregistrementVentilator>
            {
                ResultList = Page(search, selection, sort, from, count, ventilator.TotalCount, rdc),
                Ventilator = ventilator
            };
        }

        /// <summary>The record search without facets: one page in the asked order.</summary>
        public ResultList<EnregistrementListData> Search(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, int from, int count, RefonteDataContext rdc)
        {
            var search = CreateSearch(rdc);
            var selection = search.Select(query);
            // Here the total is the selection's own count.
            return Page(search, selection, sort, from, count, selection.Count, rdc);
        }

        /// <summary>The ids of every record the query finds, in the asked order.</summary>
        public List<int> SearchIds(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, RefonteDataContext rdc)
        {
            var search = CreateSearch(rdc);
            // Passing int.MaxValue as the count returns the whole sorted selection.
            return search.SortedIds(search.Select(query), sort, 0, int.MaxValue);
        }

        private ResultList<EnregistrementListData> Page(EnregistrementSearch search, EnregistrementSearch.Selection selection, SortParam<EnregistrementOrderBy>[] sort,
            int from, int count, int totalCount, RefonteDataContext rdc)
        {
            // Only this page's ids are sorted out of the selection and read as rows.
            var pageIds = search.SortedIds(selection, sort, from, count);
            var rows = GetEnregistrementListData(pageIds, rdc, false);
            // Rows keep the pageIds order. An id without a row is dropped, so a page can be
            // shorter than count while TotalCount stays unchanged.
            return new ResultList<EnregistrementListData>(pageIds.Where(rows.ContainsKey).Select(id => rows[id]).ToList()) { TotalCount = totalCount, From = from };
        }

        #endregion
    }
}
