/*
 * Finds subject headings in two stages. First, Find narrows Matiere.Autorite rows with LINQ
 * filters, and for form text it runs a raw SQL union built by FormeSql. It then loads search data
 * in chunks and applies the remaining criteria in memory. Search and SearchAndVentilate both start
 * from Find's full list: the first sorts and pages it, and the second also counts category,
 * composite, rapprochement and source values over every match, not just the page. The static
 * helpers after Find keep no state, and the remaining reads delegate to MatiereDataService inside
 * Run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// Subject headings: searches on the model (no search engine here) and reads through the MatiereDataService.
    /// Also holds the search rules the other search services share (paging, sorting, counting, text, management).
    /// </summary>
    public class MatiereService : ServiceBase, IMatiereService
    {
        /// <summary>Form table prefix and id column of each category: the heading matches when one of its own or ObvoLio forms holds the text.</summary>
        private static readonly string[][] s_FormeTables =
        {
            new[] { "Matiere.AutoriteNomCommun", "IdNomCommun", "Matiere.NomCommun", "ObvoLio.MatiereForme" },
            new[] { "Matiere.AutoriteGeographique", "IdGeographique", "Matiere.Geographique", "ObvoLio.MatiereForme" },
            new[] { "Matiere.AutoriteChronologique", "IdChronologique", "Matiere.Chronologique", "ObvoLio.MatiereForme" },
            new[] { "Matiere.AutoriteGenreForme", "IdGenreForme", "Matiere.GenreForme", "ObvoLio.MatiereForme" },
            new[] { "Matiere.AutoriteOeuvre", "IdOeuvre", "Matiere.Oeuvre", "ObvoLio.OeuvreForme" },
            new[] { "Matiere.AutoriteSerie", "IdSerie", "Matiere.Serie", "ObvoLio.TitreForme" },
            new[] { "Matiere.AutoritePersonne", "IdPersonne", "Personne.", "ObvoLio.PersonneForme" },
            new[] { "Matiere.AutoriteCollectivite", "IdCollectivite", "Collectivite.", "ObvoLio.CollectiviteForme" },
        };

        /// <summary>
        /// Built once, with IdAutorite as the selected column; each of the eight categories
        /// contributes one select, and union collapses duplicate ids. The remaining {0} is the
        /// parameter slot that ExecuteQuery fills with the LIKE pattern in Find.
        /// </summary>
        internal static readonly string AutoriteFormeSql = FormeSql("IdAutorite", s_FormeTables);

        /// <summary>SQL giving the ids (idColumn of each link table) of whose own or ObvoLio forms hold the LIKE pattern {0}.</summary>
        internal static string FormeSql(string idColumn, IEnumerable<string[]> tables)
        {
            // Doubled braces come out of string.Format as a literal {0}, so every branch refers to
            // the same query parameter. t[2] is a prefix: "Matiere.NomCommun" gives
            // Matiere.NomCommunForme and Matiere.NomCommunNoticeObvoLio, and "Personne." gives
            // Personne.Forme and Personne.NoticeObvoLio. Forme is read as XML text through
            // value('.', ...) before the LIKE test.
            return string.Join(" union ", tables.Select(t => string.Format(
                "select a.{4} from {0} a where exists (select 1 from {2}Forme f where f.{1} = a.{1} and f.Forme.value('.', 'nvarchar(max)') like {{0}})"
                + " or exists (select 1 from {2}NoticeObvoLio n join {3} f on f.IdNotice = n.IdNotice where n.{1} = a.{1} and f.Forme.value('.', 'nvarchar(max)') like {{0}})",
                t[0], t[1], t[2], t[3], idColumn)));
        }

        public ResultList<MatiereListData> Search(MatiereQuery query, SortParam<MatiereOrderBy>[] sort, int from, int count)
        {
            // Find returns every match, and sorting and paging happen afterwards in memory, so
            // TotalCount is the full match count.
            return Run(rdc => SortAndPage(Find(query, rdc).Select(msd => msd.listData).ToList(), sort, MatiereKey, from, count));
        }

        public VentilatedResultList<MatiereListData, MatiereVentilator> SearchAndVentilate(MatiereQuery query, SortParam<MatiereOrderBy>[] sort, int from, int count)
        {
            return Run(rdc =>
            {
                // Computed once, so the page and the ventilation counts come from the same result
                // set.
                var found = Find(query, rdc);
                // Each count runs over all of found, most frequent value first; a heading without
                // search forms counts as not composite.
                return new VentilatedResultList<MatiereListData, MatiereVentilator>
                {
                    ResultList = SortAndPage(found.Select(msd => msd.listData).ToList(), sort, MatiereKey, from, count),
                    Ventilator = new MatiereVentilator(found.Count)
                    {
                        IdCategorie = Count(found, msd => new[] { msd.listData.IdCategorie }, VentilateOrderBy.Count),
                        IsComposite = Count(found, msd => new[] { msd.searchFormes != null && msd.searchFormes.isComposite }, VentilateOrderBy.Count),
                        IsRapproché = Count(found, msd => new[] { msd.isRapproché }, VentilateOrderBy.Count),
                        Source = Count(found, msd => new[] { msd.listData.IdSource }, VentilateOrderBy.Count)
                    }
                };
            });
        }

        public MatiereListData GetFiche(int idMatiere)
        {
            // Loads a one-id dictionary and indexes it by that same id, so the result depends on
            // the data service returning an entry for it.
            return Run(rdc => DataServices.MatiereDataService.GetMatiereListData(new[] { idMatiere }, rdc)[idMatiere]);
        }

        public MatiereData GetMatiereData(int idMatiere)
        {
            return Run(rdc => DataServices.MatiereDataService.GetMatiereData(idMatiere, rdc));
        }

        public IDictionary<int, string> GetFullTitre(IEnumerable<int> idsMatiere)
        {
            // Ids are de-duplicated before loading; each returned id maps to its Libelle.
            return Run(rdc => (IDictionary<int, string>)DataServices.MatiereDataService.GetMatiereListData(idsMatiere.Distinct().ToList(), rdc)
                .ToDictionary(kv => kv.Key, kv => kv.Value.Libelle));
        }

        /// <summary>The headings matching the query: columns of Matiere.Autorite and the form text in SQL, the rest on their search data.</summary>
        private static List<MatiereSearchData> Find(MatiereQuery query, RefonteDataContext rdc)
        {
            // Each list criterion is materialised once so the later Contains calls work on local
            // lists; an empty list means the criterion is not applied.
            var idsMatiere = query.IdsMatiere.ToList();
            var categories = query.IdCategorie.ToList();
            var typesEmploi = query.IdTypeEmploi.ToList();
            var typesSubGeo = query.IdTypeSubGeo.ToList();
            var genresFormes = query.IdGenreForme.ToList();
            var autorites = rdc.Matiere_Autorite.AsQueryable();
            if (idsMatiere.Count > 0)
                autorites = autorites.Where(a => idsMatiere.Contains(a.Id));
            if (categories.Count > 0)
                autorites = autorites.Where(a => categories.Contains(a.IdCategorie));
            // Once this criterion is set, rows with a null IdTypeEmploi are excluded, because
            // HasValue is tested before Contains.
            if (typesEmploi.Count > 0)
                autorites = autorites.Where(a => a.IdTypeEmploi.HasValue && typesEmploi.Contains(a.IdTypeEmploi.Value));
            if (typesSubGeo.Count > 0)
                autorites = autorites.Where(a => a.IdTypeSubGeo.HasValue && typesSubGeo.Contains(a.IdTypeSubGeo.Value));
            if (genresFormes.Count > 0)
                autorites = autorites.Where(a => a.HasGenreForme.HasValue && genresFormes.Contains(a.HasGenreForme.Value));
            // True keeps headings with at least one entry in any of the six link collections, and
            // false keeps those with none.
            if (query.HasEnregistrements.HasValue)
            {
                bool hasEnregistrements = query.HasEnregistrements.Value;
                autorites = autorites.Where(a => (a.Enregistrement_LiaisonMatiere.Any() || a.LiaisonMatiere_Matiere2.Any() || a.LiaisonMatiere_Matiere3.Any()
                    || a.LiaisonMatiere_Matiere4.Any() || a.LiaisonMatiere_Matiere5.Any() || a.LiaisonMatiere_Matiere6.Any()) == hasEnregistrements);
            }
            // When the NoCalipse text yields an id, a heading matches if any of its eight category
            // rows carries that id. NoCalipse is also compared as text later through TextEquals.
            int? idNoCalipse = OeuvreService.NoCalipseId(query.NoCalipse);
            if (idNoCalipse.HasValue)
            {
                int n = idNoCalipse.Value;
                autorites = autorites.Where(a => a.Matiere_AutoriteNomCommun.IdNomCommun == n || a.Matiere_AutoriteGeographique.IdGeographique == n
                    || a.Matiere_AutoriteChronologique.IdChronologique == n || a.Matiere_AutoriteGenreForme.IdGenreForme == n
                    || a.Matiere_AutoriteOeuvre.IdOeuvre == n || a.Matiere_AutoriteSerie.IdSerie == n
                    || a.Matiere_AutoritePersonne.IdPersonne == n || a.Matiere_AutoriteCollectivite.IdCollectivite == n);
            }
            // The ids are fetched first because the form SQL runs separately through ExecuteQuery;
            // Intersect then keeps, in memory, only the ids present in both.
            IEnumerable<int> ids = autorites.Select(a => a.Id).ToList();
            if (!string.IsNullOrWhiteSpace(query.Forme))
                ids = ids.Intersect(rdc.ExecuteQuery<int>(AutoriteFormeSql, LikePattern(query.Forme)).ToList());

            // Null collections become empty, which the in-memory test treats as no restriction;
            // the supplier ids join IdFournisseur and FournisseurCollection.
            var sources = (query.SourceCollection ?? new Source[0]).Select(s => (byte)s).ToList();
            var fournisseurs = query.IdFournisseur.Concat((query.FournisseurCollection ?? new HashSet<Constants.Systeme.Fournisseur>()).Select(f => (byte)f)).ToList();
            var found = new List<MatiereSearchData>();
            // Search data is loaded per chunk of at most 2000 ids; an empty id list loads nothing
            // and yields an empty result.
            foreach (var chunk in Chunks(ids))
            {
                foreach (var msd in MatiereDataService.GetMatiereSearchData(chunk.ToArray(), rdc).Values)
                {
                    var list = msd.listData;
                    // Each criterion passes when it is empty or null, and all are joined by &&.
                    // The composite and authority-source criteria fail for headings without
                    // searchFormes once they are set. The form-type criterion applies only when
                    // Forme is also given, and then needs one form of a listed type whose text
                    // contains Forme.
                    if ((sources.Count == 0 || sources.Contains(list.IdSource))
                        && (fournisseurs.Count == 0 || fournisseurs.Contains(list.IdFournisseur))
                        && (query.NiveauLiaisonObvoLioSet.Count == 0 || query.NiveauLiaisonObvoLioSet.Contains((NiveauLiaisonObvoLio)list.NiveauLiaisonObvoLio))
                        && (!query.IsRapproché.HasValue || query.IsRapproché == msd.isRapproché)
                        && (!query.IsComposite.HasValue || (msd.searchFormes != null && query.IsComposite == msd.searchFormes.isComposite))
                        && (!query.IsUniquementMatière.HasValue || query.IsUniquementMatière == list.IsUniquementMatière)
                        && (query.SourceFormeAutoritéCollection.Count == 0 || (msd.searchFormes != null && query.SourceFormeAutoritéCollection.Contains(msd.searchFormes.sourceFormeAutorité)))
                        && (query.IdTypeFormeCollection.Count == 0 || string.IsNullOrWhiteSpace(query.Forme)
                            || (msd.searchFormes != null && msd.searchFormes.searchFormes.Any(f => query.IdTypeFormeCollection.Contains(f.idTypeForme) && TextMatches(f.forme, query.Forme))))
                        && TextEquals(list.NoCalipse, query.NoCalipse)
                        && TextMatches(list.IdNoticeObvoLio, query.IdNoticeObvoLio)
                        && TextMatches(list.ISNI, query.ISNI)
                        && GestionMatches(query.Gestion, msd.quandCreation, msd.idUtilisateurCreation, msd.quandMiseAJour, msd.idUtilisateurMiseAJour, list.IdEtat, list.IdStatut))
                    {
                        found.Add(msd);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the key selector that SortAndPage applies for each sort parameter; any value not
        /// listed sorts by Libelle.
        /// </summary>
        private static Func<MatiereListData, object> MatiereKey(MatiereOrderBy orderBy)
        {
            switch (orderBy)
            {
                case MatiereOrderBy.Categorie: return m => m.IdCategorie;
                case MatiereOrderBy.NoCalipse: return m => m.NoCalipse;
                case MatiereOrderBy.IdObvoLio: return m => m.IdNoticeObvoLio;
                case MatiereOrderBy.Source: return m => m.IdSource;
                case MatiereOrderBy.GenreForme: return m => m.HasGenreForme;
                case MatiereOrderBy.Statut: return m => m.IdStatut;
                default: return m => m.Libelle;
            }
        }

        #region Search rules shared by the search services

        /// <summary>Ids by 2000, under SQL Server's parameter limit.</summary>
        internal static IEnumerable<List<int>> Chunks(IEnumerable<int> ids)
        {
            // Yields chunks lazily: 4500 ids give 2000, 2000 and 500. A fresh list is started
            // after each yield, so a chunk already handed out does not change.
            var chunk = new List<int>();
            foreach (int id in ids)
            {
                chunk.Add(id);
                if (chunk.Count == 2000)
                {
                    yield return chunk;
                    chunk = new List<int>();
                }
            }
            if (chunk.Count > 0)
                yield return chunk;
        }

        /// <summary>Sorts by each sort key in turn, then keeps count rows from from (count &lt; 0: all); TotalCount is every row.</summary>
        public static ResultList<T> SortAndPage<T, TOrderBy>(IList<T> rows, SortParam<TOrderBy>[] sort, Func<TOrderBy, Func<T, object>> key, int from, int count)
            where TOrderBy : struct
        {
            // Each sort parameter chains one more key: the first uses OrderBy and the later ones
            // ThenBy, all comparing the boxed keys with Comparer<object>.Default. A null or empty
            // sort keeps the rows in their given order.
            IOrderedEnumerable<T> ordered = null;
            foreach (var s in sort ?? new SortParam<TOrderBy>[0])
            {
                var k = key(s.Sort);
                ordered = ordered == null
                    ? (s.Descending ? rows.OrderByDescending(k, Comparer<object>.Default) : rows.OrderBy(k, Comparer<object>.Default))
                    : (s.Descending ? ordered.ThenByDescending(k, Comparer<object>.Default) : ordered.ThenBy(k, Comparer<object>.Default));
            }
            // A negative from skips nothing, but From still returns the raw value. With 25 rows,
            // from 20 and count 10, the page holds 5 rows and TotalCount is 25.
            var page = (ordered ?? (IEnumerable<T>)rows).Skip(Math.Max(from, 0));
            if (count >= 0)
                page = page.Take(count);
            return new ResultList<T>(page.ToList()) { TotalCount = rows.Count, From = from };
        }

        /// <summary>How many rows carry each value (a row may carry several): most frequent first, or by value.</summary>
        public static IList<CountedId<TId>> Count<T, TId>(IEnumerable<T> rows, Func<T, IEnumerable<TId>> ids, VentilateOrderBy orderBy)
        {
            // Distinct on each row makes a row count once per value: rows carrying {1, 1, 2} and
            // {2} give 1 → 1 and 2 → 2.
            var counts = rows.SelectMany(r => ids(r).Distinct()).GroupBy(id => id).Select(g => CountedId.New(g.Key, g.Count()));
            // Any orderBy other than Label orders by descending count.
            return (orderBy == VentilateOrderBy.Label ? counts.OrderBy(c => c.Id) : counts.OrderByDescending(c => c.Count)).ToList();
        }

        /// <summary>A SQL LIKE pattern finding text anywhere; '*' stands for any characters.</summary>
        public static string LikePattern(string text)
        {
            // Brackets are escaped first so the brackets added for % and _ are not escaped again.
            // "a_b*c" becomes "%a[_]b%c%": the underscore is literal and the star matches
            // anything.
            return "%" + text.Trim().Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]").Replace('*', '%') + "%";
        }

        /// <summary>True when no text is asked for or value holds it, ignoring case and accents ('*' ignored).</summary>
        public static bool TextMatches(string value, string text)
        {
            // A blank text matches every value, including null.
            if (string.IsNullOrWhiteSpace(text))
                return true;
            // IgnoreNonSpace drops accents, so "ele" is found in "Éléphant"; a null value fails
            // once a text is asked for.
            return value != null && CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, text.Replace("*", "").Trim(),
                CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;
        }

        /// <summary>True when no text is asked for or value is it, ignoring case and surrounding blanks.</summary>
        public static bool TextEquals(string value, string text)
        {
            // A null value is compared as empty, so it never equals a non-blank text.
            return string.IsNullOrWhiteSpace(text) || string.Equals((value ?? "").Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// What a date criterion finds the dates starting with: its sign and the digits given, as the dates are stored
        /// (" 1950" for 1950 or 1950 as the date box gives it, " 195003" for 03/1950); null when no date is given.
        /// </summary>
        public static string DatePrefix(string date)
        {
            if (string.IsNullOrWhiteSpace(date))
                return null;
            // When the display-format parse gives nothing, the raw trimmed text is cleaned
            // instead.
            var saisie = Shared.DateUtils.FromDisplayDateString(date.Trim(), true);
            var cleaned = Shared.DateUtils.Cleanup(saisie.Length > 0 ? saisie : date.Trim());
            // The first nine characters of the cleaned form, with trailing blanks trimmed, give
            // the prefix; an empty cleaned form gives null.
            return cleaned.Length == 0 ? null : cleaned.Substring(0, 9).TrimEnd();
        }

        /// <summary>The management criteria every search shares: creation and update dates (whole days) and users, states, statuses.</summary>
        public static bool GestionMatches(GestionQuery gestion, DateTime quandCreation, int idUtilisateurCreation,
            DateTime? quandMiseAJour, int? idUtilisateurMiseAJour, byte idEtat, byte idStatut)
        {
            // A null GestionQuery applies no management criteria.
            if (gestion == null)
                return true;
            // Upper bounds are inclusive whole days: the limit is midnight after the given day, so
            // a creation at 23:59 that day passes, and times in the lower bounds are dropped. Once
            // any update criterion is set, a record with no update date or user fails it.
            return (!gestion.CreationDe.HasValue || quandCreation >= gestion.CreationDe.Value.Date)
                && (!gestion.CreationA.HasValue || quandCreation < gestion.CreationA.Value.Date.AddDays(1))
                && (gestion.IdUtilisateurCreationCollection.Count == 0 || gestion.IdUtilisateurCreationCollection.Contains(idUtilisateurCreation))
                && (!gestion.MiseAJourDe.HasValue || (quandMiseAJour.HasValue && quandMiseAJour >= gestion.MiseAJourDe.Value.Date))
                && (!gestion.MiseAJourA.HasValue || (quandMiseAJour.HasValue && quandMiseAJour < gestion.MiseAJourA.Value.Date.AddDays(1)))
                && (gestion.IdUtilisateurMiseAJourCollection.Count == 0
                    || (idUtilisateurMiseAJour.HasValue && gestion.IdUtilisateurMiseAJourCollection.Contains(idUtilisateurMiseAJour.Value)))
                && (gestion.EtatCollection.Count == 0 || gestion.EtatCollection.Contains((Etat)idEtat))
                && (gestion.StatutCollection.Count == 0 || gestion.StatutCollection.Contains((Statut)idStatut));
        }

        #endregion
    }
}
