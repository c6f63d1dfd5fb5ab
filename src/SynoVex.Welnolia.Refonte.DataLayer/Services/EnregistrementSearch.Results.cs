/*
 * Answers result questions about a record search: which records match criteria on indexation
 * computed from their themes, genres, Deweys and publics, how many found records fall under each
 * value of each facet, and which record ids come in a requested sort order. The found records
 * arrive as one or more queryables of Fiche from Parts. Facets and SQL sort keys run as database
 * queries per part, while computed indexation, label sorts and merging happen in memory.
 * ComputedIndexation is the shared in-memory model: LoadComputedIndexations fills it, and its
 * cached calculations feed the criteria, the ventilation counts and the computed sort keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using LinqKit.Core;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using Fiche = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_Fiche;
using P = SynoVex.Welnolia.Refonte.Search.Enregistrement.EnregistrementQuery.QueryParameters;
using RI = SynoVex.Welnolia.Refonte.Constants.Enregistrement.RaisonInaccessibilité;
using OrderBy = SynoVex.Welnolia.Refonte.Search.Enregistrement.EnregistrementOrderBy;
using TypeEntite = SynoVex.Welnolia.Refonte.Constants.Global.TypeEntite;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementSearch
    {
        #region Computed indexation

        /// <summary>A record's indexation, and what the data layer computes from it (as GetIndexationData does).</summary>
        private class ComputedIndexation
        {
            /// <summary>
            /// Filled by LoadComputedIndexations: at most one theme per load (from the single theme
            /// link), genres and Deweys in their Rang order, and publics in no particular order.
            /// </summary>
            public readonly List<int> Themes = new List<int>(), Genres = new List<int>(), Publics = new List<int>();
            public readonly List<LienDewey> Deweys = new List<LienDewey>();
            private List<short> m_DeweyLH;
            private List<int> m_Clil;
            private LienThema m_Thema;

            /// <summary>
            /// Each computation runs once per instance and is then cached. The first table passed
            /// is the one used, and a null result is not cached because ?? treats it as missing.
            /// The source lists must be complete before the first call.
            /// </summary>
            public List<short> DeweyLH(IndexationTableData t) => m_DeweyLH ?? (m_DeweyLH = t.CalculateDeweyLH(Themes, Genres, Publics));
            /// <summary>
            /// Clil depends on DeweyLH, so calling it also computes and caches DeweyLH.
            /// </summary>
            public List<int> Clil(IndexationTableData t) => m_Clil ?? (m_Clil = t.CalculateCLIL(Themes, Genres, DeweyLH(t), Deweys, Publics));
            public LienThema Thema(IndexationTableData t) => m_Thema ?? (m_Thema = t.CalculateThema(Themes, Genres, Deweys, Publics));
        }

        /// <summary>
        /// Builds one entry per record of the parts, then appends each kind of link with its own
        /// query per part. Every id is registered first, so the later ix[...] lookups find an entry
        /// and records with no links still appear with empty lists.
        /// </summary>
        private Dictionary<int, ComputedIndexation> LoadComputedIndexations(IEnumerable<IQueryable<Fiche>> parts)
        {
            var ix = new Dictionary<int, ComputedIndexation>();
            foreach (var part in parts)
            {
                foreach (var id in part.Select(f => f.IdEnregistrement))
                    ix[id] = new ComputedIndexation();
                foreach (var t in part.Where(f => f.Enregistrement_LiaisonTheme != null).Select(f => new { f.IdEnregistrement, f.Enregistrement_LiaisonTheme.IdTheme }))
                    ix[t.IdEnregistrement].Themes.Add(t.IdTheme);
                // The order by Rang spans the whole part, but links are appended per record in
                // query order, so each record's genres end up in Rang order; the Dewey loop below
                // works the same way.
                foreach (var g in part.SelectMany(f => f.Enregistrement_LiaisonGenre).OrderBy(l => l.Rang).Select(l => new { l.IdEnregistrement, l.IdGenre }))
                    ix[g.IdEnregistrement].Genres.Add(g.IdGenre);
                foreach (var pu in part.SelectMany(f => f.Enregistrement_LiaisonPublic).Select(l => new { l.IdEnregistrement, l.IdPublic }))
                    ix[pu.IdEnregistrement].Publics.Add(pu.IdPublic);
                // OeuvreOuCritique is read raw and converted by LienDeweyUtils.OCFromDb in memory,
                // in the loop body.
                foreach (var d in part.SelectMany(f => f.Enregistrement_LiaisonDewey).OrderBy(l => l.Rang)
                             .Select(l => new { l.IdEnregistrement, l.IdDewey, l.IdNotationGeographique, l.OeuvreOuCritique, l.CodePaysLitterature }))
                    ix[d.IdEnregistrement].Deweys.Add(new LienDewey
                    {
                        IdDewey = d.IdDewey, IdNotationGeographique = d.IdNotationGeographique, OeuvreOuCritique = LienDeweyUtils.OCFromDb(d.OeuvreOuCritique), CodePaysLitterature = d.CodePaysLitterature
                    });
            }
            return ix;
        }

        /// <summary>
        /// Loads the computed indexations of the given ids and returns a new set of those that pass
        /// keep. An id with no loaded entry is dropped, and the input set is left unchanged.
        /// </summary>
        private HashSet<int> Keep(HashSet<int> ids, Func<ComputedIndexation, bool> keep)
        {
            var ix = LoadComputedIndexations(Parts(ids));
            return new HashSet<int>(ids.Where(id => ix.TryGetValue(id, out var x) && keep(x)));
        }

        /// <summary>
        /// An item matches when its code starts with the text (ordinal, ignoring case) or its label
        /// contains the text ignoring case and diacritics, so "ecole" finds "École". Null codes and
        /// labels count as empty, and an empty text matches every item through StartsWith.
        /// </summary>
        private static List<TId> Matching<TId>(IEnumerable<IdCodeLibelle<TId>> items, string text) =>
            items.Where(i => (i.Code ?? "").StartsWith(text, StringComparison.OrdinalIgnoreCase)
                             || CultureInfo.InvariantCulture.CompareInfo.IndexOf(i.Libelle ?? "", text, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0)
                .Select(i => i.Id).ToList();

        /// <summary>
        /// Explicit ids win; otherwise a text is matched against the items; null means the
        /// criterion was not asked. A text that matches nothing gives an empty list, which still
        /// filters and so keeps no record.
        /// </summary>
        private static List<TId> Picked<TId>(PickerParameter<TId> p, Func<string, List<TId>> byText) => Ids(p) ?? (Text(p) != null ? byText(Text(p)) : null);

        /// <summary>Dewey LH, computed CLIL, Thema and qualifiers: the records whose indexation gives them.</summary>
        private void ComputedCriteria(Criteria b, P p)
        {
            var deweyLH = Picked(p.DeweyLH, s => Matching(IndexationTable.DeweyLHList, s));
            var clil = Picked(p.ClilCalculé, s => Matching(IndexationTable.CLILList, s));
            var thema = Picked(p.Thema, s => Matching(IndexationTable.ThemaList, s));
            var qualificatif = Picked(p.Qualificatif, s => Matching(IndexationTable.QualificatifList, s));
            // Null ignores the question, true keeps records with at least one Dewey LH, and false
            // keeps those with none.
            var must = p.MustHaveDeweyLH;
            if (deweyLH == null && clil == null && thema == null && qualificatif == null && must == null)
                return;
            // Only an asked Dewey LH or must == true narrows by theme in the database. With must
            // == false, records without a theme must still pass, so no narrowing is done.
            if (deweyLH != null || must == true)
            {
                // A Dewey LH comes from a rule on the record's theme: only records with such a theme can have one.
                var themes = IndexationTable.DeweyLHCalculList.Where(r => deweyLH == null || deweyLH.Contains(r.IdDeweyLH)).Select(r => r.IdTheme).Distinct().ToList();
                b.Add(f => f.Enregistrement_LiaisonTheme != null && themes.Contains(f.Enregistrement_LiaisonTheme.IdTheme));
            }
            var t = IndexationTable;
            // This step runs in memory after the database filter: each asked criterion must match
            // at least one computed value of the record. Because results are cached, DeweyLH and
            // Thema are computed once per record even when read twice.
            b.Step(ids => Keep(ids, x => (deweyLH == null || x.DeweyLH(t).Any(deweyLH.Contains))
                                         && (must == null || x.DeweyLH(t).Any() == must)
                                         && (clil == null || x.Clil(t).Any(clil.Contains))
                                         && (thema == null || x.Thema(t).IdsThema.Any(thema.Contains))
                                         && (qualificatif == null || x.Thema(t).IdsQualificatif.Any(qualificatif.Contains))));
        }

        /// <summary>
        /// Every value of the path must hold: the none value demands an empty list, and any other
        /// value must be in the list. For example, path {0} keeps records with no value, path {5,
        /// 7} needs both 5 and 7, and an empty path is always true.
        /// </summary>
        private static bool All<TId>(IList<TId> values, ICollection<TId> path, TId none) => path.All(v => Equals(v, none) ? values.Count == 0 : values.Contains(v));

        /// <summary>The ventilation path on the computed indexations, or null.</summary>
        private Func<ComputedIndexation, bool> ComputedVentilation(EnregistrementQuery q)
        {
            if (q.VentilationIdDeweyLH.Count + q.VentilationIdClilCalculé.Count + q.VentilationIdThema.Count + q.VentilationIdQualificatif.Count == 0)
                return null;
            var t = IndexationTable;
            // 0 is the none value of each facet, typed as short for DeweyLH to match its list; all
            // four paths must hold.
            return x => All(x.DeweyLH(t), q.VentilationIdDeweyLH, (short)0) && All(x.Clil(t), q.VentilationIdClilCalculé, 0)
                        && All(x.Thema(t).IdsThema, q.VentilationIdThema, 0) && All(x.Thema(t).IdsQualificatif, q.VentilationIdQualificatif, 0);
        }

        #endregion

        #region Ventilator

        /// <summary>How many of the records found have each value of each facet (0: none), and how many values each facet has.</summary>
        public EnregistrementVentilator Ventilate(Selection selection, VentilateOrderBy orderBy)
        {
            // Materialised once because every facet below enumerates the parts again.
            var parts = Parts(selection).ToList();
            // Each database facet is grouped per part, merged in memory, then ordered by Order.
            // Multi-valued facets pass a none key for records that lack any value. Disponibilite
            // and DistributeurPays come back as one combined key, split into its two ids by the
            // quotient and remainder of Pair. RaisonInaccessibilité counts RI.None and each reason
            // of s_Raisons with one query per part each, keeping only reasons with a count above
            // zero.
            var v = new EnregistrementVentilator(selection.Count)
            {
                IdEtat = Order(Count(parts, q => q.Select(f => f.IdEtat)), orderBy),
                IdNiveauCompletude = Order(Count(parts, q => q.Select(f => f.IdNiveauCompletude)), orderBy),
                PNB = Order(Count(parts, q => q.Select(f => f.PNB)), orderBy),
                IdOeuvre = Order(Count(parts, Oeuvre), orderBy),
                IdMarqueRang1 = Order(Count(parts, MarqueRang1), orderBy),
                IdTheme = Order(Count(parts, Theme), orderBy),
                IdClilFel = Order(Count(parts, ClilFel), orderBy),
                IdAuteur = Order(Count(parts, Auteurs, 0), orderBy),
                IdMarque = Order(Count(parts, Marques, 0), orderBy),
                IdSerie = Order(Count(parts, Series, 0), orderBy),
                IdGenre = Order(Count(parts, Genres, 0), orderBy),
                IdLexique = Order(Count(parts, Lexiques, 0), orderBy),
                IdPublic = Order(Count(parts, Publics, 0), orderBy),
                SuiviPar = Order(Count(parts, SuiviPars, 0), orderBy),
                IdTypeCA = Order(Count(parts, q => q.SelectMany(f => TypesCA.Invoke(f).Distinct())), orderBy),
                IdDisponibilite = Order(Count(parts, DisponibilitesPays, 0L), orderBy)
                    .Select(c => CountedId.New(new EnregistrementVentilator.Disponibilite { Id = (byte)(c.Id / Pair), IdPays = (int)(c.Id % Pair) }, c.Count)).ToList(),
                IdDistributeurPays = Order(Count(parts, q => q.SelectMany(f => DistributeursPays.Invoke(f).Distinct())), orderBy)
                    .Select(c => CountedId.New(new EnregistrementVentilator.DistributeurPays { IdDistributeur = (int)(c.Id / Pair), IdPays = (int)(c.Id % Pair) }, c.Count)).ToList(),
                RaisonInaccessibilité = Order(new[] { RI.None }.Concat(s_Raisons).Select(r => new { r, n = parts.Sum(part => part.Count(Raison(r))) })
                    .Where(x => x.n > 0).ToDictionary(x => x.r, x => x.n), orderBy),
                LienDewey = Order(LiensDewey(parts), orderBy).Select(c => CountedId.New(ToLienDewey(c.Id), c.Count)).ToList(),
            };
            // Computed facets are counted in memory on the indexations of all found records, with
            // 0 as the none bucket.
            var ix = LoadComputedIndexations(parts).Values.ToList();
            var t = IndexationTable;
            v.IdDeweyLH = Order(Count(ix, x => x.DeweyLH(t), (short)0), orderBy);
            v.IdClilCalculé = Order(Count(ix, x => x.Clil(t), 0), orderBy);
            v.IdThema = Order(Count(ix, x => x.Thema(t).IdsThema, 0), orderBy);
            v.IdQualificatif = Order(Count(ix, x => x.Thema(t).IdsQualificatif, 0), orderBy);

            // Each total is the number of distinct values listed for the facet, the none bucket
            // included, not a number of records.
            v.IdEtatTotal = v.IdEtat.Count; v.IdNiveauCompletudeTotal = v.IdNiveauCompletude.Count; v.PNBTotal = v.PNB.Count; v.IdOeuvreTotal = v.IdOeuvre.Count;
            v.IdThemeTotal = v.IdTheme.Count; v.IdClilFelTotal = v.IdClilFel.Count; v.IdAuteurTotal = v.IdAuteur.Count; v.IdMarqueTotal = v.IdMarque.Count;
            v.IdSerieTotal = v.IdSerie.Count; v.IdGenreTotal = v.IdGenre.Count; v.IdLexiqueTotal = v.IdLexique.Count; v.IdPublicTotal = v.IdPublic.Count;
            v.SuiviParTotal = v.SuiviPar.Count; v.IdTypeCATotal = v.IdTypeCA.Count; v.IdDisponibiliteTotal = v.IdDisponibilite.Count;
            v.IdDistributeurPaysTotal = v.IdDistributeurPays.Count; v.RaisonInaccessibilitéTotal = v.RaisonInaccessibilité.Count; v.LienDeweyTotal = v.LienDewey.Count;
            v.IdDeweyLHTotal = v.IdDeweyLH.Count; v.IdClilCalculéTotal = v.IdClilCalculé.Count; v.IdThemaTotal = v.IdThema.Count; v.IdQualificatifTotal = v.IdQualificatif.Count;
            return v;
        }

        /// <summary>A value per record and its count, grouped by the database part by part.</summary>
        private static Dictionary<TKey, int> Count<TKey>(IEnumerable<IQueryable<Fiche>> parts, Func<IQueryable<Fiche>, IQueryable<TKey>> keys)
        {
            // Each part is grouped in the database, and counts for the same key in several parts
            // add up: key 3 with 2 in one part and 1 in another gives 3. AsExpandable lets LinqKit
            // expand Invoke calls in the key expression.
            var counts = new Dictionary<TKey, int>();
            foreach (var part in parts)
                foreach (var g in keys(part.AsExpandable()).GroupBy(k => k).Select(g => new { g.Key, Count = g.Count() }).ToList())
                    counts[g.Key] = (counts.TryGetValue(g.Key, out var n) ? n : 0) + g.Count;
            return counts;
        }

        /// <summary>
        /// A record with a null value is counted under 0.
        /// </summary>
        private static Dictionary<int, int> Count(IEnumerable<IQueryable<Fiche>> parts, Expression<Func<Fiche, int?>> value) =>
            Count(parts, q => q.Select(f => value.Invoke(f) ?? 0));

        /// <summary>Each value the records have, and the records having none under the none key.</summary>
        private static Dictionary<TKey, int> Count<TKey>(IEnumerable<IQueryable<Fiche>> parts, Expression<Func<Fiche, IEnumerable<TKey>>> values, TKey none)
        {
            // Values are made distinct per record, so a record holding the same value twice counts
            // once for it. A record with two values counts under both, so the counts can sum to
            // more than the number of records.
            var counts = Count(parts, q => q.SelectMany(f => values.Invoke(f).Distinct()));
            // Records with an empty collection are counted by a further query per part and added
            // to the none key only when there are any.
            int without = parts.Sum(part => part.AsExpandable().Count(f => !values.Invoke(f).Any()));
            if (without > 0)
                counts[none] = (counts.TryGetValue(none, out var n) ? n : 0) + without;
            return counts;
        }

        /// <summary>
        /// Same rule in memory: an empty list counts the record once under none.
        /// </summary>
        private static Dictionary<TKey, int> Count<TKey>(IEnumerable<ComputedIndexation> ix, Func<ComputedIndexation, IList<TKey>> values, TKey none) =>
            ix.SelectMany(x => values(x).Count == 0 ? new[] { none } : values(x).Distinct()).GroupBy(k => k).ToDictionary(g => g.Key, g => g.Count());

        /// <summary>
        /// Each Dewey link becomes a text key
        /// IdDewey|IdNotationGeographique|OeuvreOuCritique|CodePaysLitterature, with nulls written
        /// as empty, so the four fields group together in the database; ToLienDewey reads the key
        /// back.
        /// </summary>
        private static Dictionary<string, int> LiensDewey(IEnumerable<IQueryable<Fiche>> parts) =>
            Count(parts, q => q.SelectMany(f => f.Enregistrement_LiaisonDewey.Select(l => l.IdDewey.ToString() + "|" + l.IdNotationGeographique.ToString() + "|"
                                                                                      + (l.OeuvreOuCritique ?? "") + "|" + (l.CodePaysLitterature ?? ""))));

        private static LienDewey ToLienDewey(string key)
        {
            // For example, "12|3||" gives IdDewey 12, IdNotationGeographique 3, OeuvreOuCritique
            // converted from "", and a null CodePaysLitterature.
            var k = key.Split('|');
            return new LienDewey { IdDewey = int.Parse(k[0]), IdNotationGeographique = int.Parse(k[1]), OeuvreOuCritique = LienDeweyUtils.OCFromDb(k[2]), CodePaysLitterature = k[3] == "" ? null : k[3] };
        }

        /// <summary>
        /// Sorting by count puts the highest first and breaks ties by key; any other choice sorts
        /// by key alone.
        /// </summary>
        private static List<CountedId<TKey>> Order<TKey>(Dictionary<TKey, int> counts, VentilateOrderBy orderBy) =>
            (orderBy == VentilateOrderBy.Count ? counts.OrderByDescending(c => c.Value).ThenBy(c => c.Key) : counts.OrderBy(c => c.Key))
            .Select(c => CountedId.New(c.Key, c.Value)).ToList();

        #endregion

        #region Sort

        /// <summary>How the records are ordered by one EnregistrementOrderBy: a key the database sorts, or a key mapped in memory (labels, computed values).</summary>
        private abstract class SortKey
        {
            /// <summary>
            /// True when the key needs no in-memory mapping, so the database can sort on it
            /// directly.
            /// </summary>
            public abstract bool Sql { get; }
            /// <summary>
            /// With then set, q must already be an ordered query, because it is cast to
            /// IOrderedQueryable.
            /// </summary>
            public abstract IOrderedQueryable<Fiche> Order(IQueryable<Fiche> q, bool descending, bool then);
            /// <summary>
            /// Loads each record's key in memory, mapped when a map is given, for sorting outside
            /// the database.
            /// </summary>
            public abstract IDictionary<int, object> Fetch(IEnumerable<IQueryable<Fiche>> parts);
        }

        public class Row<TKey>
        {
            public int Id { get; set; }
            public TKey Key { get; set; }
        }

        private sealed class SortKey<TKey> : SortKey
        {
            private readonly Expression<Func<Fiche, TKey>> m_Key;
            private readonly Func<Dictionary<int, TKey>, IDictionary<int, object>> m_Map;

            public SortKey(Expression<Func<Fiche, TKey>> key, Func<Dictionary<int, TKey>, IDictionary<int, object>> map)
            {
                m_Key = key;
                m_Map = map;
            }

            public override bool Sql => m_Map == null;

            public override IOrderedQueryable<Fiche> Order(IQueryable<Fiche> q, bool descending, bool then)
            {
                // Expand inlines the LinqKit Invoke calls, so the query provider receives a plain
                // expression.
                var key = m_Key.Expand();
                if (then)
                    return descending ? ((IOrderedQueryable<Fiche>)q).ThenByDescending(key) : ((IOrderedQueryable<Fiche>)q).ThenBy(key);
                return descending ? q.OrderByDescending(key) : q.OrderBy(key);
            }

            public override IDictionary<int, object> Fetch(IEnumerable<IQueryable<Fiche>> parts)
            {
                // A record met again in a later part keeps the last key read.
                var keys = new Dictionary<int, TKey>();
                var key = m_Key;
                foreach (var part in parts)
                    foreach (var row in part.AsExpandable().Select(f => new Row<TKey> { Id = f.IdEnregistrement, Key = key.Invoke(f) }))
                        keys[row.Id] = row.Key;
                // Without a map, the raw keys are boxed as they are.
                return m_Map != null ? m_Map(keys) : keys.ToDictionary(k => k.Key, k => (object)k.Value);
            }
        }

        /// <summary>
        /// Leaving map null makes the key sortable in the database.
        /// </summary>
        private static SortKey K<TKey>(Expression<Func<Fiche, TKey>> key, Func<Dictionary<int, TKey>, IDictionary<int, object>> map = null) => new SortKey<TKey>(key, map);

        /// <summary>
        /// Fetches the labels of the distinct non-null ids in one call, then gives each record its
        /// label, or null when its id is null or has no label.
        /// </summary>
        private IDictionary<int, object> Labels(byte typeEntite, Dictionary<int, int?> ids)
        {
            var labels = m_Source.Labels(typeEntite, ids.Values.Where(id => id.HasValue).Select(id => id.Value).Distinct().ToList());
            return ids.ToDictionary(k => k.Key, k => (object)(k.Value.HasValue && labels.TryGetValue(k.Value.Value, out var l) ? l : null));
        }

        /// <summary>
        /// Always mapped, so sorts on computed values take the in-memory path of SortedIds. Records
        /// with no loaded indexation get a null key, which CompareKeys puts first in ascending
        /// order.
        /// </summary>
        private SortKey Computed(Func<ComputedIndexation, object> key) => K(f => f.IdEnregistrement, ids =>
        {
            var ix = LoadComputedIndexations(Parts(ids.Keys));
            return ids.Keys.ToDictionary(id => id, id => ix.TryGetValue(id, out var x) ? key(x) : null);
        });

        /// <summary>
        /// Keys that map through Labels fetch ids in the database and sort by label in memory; the
        /// others sort on the database expression. Unknown values fall back to the record id.
        /// </summary>
        private SortKey Key(OrderBy orderBy)
        {
            var t = IndexationTable;
            var today = m_Today;
            switch (orderBy)
            {
                case OrderBy.OeuvreTitre: return K(Oeuvre, ids => Labels(TypeEntite.IdOeuvre, ids));
                case OrderBy.OeuvreCategorie: return K(f => f.Enregistrement_RacineEditoriale.Oeuvre_Oeuvre.Oeuvre_Categorie.LibelleFr);
                case OrderBy.OeuvreType: return K(f => f.Enregistrement_RacineEditoriale.Oeuvre_Oeuvre.Oeuvre_Type.LibelleFr);
                case OrderBy.OeuvreGenre:
                    return K(f => f.Enregistrement_RacineEditoriale.Oeuvre_Oeuvre.Oeuvre_LiaisonGenre.OrderBy(l => l.Rang).Select(l => l.Indexation_Genre.LibelleFr).FirstOrDefault());
                case OrderBy.OeuvreIdOeuvre: return K(Oeuvre);
                case OrderBy.AuteurFormeNormee: return K(f => f.Enregistrement_LiaisonAuteur.OrderBy(l => l.Oeuvre_LiaisonAuteur.Rang).Select(l => l.FormeNominale).FirstOrDefault());
                case OrderBy.MarqueLibelle: return K(f => f.Enregistrement_LiaisonMarque.Min(l => l.FormeNominale));
                case OrderBy.SerieTitre:
                    return K(f => f.Enregistrement_LiaisonSerie.OrderBy(l => l.Rang).Select(l => (int?)l.IdSerie).FirstOrDefault(), ids => Labels(TypeEntite.IdSerie, ids));
                case OrderBy.EAN: return K(f => f.Enregistrement_EAN.OrderBy(e => e.Rang).Select(e => e.EAN).FirstOrDefault());
                case OrderBy.ISBN: return K(f => f.Enregistrement_ISBN.OrderBy(e => e.Rang).Select(e => e.ISBN).FirstOrDefault());
                case OrderBy.ISBN13: return K(f => f.Enregistrement_ISBN13.OrderBy(e => e.Rang).Select(e => e.ISBN).FirstOrDefault());
                case OrderBy.Genre: return K(f => f.Enregistrement_LiaisonGenre.OrderBy(l => l.Rang).Select(l => l.Indexation_Genre.LibelleFr).FirstOrDefault());
                case OrderBy.Public: return K(f => f.Enregistrement_LiaisonPublic.Min(l => l.Indexation_Public.LibelleFr));
                case OrderBy.Theme: return K(f => f.Enregistrement_LiaisonTheme.Indexation_Theme.LibelleFr);
                case OrderBy.DeweyCode: return K(f => f.Enregistrement_LiaisonDewey.OrderBy(l => l.Rang).Select(l => l.Indexation_Dewey.Indice).FirstOrDefault());
                case OrderBy.DeweyLHCode: return Computed(x => x.DeweyLH(t).Select(t.GetDeweyLHCode).FirstOrDefault());
                case OrderBy.DeweyIndiceNgCode: return Computed(x => x.Deweys.Select(t.GetDeweyIndiceNgCode).FirstOrDefault());
                case OrderBy.DeweyIndiceNgOcPaysCode: return Computed(x => x.Deweys.Select(t.GetDeweyPaysIndiceNgOcCode).FirstOrDefault());
                case OrderBy.DeweyIndiceNgLibelle: return Computed(x => x.Deweys.Select(t.GetDeweyIndiceNgLibelle).FirstOrDefault());
                case OrderBy.DateParution:
                    return K(f => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche).Where(m => m.IdPays == Pays).Min(m => m.DateParution));
                // Casting to a nullable lets Min give null for a record with no distribution in
                // Pays.
                case OrderBy.Disponibilite: return K(f => Distributions.Invoke(f, Pays).Min(d => (byte?)d.Enregistrement_Disponibilite.Rang));
                case OrderBy.Distributeur: return K(f => Distributions.Invoke(f, Pays).Min(d => d.IdDistributeur), ids => Labels(TypeEntite.IdDepartementCommercial, ids));
                case OrderBy.CodesDistributeur: return K(f => Distributions.Invoke(f, Pays).Min(d => d.CodeDistributeur));
                case OrderBy.PrixDeVente: return K(f => Distributions.Invoke(f, Pays).SelectMany(d => d.Enregistrement_Prix).Min(x => (decimal?)x.PrixTTC));
                case OrderBy.Etat: return K(f => f.IdEtat);
                // Uses the LDS number, or the AP number when LDS is null.
                case OrderBy.LivresHebdo: return K(f => f.NumeroLH_LDS ?? f.NumeroLH_AP);
                case OrderBy.IdUtilisateurSuiviPar: return K(f => f.Enregistrement_LiaisonMarque.Min(l => l.Societe_Marque.IdUtilisateurSuiviParSysteme_Utilisateur.UserName));
                case OrderBy.RaisonInaccessibilité:
                    // Each reason adds one bit: an état other than Valide plus a DateEmbargo on or
                    // after today gives 1 + 16 = 17, which is cast to RI in memory and ordered by
                    // CompareKeys.
                    return K(f => (f.IdEtat != Valide ? 1 : 0) + (f.ParutionAnnulee ? 2 : 0) + (f.EmpecherAccessibilite ? 4 : 0) + (f.EditeurHorsPerimetre ? 8 : 0)
                                  + (f.DateEmbargo >= today ? 16 : 0) + (f.ContenuCoffret ? 32 : 0),
                             ids => ids.ToDictionary(k => k.Key, k => (object)(RI)k.Value));
                default: return K(f => f.IdEnregistrement);
            }
        }

        /// <summary>Nulls first, texts in French order without case, reasons as RaisonInaccessibilitéComparer.</summary>
        private static int CompareKeys(object x, object y)
        {
            // Both values of one call come from the same sort key, so y has the same type as x in
            // the casts below.
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            if (x is string s)
                return FrenchCulture.CompareInfo.Compare(s, (string)y, CompareOptions.IgnoreCase);
            if (x is RI r)
                return RaisonInaccessibilitéComparer.Instance.Compare(r, (RI)y);
            // Other keys use their own IComparable order.
            return ((IComparable)x).CompareTo(y);
        }

        /// <summary>The ids of the records found in the asked order (then by id), from..from+count.</summary>
        public List<int> SortedIds(Selection selection, SortParam<OrderBy>[] sort, int from, int count)
        {
            // A null array and null entries are ignored; with nothing left, records sort by id.
            var sorts = (sort ?? new SortParam<OrderBy>[0]).Where(s => s != null).ToList();
            if (sorts.Count == 0)
                sorts.Add(SortParam.New(OrderBy.IdEnregistrement));
            var keys = sorts.Select(s => Key(s.Sort)).ToList();
            // Fast path: with no given id list and every key sortable in the database, the
            // ordering, the id tie-break and the paging all run in one query.
            if (selection.Ids == null && keys.All(k => k.Sql))
            {
                IOrderedQueryable<Fiche> q = null;
                for (int i = 0; i < keys.Count; i++)
                    q = keys[i].Order(q ?? selection.Query, sorts[i].Descending, q != null);
                return q.ThenBy(f => f.IdEnregistrement).Select(f => f.IdEnregistrement).Skip(from).Take(count).ToList();
            }
            // Otherwise every key is fetched for all records and the sort runs in memory.
            var parts = Parts(selection).ToList();
            var values = keys.Select(k => k.Fetch(parts)).ToList();
            // The record set comes from the first key's values, and every other key is read for
            // the same ids.
            var ids = values[0].Keys.ToList();
            ids.Sort((x, y) =>
            {
                for (int i = 0; i < values.Count; i++)
                {
                    // Keys are compared in order; the first difference decides, reversed for a
                    // descending key.
                    int c = CompareKeys(values[i][x], values[i][y]);
                    if (c != 0)
                        return sorts[i].Descending ? -c : c;
                }
                // Ties fall back to ascending id, even when the keys are descending.
                return x.CompareTo(y);
            });
            // Paging is applied after the full in-memory sort.
            return ids.Skip(from).Take(count).ToList();
        }

        #endregion
    }
}
