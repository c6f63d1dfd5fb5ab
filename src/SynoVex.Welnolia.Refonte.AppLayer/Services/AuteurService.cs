/*
 * Searches authors, counts their facets, and builds the list lines and authority-form labels that
 * the search screens show. Both searches first call FindRows, which applies the criteria in three
 * passes: a LINQ filter over the authors, raw SQL id sets for criteria held in XML columns
 * (intersected with each other), and an in-memory check on status and dates. Next, Sort orders the
 * whole match list in memory. Then Page loads only the authors of the requested page and maps each
 * one through AuteurFicheDataLayer. SearchAndVentilate also fills each Row's languages and
 * contributions before it counts facets over every matching row, not just the page. Each public
 * entry point does its work inside Run with a RefonteDataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Query.Auteur;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Authors: search, record card data, list line, authority forms.</summary>
    public class AuteurService : ServiceBase, IAuteurService
    {
        public AuteurData GetAuteurData(int idAuteur)
        {
            // The work is delegated to the author data service, using the context that Run
            // supplies.
            return Run(rdc => DataServices.AuteurDataService.GetAuteurData(idAuteur, rdc));
        }

        public AuteurListData GetFiche(int idAuteur)
        {
            // Single throws if no author has this id. The line is built the same way as each row
            // of a search page, with the list format and no highlighted forms.
            return Run(rdc => ToListData(new AuteurFicheDataLayer(rdc.Auteur_Auteur.Single(a => a.Id == idAuteur),
                AuteurFicheDataLayer.Format.Liste, DataServices.GlobalDataService, null)));
        }

        public Dictionary<int, string> GetFormesAutorites(ICollection<int> idsAuteur)
        {
            // Only the label of each form is kept. An id for which the data service returns no
            // form gets no entry in the dictionary.
            return Run(rdc => FormesAutorites(idsAuteur, rdc).ToDictionary(kv => kv.Key, kv => kv.Value.Libelle));
        }

        public ResultList<AuteurListData> Search(AuteurQuery query, SortParam<AuteurOrderBy>[] sort, int from, int count)
        {
            // The steps run in this order: find every matching row, sort them all, then build only
            // the requested slice. The total count therefore covers every match, not just the
            // page.
            return Run(rdc => Page(Sort(FindRows(query, rdc), sort, rdc), from, count, query, rdc));
        }

        public VentilatedResultList<AuteurListData, AuteurVentilator> SearchAndVentilate(AuteurQuery query, SortParam<AuteurOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc =>
            {
                // The rows are found once. The full list feeds the facets and the sorted list
                // feeds the page, so both agree on the same matches.
                var rows = FindRows(query, rdc);
                // This relies on each author appearing once in rows, because ToDictionary throws
                // on a duplicate id. The rows are then filled in place through this index.
                var byId = rows.ToDictionary(r => r.Id);
                // The ids are taken in chunks from MatiereService.Chunks, so each Contains below
                // lists one chunk's ids instead of every match.
                foreach (var chunk in MatiereService.Chunks(byId.Keys))
                {
                    // Each ?? chain takes the person's value, else the collectivité's, else the
                    // congrès'. The local record and the ObvoLio notice are read separately, so
                    // both can count.
                    foreach (var l in rdc.Auteur_Auteur.Where(a => chunk.Contains(a.Id)).Select(a => new
                    {
                        a.Id,
                        Ecriture = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdLanguesEcriture ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdLanguesEcriture ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdLanguesEcriture,
                        EcritureObvoLio = a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.ObvoLio_Personne.IdLanguesEcriture ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.IdLanguesEcriture ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.ObvoLio_Congres.IdLanguesEcriture,
                        Traduction = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdLanguesTraduction ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdLanguesTraduction ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdLanguesTraduction,
                        TraductionObvoLio = a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.ObvoLio_Personne.IdLanguesTraduction ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.IdLanguesTraduction ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.ObvoLio_Congres.IdLanguesTraduction,
                    }).ToList())
                    {
                        // Union merges the local and ObvoLio lists without repeats. For example,
                        // local [3, 7] and ObvoLio [7, 9] give [3, 7, 9].
                        byId[l.Id].LanguesEcriture = GlobalDataService.IdLanguesXmlToList(l.Ecriture, true).Union(GlobalDataService.IdLanguesXmlToList(l.EcritureObvoLio, true)).ToList();
                        byId[l.Id].LanguesTraduction = GlobalDataService.IdLanguesXmlToList(l.Traduction, true).Union(GlobalDataService.IdLanguesXmlToList(l.TraductionObvoLio, true)).ToList();
                    }
                    // Work links and series links are each loaded, then joined in memory. A code
                    // repeated across several links stays repeated here; the multi-value Ventilate
                    // removes repeats per row.
                    var contributions = rdc.Oeuvre_LiaisonAuteur.Where(l => chunk.Contains(l.IdAuteur)).Select(l => new { l.IdAuteur, l.IdCodeContribution }).ToList()
                        .Concat(rdc.Serie_LiaisonAuteur.Where(l => chunk.Contains(l.IdAuteur)).Select(l => new { l.IdAuteur, l.IdCodeContribution }).ToList());
                    // An author with no work or series link keeps the empty array that Row starts
                    // with, so it adds nothing to the contribution facet.
                    foreach (var g in contributions.GroupBy(l => l.IdAuteur))
                        byId[g.Key].Contributions = g.Select(l => l.IdCodeContribution).ToList();
                }
                // Sort returns a new list, so rows keeps its found order for the facet counts
                // below.
                var result = Page(Sort(rows, sort, rdc), from, count, query, rdc);
                return new VentilatedResultList<AuteurListData, AuteurVentilator> { ResultList = result, Ventilator = Ventilator(rows, orderBy) };
            });
        }

        /// <summary>
        /// The facets of the rows, on the rules the criteria they set filter on: rapprochement as the list shows it
        /// (2 rapproché, 1 non rapproché); languages, the local record's and the ObvoLio one's; contribution codes on works and series.
        /// </summary>
        public static AuteurVentilator Ventilator(List<Row> rows, VentilateOrderBy orderBy)
        {
            // Every facet counts all matching rows, not only the page. IdCategorie is cast to
            // byte? so that the non-nullable column fits the nullable overload, where nothing is
            // dropped for it.
            return new AuteurVentilator
            {
                TotalCount = rows.Count,
                Source = Ventilate(rows, r => r.IdSource, orderBy),
                IdNationalite = Ventilate(rows, r => r.IdNationalite, orderBy),
                IdSexe = Ventilate(rows, r => r.IdSexe, orderBy),
                IdLangueEcriture = Ventilate(rows, r => r.LanguesEcriture, orderBy),
                IdLangueTraduite = Ventilate(rows, r => r.LanguesTraduction, orderBy),
                IdCategorie = Ventilate(rows, r => (byte?)r.IdCategorie, orderBy),
                IdCodeContribution = Ventilate(rows, r => r.Contributions, orderBy),
                IdGenreCollectivite = Ventilate(rows, r => r.IdGenreCollectivite, orderBy),
                IdGenreCongres = Ventilate(rows, r => r.IdGenreCongres, orderBy),
                IdRapprochement = Ventilate(rows, r => (byte?)(r.Rapproche ? Constants.Global.Rapprochement.IdRapproche : Constants.Global.Rapprochement.IdNonRapproche), orderBy),
            };
        }

        /// <summary>One matching author with the values the facets and sorts read.</summary>
        public class Row
        {
            /// <summary>
            /// The author's own id, used to join the facet data, the authority forms and the page
            /// load.
            /// </summary>
            public int Id;
            public byte IdCategorie;
            /// <summary>
            /// Each value comes from the linked person, else the collectivité, else the congrès
            /// (see Project). It is null when none of them carries it. IdSexe comes only from a
            /// person, and each genre comes only from its own kind.
            /// </summary>
            public byte? IdSource, IdEtat, IdStatut, IdSexe, IdGenreCollectivite, IdGenreCongres, NiveauLiaisonObvoLio;
            public int? IdNationalite;
            /// <summary>
            /// True when the first QuandRapprochement found along the person, collectivité, congrès
            /// chain is set.
            /// </summary>
            public bool Rapproche;
            /// <summary>Birth or start and death or end dates, the local record's and the ObvoLio one's.</summary>
            public string DateDebut, DateDebutObvoLio, DateFin, DateFinObvoLio;
            /// <summary>Filled for the facets only.</summary>
            public IList<short> LanguesEcriture = new short[0], LanguesTraduction = new short[0], Contributions = new short[0];
        }

        /// <summary>Facet counts of the rows (null values left out), by count or by id.</summary>
        public static ICollection<CountedId<T>> Ventilate<TRow, T>(IEnumerable<TRow> rows, Func<TRow, T?> key, VentilateOrderBy orderBy) where T : struct
        {
            // Null keys are dropped before grouping. For example, keys [1, 2, null, 1] give (1,
            // count 2) and (2, count 1).
            var counted = rows.Select(key).Where(k => k.HasValue).GroupBy(k => k.Value).Select(g => CountedId.New(g.Key, g.Count()));
            // When sorting by count, ties go in ascending id order so the list is stable.
            // Otherwise the list is sorted by id alone.
            return (orderBy == VentilateOrderBy.Count ? counted.OrderByDescending(c => c.Count).ThenBy(c => c.Id) : counted.OrderBy(c => c.Id)).ToList();
        }

        /// <summary>Facet counts of values a row holds several of, the row counted once for each.</summary>
        public static ICollection<CountedId<T>> Ventilate<TRow, T>(IEnumerable<TRow> rows, Func<TRow, IEnumerable<T>> keys, VentilateOrderBy orderBy) where T : struct
        {
            // Distinct is applied per row, so a row listing language 3 twice adds one to 3. The
            // flattened values then reuse the single-value counting, and none of them is null.
            return Ventilate(rows.SelectMany(r => keys(r).Distinct()), k => (T?)k, orderBy);
        }

        internal static Dictionary<int, AuteurDataService.FormeAutorite> FormesAutorites(IEnumerable<int> idsAuteur, RefonteDataContext rdc)
        {
            // Distinct means each id is asked for once. If a key came back from two chunks, the
            // later value would replace the earlier one.
            var formes = new Dictionary<int, AuteurDataService.FormeAutorite>();
            // The chunks keep each call to the data service to one bounded set of ids.
            foreach (var chunk in MatiereService.Chunks(idsAuteur.Distinct()))
            {
                foreach (var kv in AuteurDataService.GetFormesAutorites(chunk, true, rdc, false))
                {
                    formes[kv.Key] = kv.Value;
                }
            }
            return formes;
        }

        private static List<Row> FindRows(AuteurQuery query, RefonteDataContext rdc)
        {
            // Nothing runs yet. The filter stays a query until Project is enumerated below.
            var filtered = Filter(rdc.Auteur_Auteur, query);
            // A null set means no SQL-side criterion was given. This differs from an empty set,
            // which means a criterion was given and no author passed it.
            HashSet<int> ids = null;
            // Each restriction runs its SQL query when it is read. Intersecting means an author
            // must pass every given criterion; for example, {1, 2, 3} and {2, 3, 4} leave {2, 3}.
            foreach (var restriction in SqlRestrictions(query, rdc))
            {
                if (ids == null) ids = new HashSet<int>(restriction);
                else ids.IntersectWith(restriction);
            }
            if (ids == null)
            {
                // Matches is plain C#, so it runs on the rows after the first ToList has loaded
                // them from the database.
                return Project(filtered).ToList().Where(r => Matches(query, r)).ToList();
            }
            var rows = new List<Row>();
            foreach (var chunkIds in MatiereService.Chunks(ids))
            {
                // Inside each chunk, the id list and the LINQ filter both apply, so an author must
                // meet both kinds of criteria.
                rows.AddRange(Project(filtered.Where(a => chunkIds.Contains(a.Id))));
            }
            return rows.Where(r => Matches(query, r)).ToList();
        }

        /// <summary>
        /// The criteria read on the rows: the activity (active: the status Actif, inactive: Inactif), and the birth or start
        /// and death or end dates to the precision given, the local record's or the ObvoLio one's.
        /// </summary>
        public static bool Matches(AuteurQuery query, Row r)
        {
            // Masking with ActiviteFiche.Tous keeps only the bits that Tous holds. The status is
            // checked only when the result is exactly Active or exactly Inactive; any other value
            // lets every status through.
            var activite = query.Activite & ActiviteFiche.Tous;
            if (activite == ActiviteFiche.Active && r.IdStatut != (byte)Constants.Global.Statut.Actif) return false;
            if (activite == ActiviteFiche.Inactive && r.IdStatut != (byte)Constants.Global.Statut.Inactif) return false;
            // Both date criteria must hold. Each one passes when either the local date or the
            // ObvoLio date fits.
            return DateMatches(query.DateDebutNaissance, r.DateDebut, r.DateDebutObvoLio) && DateMatches(query.DateFinMort, r.DateFin, r.DateFinObvoLio);
        }

        private static bool DateMatches(string date, params string[] dates)
        {
            // A null prefix means no date criterion, and the row passes.
            var prefix = MatiereService.DatePrefix(date);
            // The stored dates are cleaned before the prefix test. An author with no date at all
            // fails whenever a prefix is set.
            return prefix == null || dates.Any(d => !string.IsNullOrEmpty(d) && Shared.DateUtils.Cleanup(d).StartsWith(prefix));
        }

        /// <summary>The authors each criterion held in XML columns lets through (forms, languages): one id set a criterion given.</summary>
        private static IEnumerable<IEnumerable<int>> SqlRestrictions(AuteurQuery query, RefonteDataContext rdc)
        {
            // These run lazily, in FindRows's loop, and only for criteria that were actually
            // filled in.
            if (!string.IsNullOrWhiteSpace(query.ElementForme))
                yield return IdsAuteurByForme(query, rdc);
            if (query.IdLangueEcriture.Count > 0)
                yield return IdsAuteurByLangue("IdLanguesEcriture", query.IdLangueEcriture, rdc);
            if (query.IdLangueTraduction.Count > 0)
                yield return IdsAuteurByLangue("IdLanguesTraduction", query.IdLangueTraduction, rdc);
        }

        /// <summary>
        /// Authors one of whose local or ObvoLio forms (of the asked types) holds the text in its text content, or in
        /// its surname or direct name when the search is limited to them (persons only then).
        /// </summary>
        private static IEnumerable<int> IdsAuteurByForme(AuteurQuery query, RefonteDataContext rdc)
        {
            // The LIKE pattern is always argument {0}. Type ids are appended after it and become
            // {1}, {2} and so on.
            var args = new List<object> { SocieteService.LikePattern(query.ElementForme) };
            var types = query.IdTypeForme.ToList();
            // The Select adds to args as string.Join reads it. For example, types [1, 4] give "
            // AND f.IdTypeForme IN ({1}, {2})" and args becomes [pattern, 1, 4].
            var typeFilter = types.Count == 0 ? "" : " AND f.IdTypeForme IN (" + string.Join(", ", types.Select(t => { args.Add(t); return "{" + (args.Count - 1) + "}"; })) + ")";
            bool limite = query.LimiterPatronyme || query.LimiterNomDirect;
            // Unlimited, the whole text of the XML form is matched. Limited, only the first p
            // and/or nd element under the root is matched, joined with OR when both limits are
            // set.
            var texte = !limite ? "f.Forme.value('string(.)', 'nvarchar(max)') LIKE {0}"
                : "(" + string.Join(" OR ", new[] { query.LimiterPatronyme ? "f.Forme.value('(/*/p)[1]', 'nvarchar(max)') LIKE {0}" : null, query.LimiterNomDirect ? "f.Forme.value('(/*/nd)[1]', 'nvarchar(max)') LIKE {0}" : null }.Where(x => x != null)) + ")";
            // The same condition and the same argument indices serve every UNION branch. That is
            // why args is built only once.
            var where = " WHERE " + texte + typeFilter;
            // Person forms, both local and ObvoLio, are always searched. UNION removes repeated
            // ids across the branches.
            var sql = "SELECT ap.IdAuteur FROM Auteur.AuteurPersonne ap JOIN Personne.Forme f ON f.IdPersonne = ap.IdPersonne" + where +
                " UNION SELECT ap.IdAuteur FROM Auteur.AuteurPersonne ap JOIN Personne.NoticeObvoLio n ON n.IdPersonne = ap.IdPersonne JOIN ObvoLio.PersonneForme f ON f.IdNotice = n.IdNotice" + where;
            // A surname or direct-name limit applies to persons only. Without it, collectivités,
            // congrès and the labels of unknown authors are searched too.
            if (!limite)
                sql += " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCollectivite ac JOIN Collectivite.Forme f ON f.IdCollectivite = ac.IdCollectivite" + where +
                    " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCollectivite ac JOIN Collectivite.NoticeObvoLio n ON n.IdCollectivite = ac.IdCollectivite JOIN ObvoLio.CollectiviteForme f ON f.IdNotice = n.IdNotice" + where +
                    " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCongres ac JOIN Congres.Forme f ON f.IdCongres = ac.IdCongres" + where +
                    " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCongres ac JOIN Congres.NoticeObvoLio n ON n.IdCongres = ac.IdCongres JOIN ObvoLio.CongresForme f ON f.IdNotice = n.IdNotice" + where +
                    " UNION SELECT IdAuteur FROM Auteur.AuteurInconnu WHERE Libelle LIKE {0}";
            // ToList runs the query now, so the restriction is a materialized id list.
            return rdc.ExecuteQuery<int>(sql, args.ToArray()).ToList();
        }

        /// <summary>Authors whose local record, or ObvoLio one, lists one of the languages in the column (XML list l/i).</summary>
        private static IEnumerable<int> IdsAuteurByLangue(string colonne, ICollection<short> idsLangue, RefonteDataContext rdc)
        {
            // For example, ids [12, 40] give the patterns "%<i>12</i>%" and "%<i>40</i>%". The
            // tags around the id keep 1 from matching inside 12.
            var args = idsLangue.Select(id => (object)("%<i>" + id + "</i>%")).ToList();
            // The column name goes into the SQL text as given. The callers pass IdLanguesEcriture
            // or IdLanguesTraduction, and only with at least one language.
            var cond = "(" + string.Join(" OR ", args.Select((a, i) => "CAST(x." + colonne + " AS nvarchar(max)) LIKE {" + i + "}")) + ")";
            // There are six branches: the local record and the ObvoLio notice for each of person,
            // collectivité and congrès. All share one condition and its arguments.
            var sql = "SELECT ap.IdAuteur FROM Auteur.AuteurPersonne ap JOIN Personne.Fiche x ON x.IdPersonne = ap.IdPersonne WHERE " + cond +
                " UNION SELECT ap.IdAuteur FROM Auteur.AuteurPersonne ap JOIN Personne.NoticeObvoLio n ON n.IdPersonne = ap.IdPersonne JOIN ObvoLio.Personne x ON x.IdNotice = n.IdNotice WHERE " + cond +
                " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCollectivite ac JOIN Collectivite.Fiche x ON x.IdCollectivite = ac.IdCollectivite WHERE " + cond +
                " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCollectivite ac JOIN Collectivite.NoticeObvoLio n ON n.IdCollectivite = ac.IdCollectivite JOIN ObvoLio.Collectivite x ON x.IdNotice = n.IdNotice WHERE " + cond +
                " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCongres ac JOIN Congres.Fiche x ON x.IdCongres = ac.IdCongres WHERE " + cond +
                " UNION SELECT ac.IdAuteur FROM Auteur.AuteurCongres ac JOIN Congres.NoticeObvoLio n ON n.IdCongres = ac.IdCongres JOIN ObvoLio.Congres x ON x.IdNotice = n.IdNotice WHERE " + cond;
            // UNION removes repeats, and ToList loads the ids at once.
            return rdc.ExecuteQuery<int>(sql, args.ToArray()).ToList();
        }

        private static IQueryable<Row> Project(IQueryable<Auteur_Auteur> auteurs)
        {
            // This projection is part of the query sent to the database. Each ?? chain takes the
            // first linked kind that has a value.
            return auteurs.Select(a => new Row
            {
                Id = a.Id,
                IdCategorie = a.IdCategorie,
                IdSource = (byte?)a.Auteur_AuteurPersonne.Personne_Personne.IdSource ?? (byte?)a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdSource ?? (byte?)a.Auteur_AuteurCongres.Congres_Congres.IdSource,
                IdEtat = (byte?)a.Auteur_AuteurPersonne.Personne_Personne.IdEtat ?? (byte?)a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdEtat ?? (byte?)a.Auteur_AuteurCongres.Congres_Congres.IdEtat,
                IdStatut = (byte?)a.Auteur_AuteurPersonne.Personne_Personne.IdStatut ?? (byte?)a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdStatut ?? (byte?)a.Auteur_AuteurCongres.Congres_Congres.IdStatut,
                NiveauLiaisonObvoLio = (byte?)a.Auteur_AuteurPersonne.Personne_Personne.NiveauLiaisonObvoLio ?? (byte?)a.Auteur_AuteurCollectivite.Collectivite_Collectivite.NiveauLiaisonObvoLio ?? (byte?)a.Auteur_AuteurCongres.Congres_Congres.NiveauLiaisonObvoLio,
                IdSexe = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdSexe,
                IdNationalite = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdNationalite ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdNationalite ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdNationalite,
                IdGenreCollectivite = a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdGenre,
                IdGenreCongres = a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdGenre,
                Rapproche = (a.Auteur_AuteurPersonne.Personne_Personne.QuandRapprochement ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandRapprochement ?? a.Auteur_AuteurCongres.Congres_Congres.QuandRapprochement) != null,
                DateDebut = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.DateNaissance ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.DateDebut ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.DateDebut,
                DateDebutObvoLio = a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.ObvoLio_Personne.DateNaissance ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.DateDebut ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.ObvoLio_Congres.DateDebut,
                DateFin = a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.DateMort ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.DateFin ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.DateFin,
                DateFinObvoLio = a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.ObvoLio_Personne.DateMort ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.DateFin ?? a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.ObvoLio_Congres.DateFin,
            });
        }

        /// <summary>The query's criteria that the model answers, as one LINQ filter over the authors.</summary>
        private static IQueryable<Auteur_Auteur> Filter(IQueryable<Auteur_Auteur> q, AuteurQuery query)
        {
            // Each criterion given adds one Where clause, and they all combine with AND.
            if (query.IdAuteur.HasValue) q = q.Where(a => a.Id == query.IdAuteur.Value);
            if (query.IdPersonne.HasValue) q = q.Where(a => a.Auteur_AuteurPersonne.IdPersonne == query.IdPersonne.Value);
            if (query.IdCollectivite.HasValue) q = q.Where(a => a.Auteur_AuteurCollectivite.IdCollectivite == query.IdCollectivite.Value);
            if (query.IdCongres.HasValue) q = q.Where(a => a.Auteur_AuteurCongres.IdCongres == query.IdCongres.Value);
            EntiteReference noCalipse;
            // A number that cannot be parsed, or that points to an unhandled entity type, yields
            // no result at all rather than being ignored.
            if (!string.IsNullOrWhiteSpace(query.NoCalipse))
            {
                if (!EntiteReference.TryParse(query.NoCalipse.Trim(), out noCalipse))
                    return q.Where(a => false);
                // The id is copied to a local so the expression holds a plain int.
                int id = noCalipse.Id;
                switch (noCalipse.IdTypeEntite)
                {
                    case Constants.Global.TypeEntite.IdAuteur: q = q.Where(a => a.Id == id); break;
                    case Constants.Global.TypeEntite.IdPersonnePhysique: q = q.Where(a => a.Auteur_AuteurPersonne.IdPersonne == id); break;
                    case Constants.Global.TypeEntite.IdCollectivite: q = q.Where(a => a.Auteur_AuteurCollectivite.IdCollectivite == id); break;
                    case Constants.Global.TypeEntite.IdCongres: q = q.Where(a => a.Auteur_AuteurCongres.IdCongres == id); break;
                    default: return q.Where(a => false);
                }
            }
            var categories = query.IdCategorie.ToList();
            if (categories.Count > 0) q = q.Where(a => categories.Contains(a.IdCategorie));
            // Sources from both lists are merged. An author matches when the source of its linked
            // person, collectivité or congrès is in the set.
            var sources = query.IdSource.Union(query.SourceFormeAutoritéCollection.Select(s => (byte)s)).ToList();
            if (sources.Count > 0)
                q = q.Where(a => sources.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdSource) || sources.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdSource) || sources.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdSource));
            // A null FournisseurCollection counts as empty. The ids are cast to byte? to compare
            // with the IdFournisseur values.
            var fournisseurs = query.IdFournisseur.Union((query.FournisseurCollection ?? new HashSet<Constants.Systeme.Fournisseur>()).Select(f => (byte)f)).Select(f => (byte?)f).ToList();
            if (fournisseurs.Count > 0)
                q = q.Where(a => fournisseurs.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdFournisseur) || fournisseurs.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdFournisseur) || fournisseurs.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdFournisseur));
            var niveaux = query.NiveauLiaisonObvoLioSet.Select(n => (byte)n).ToList();
            if (niveaux.Count > 0)
                q = q.Where(a => niveaux.Contains(a.Auteur_AuteurPersonne.Personne_Personne.NiveauLiaisonObvoLio) || niveaux.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.NiveauLiaisonObvoLio) || niveaux.Contains(a.Auteur_AuteurCongres.Congres_Congres.NiveauLiaisonObvoLio));
            // The filter applies only when exactly one of the two boxes is set. Both set, or
            // neither, lets every author through.
            if (query.Rapproche != query.NonRapproche)
            {
                bool rapproche = query.Rapproche;
                q = q.Where(a => ((a.Auteur_AuteurPersonne.Personne_Personne.QuandRapprochement ?? a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandRapprochement ?? a.Auteur_AuteurCongres.Congres_Congres.QuandRapprochement) != null) == rapproche);
            }
            if (!string.IsNullOrWhiteSpace(query.IdNoticeObvoLio))
            {
                // The notice id is trimmed, then compared exactly across the three kinds of link.
                var notice = query.IdNoticeObvoLio.Trim();
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.IdNotice == notice || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.IdNotice == notice || a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.IdNotice == notice);
            }
            if (!string.IsNullOrWhiteSpace(query.ISNI))
            {
                // Spaces are removed on both sides, so "0000 0001 2345 6789" matches a stored
                // "0000000123456789".
                var isni = query.ISNI.Replace(" ", "");
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio.ObvoLio_Personne.ISNI.Replace(" ", "") == isni || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.ISNI.Replace(" ", "") == isni || a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio.ObvoLio_Congres.ISNI.Replace(" ", "") == isni);
            }
            var nationalites = query.IdNationalite.Select(n => (int?)n).ToList();
            if (nationalites.Count > 0)
                q = q.Where(a => nationalites.Contains(a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdNationalite) || nationalites.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdNationalite) || nationalites.Contains(a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdNationalite));
            var sexes = query.IdSexe.Select(s => (byte?)s).ToList();
            if (sexes.Count > 0) q = q.Where(a => sexes.Contains(a.Auteur_AuteurPersonne.Personne_Personne.Personne_Fiche.IdSexe));
            var genresCollectivite = query.IdGenreCollectivite.Select(g => (byte?)g).ToList();
            if (genresCollectivite.Count > 0) q = q.Where(a => genresCollectivite.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Fiche.IdGenre));
            var genresCongres = query.IdGenreCongres.Select(g => (byte?)g).ToList();
            if (genresCongres.Count > 0) q = q.Where(a => genresCongres.Contains(a.Auteur_AuteurCongres.Congres_Congres.Congres_Fiche.IdGenre));
            var typesNom = query.IdTypeNom.ToList();
            // An author passes when any one of its person's forms has a matching name type. Only
            // persons can pass this test.
            if (typesNom.Count > 0) q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.Personne_Forme.Any(f => typesNom.Contains(f.IdTypeNom)));
            var formesNom = (query.IdFormeNom ?? new HashSet<byte>()).ToList();
            if (formesNom.Count > 0) q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.Personne_Forme.Any(f => formesNom.Contains(f.IdFormeNom)));
            var codes = query.IdCodeContribution.ToList();
            // A single work or series link carrying one of the codes is enough.
            if (codes.Count > 0)
                q = q.Where(a => a.Oeuvre_LiaisonAuteur.Any(ola => codes.Contains(ola.IdCodeContribution)) || a.Serie_LiaisonAuteur.Any(sla => codes.Contains(sla.IdCodeContribution)));
            var distinctions = query.IdDistinctionObtenue.Select(d => (short?)d).ToList();
            if (distinctions.Count > 0) q = q.Where(a => a.Auteur_DistinctionObtenue.Any(d => distinctions.Contains(d.IdDistinctionHonorifique)));
            var prix = query.IdPrixLitteraireObtenu.Select(p => (short?)p).ToList();
            if (prix.Count > 0) q = q.Where(a => a.Auteur_PrixLitteraireObtenu.Any(p => prix.Contains(p.IdPrixLitteraire)));
            // True keeps authors with at least one work, series or recording-title link. False
            // keeps only authors with none of these.
            if (query.HasEnregistrements.HasValue)
            {
                bool has = query.HasEnregistrements.Value;
                q = q.Where(a => (a.Oeuvre_LiaisonAuteur.Any() || a.Serie_LiaisonAuteur.Any() || a.Enregistrement_RedactionTitreLiaisonAuteur.Any()) == has);
            }
            // This filters only when set. Leaving it false does not exclude linked authors.
            if (query.AuteursLies) q = q.Where(a => a.Auteur_Liaison.Any() || a.Liaison_AuteurLie.Any());
            // The management criteria are applied last, on top of all the others.
            return FilterGestion(q, query.Gestion);
        }

        /// <summary>The management criteria, dates by whole days as the other searches take them.</summary>
        private static IQueryable<Auteur_Auteur> FilterGestion(IQueryable<Auteur_Auteur> q, GestionQuery g)
        {
            // A null gestion query adds no filter.
            if (g == null) return q;
            var etats = g.EtatCollection.Select(e => (byte)e).ToList();
            if (etats.Count > 0)
                q = q.Where(a => etats.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdEtat) || etats.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdEtat) || etats.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdEtat));
            var statuts = g.StatutCollection.Select(s => (byte)s).ToList();
            if (statuts.Count > 0)
                q = q.Where(a => statuts.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdStatut) || statuts.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdStatut) || statuts.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdStatut));
            var createurs = g.IdUtilisateurCreationCollection.ToList();
            if (createurs.Count > 0)
                q = q.Where(a => createurs.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdUtilisateurCreation) || createurs.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdUtilisateurCreation) || createurs.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdUtilisateurCreation));
            var modificateurs = g.IdUtilisateurMiseAJourCollection.Select(u => (int?)u).ToList();
            if (modificateurs.Count > 0)
                q = q.Where(a => modificateurs.Contains(a.Auteur_AuteurPersonne.Personne_Personne.IdUtilisateurMiseAJour) || modificateurs.Contains(a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdUtilisateurMiseAJour) || modificateurs.Contains(a.Auteur_AuteurCongres.Congres_Congres.IdUtilisateurMiseAJour));
            if (g.CreationDe.HasValue)
            {
                // The lower bound is moved to the start of its day, so the day itself is included.
                var de = g.CreationDe.Value.Date;
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.QuandCreation >= de || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandCreation >= de || a.Auteur_AuteurCongres.Congres_Congres.QuandCreation >= de);
            }
            if (g.CreationA.HasValue)
            {
                // An upper bound of day D becomes strictly before the start of day D+1. This keeps
                // every moment of day D.
                var avant = g.CreationA.Value.Date.AddDays(1);
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.QuandCreation < avant || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandCreation < avant || a.Auteur_AuteurCongres.Congres_Congres.QuandCreation < avant);
            }
            if (g.MiseAJourDe.HasValue)
            {
                var de = g.MiseAJourDe.Value.Date;
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.QuandMiseAJour >= de || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandMiseAJour >= de || a.Auteur_AuteurCongres.Congres_Congres.QuandMiseAJour >= de);
            }
            if (g.MiseAJourA.HasValue)
            {
                var avant = g.MiseAJourA.Value.Date.AddDays(1);
                q = q.Where(a => a.Auteur_AuteurPersonne.Personne_Personne.QuandMiseAJour < avant || a.Auteur_AuteurCollectivite.Collectivite_Collectivite.QuandMiseAJour < avant || a.Auteur_AuteurCongres.Congres_Congres.QuandMiseAJour < avant);
            }
            return q;
        }

        /// <summary>Sorts the rows by the first sort the model answers; authority form (the default) and id otherwise.</summary>
        private static List<Row> Sort(List<Row> rows, SortParam<AuteurOrderBy>[] sort, RefonteDataContext rdc)
        {
            // Only the first sort parameter is used. With none given, the rows sort by authority
            // form.
            var first = sort != null && sort.Length > 0 ? sort[0] : SortParam.New(AuteurOrderBy.FormeNormee);
            Func<Row, IComparable> key;
            switch (first.Sort)
            {
                case AuteurOrderBy.IdAuteur: key = r => r.Id; break;
                case AuteurOrderBy.Categorie: key = r => r.IdCategorie; break;
                case AuteurOrderBy.Source: key = r => r.IdSource; break;
                case AuteurOrderBy.Etat: key = r => r.IdEtat; break;
                case AuteurOrderBy.Statut: key = r => r.IdStatut; break;
                case AuteurOrderBy.Rapprochement: key = r => r.Rapproche; break;
                // The local date is used; an empty one falls back to the ObvoLio date before it is
                // made sortable.
                case AuteurOrderBy.DateDebutNaissance: key = r => Shared.DateUtils.ConvertToSortable(string.IsNullOrEmpty(r.DateDebut) ? r.DateDebutObvoLio : r.DateDebut); break;
                case AuteurOrderBy.DateFinMort: key = r => Shared.DateUtils.ConvertToSortable(string.IsNullOrEmpty(r.DateFin) ? r.DateFinObvoLio : r.DateFin); break;
                case AuteurOrderBy.Nationalite: key = r => r.IdNationalite; break;
                case AuteurOrderBy.Sexe: key = r => r.IdSexe; break;
                case AuteurOrderBy.GenreCongres: key = r => r.IdGenreCongres; break;
                case AuteurOrderBy.GenreCollectivite: key = r => r.IdGenreCollectivite; break;
                default:
                    // The default also covers FormeNormee and any order not listed above. Forms
                    // are fetched for every row, not only the page, because the whole list is
                    // sorted.
                    var formes = FormesAutorites(rows.Select(r => r.Id), rdc);
                    // An author without an authority form sorts on "", so it comes first when the
                    // order is ascending.
                    key = r => formes.TryGetValue(r.Id, out var f) ? f.NormalizedCompareString : "";
                    break;
            }
            // A null key, such as a missing IdSexe, sorts before any value when ascending.
            var sorted = first.Descending ? rows.OrderByDescending(key) : rows.OrderBy(key);
            // The id breaks ties, so consecutive pages split the same fixed order.
            return sorted.ThenBy(r => r.Id).ToList();
        }

        private static ResultList<AuteurListData> Page(List<Row> rows, int from, int count, AuteurQuery query, RefonteDataContext rdc)
        {
            // A negative count takes every row after from. For example, with 25 rows, from 20 and
            // count 10 give the last 5 ids.
            var ids = rows.Skip(from).Take(count < 0 ? int.MaxValue : count).Select(r => r.Id).ToList();
            // All of the page's authors are loaded in one query. The dictionary then lets the loop
            // keep the sorted id order.
            var auteurs = rdc.Auteur_Auteur.Where(a => ids.Contains(a.Id)).ToDictionary(a => a.Id);
            // TotalCount is the number of all matching rows, not the page size.
            var result = new ResultList<AuteurListData> { TotalCount = rows.Count, From = from };
            foreach (var id in ids)
            {
                result.Rows.Add(ToListData(new AuteurFicheDataLayer(auteurs[id], AuteurFicheDataLayer.Format.Liste, DataServices.GlobalDataService, null)));
            }
            return result;
        }

        private static FormeAffichable ToForme(IFormeAffichable forme, AuteurFicheDataLayer fiche)
        {
            // Marked shows whether the record matches this form, as decided by IsMatchingForme on
            // the same fiche.
            return new FormeAffichable
            {
                Id = forme.Id,
                IdSource = (byte)forme.Source,
                IdTypeForme = forme.IdTypeForme,
                FormeNormee = forme.FormeNormee,
                FormeNominale = forme.FormeNominale,
                Marked = fiche.IsMatchingForme(forme)
            };
        }

        private static AuteurListData ToListData(AuteurFicheDataLayer f)
        {
            // A missing genre, nationality, birth country or sex becomes 0 in the list data.
            var data = new AuteurListData(f.IdAuteur)
            {
                IdCategorie = f.IdCategorie,
                IdPersonne = f.IdPersonne,
                IdCollectivite = f.IdCollectivite,
                IdGenreCollectivite = f.GenreCollectivite == null ? (byte)0 : f.GenreCollectivite.Id,
                IdCongres = f.IdCongres,
                IdGenreCongres = f.GenreCongres == null ? (byte)0 : f.GenreCongres.Id,
                Etat = f.Etat,
                Statut = f.Statut,
                Source = f.Source,
                Fournisseur = f.Fournisseur,
                NiveauLiaisonObvoLio = f.NiveauLiaisonObvoLio,
                Rapproche = f.Rapproche,
                AuteurLies = f.AuteurLies,
                IsAuteur = f.IsAuteur,
                IdLangueEcritureList = f.IdLangueEcritureList,
                IdLangueTraductionList = f.IdLangueTraductionList,
                DateDebutNaissance = f.DateDebutNaissance,
                DateFinMort = f.DateFinMort,
                IdEpoque = f.IdEpoque,
                IdPeriodeHistorique = f.IdPeriodeHistorique,
                IdNationalite = f.Nationalite1 == null ? 0 : f.Nationalite1.Id,
                IdNationalite2 = f.Nationalite2 == null ? 0 : f.Nationalite2.Id,
                IdPaysNaissance = f.PaysNaissance == null ? 0 : f.PaysNaissance.Id,
                Sexe = f.Sexe == null ? (byte)0 : f.Sexe.Id,
                IdDistinction = f.IdDistinction,
                IdPrixLitteraire = f.IdPrixLitteraire,
                NoObvolio = f.NoObvolio,
                NoObvoLioPrevu = f.NoObvoLioPrevu,
                NoAuteur = f.NoAuteur,
                Ingres_au_cnonotice = f.Ingres_au_cnonotice,
                ARK = f.ARK,
                ISNI = f.ISNI,
            };
            // The authority, rejected and parallel forms are all converted against the same fiche,
            // so their marks are consistent.
            foreach (var forme in f.FormeAutorite) data.FormeAutorite.Add(ToForme(forme, f));
            foreach (var forme in f.FormeRejetes) data.FormeRejetes.Add(ToForme(forme, f));
            foreach (var forme in f.FormeParalleles) data.FormeParalleles.Add(ToForme(forme, f));
            // The label is the normalized text of the first authority form. An author with no
            // authority form shows NoAuteur instead.
            data.Libelle = data.FormeAutorite.Select(fa => fa.FormeNormee).FirstOrDefault() ?? f.NoAuteur;
            return data;
        }
    }
}
