/*
 * Turns an EnregistrementQuery into the set of matching records. Each parameter block becomes a
 * Criteria: a LinqKit expression on the records, the id sets it is limited to, and the steps run
 * on the resulting ids. Select chooses between two paths. When no block has id sets or steps,
 * there are no included or excluded ids and there is no computed ventilation, all predicates fold
 * into one expression and a query is returned. Otherwise each block is resolved to ids, the sets
 * are merged, and the ventilation is applied on id chunks of ChunkSize. Parts and IdsWhere cut id
 * lists so that no SQL Contains list holds more than ChunkSize values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using LinqKit;
using LinqKit.Core;
using SynoVex.Utility;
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
    /// <summary>What the record search reads: the records (a table or lists) and what only SQL or the data services give.</summary>
    public class EnregistrementSearchSource
    {
        /// <summary>
        /// The table every predicate runs on; Parts filters it by id chunks whenever the search has
        /// gone through id sets.
        /// </summary>
        public IQueryable<Fiche> Fiches { get; set; }
        public IndexationTableData Indexation { get; set; }
        /// <summary>Ids of the records whose title ("Titre"), series title ("Serie") or subject heading ("Matiere") holds the text.</summary>
        public Func<string, string, ICollection<int>> TextIds { get; set; }
        /// <summary>The records of a product's result.</summary>
        public Func<int, ICollection<int>> ProduitResultat { get; set; }
        /// <summary>The query a Livres Hebdo dossier is made by (its rubric's queries on its dates).</summary>
        public Func<int, EnregistrementQuery> DossierQuery { get; set; }
        /// <summary>Sort labels by id of works, series or distributors (TypeEntite.IdOeuvre, IdSerie, IdDepartementCommercial).</summary>
        public Func<byte, ICollection<int>, IDictionary<int, string>> Labels { get; set; }
    }

    /// <summary>
    /// The record search (EnregistrementQuery) on the LINQ model. A parameter block ANDs its criteria (a block without any
    /// matches nothing); blocks are ORed (ANDed with AndAllParameters); then the included ids are added, the excluded ones
    /// taken out, and the ventilation path narrows the result. Criteria the model stores are expressions on the records
    /// (one SQL query when nothing else is asked); the title, series and subject texts, product results, dossier deltas,
    /// id lists and the indexations the data layer computes (Dewey LH, CLIL, Thema, qualifiers) run on id sets.
    /// </summary>
    public partial class EnregistrementSearch
    {
        /// <summary>
        /// The largest number of ids or EANs put into one Contains list, so each generated SQL
        /// query carries at most 2000 values.
        /// </summary>
        public const int ChunkSize = 2000;
        /// <summary>
        /// 2^32, used to pack two ints into one long as id * Pair + country. For example,
        /// availability 3 in country 250 gives 3 * 4294967296 + 250 = 12884902138. A single long
        /// facet can then be matched against id/country pairs.
        /// </summary>
        private const long Pair = 1L << 32;
        /// <summary>
        /// The market country used by the MustHavePrix criterion.
        /// </summary>
        private const int Pays = EnregistrementDataService.IdPaysMarche;
        private static readonly byte Valide = (byte)Constants.Global.Etat.Valide;
        private readonly EnregistrementSearchSource m_Source;
        /// <summary>
        /// Taken once at construction, so every Raison predicate of this instance compares embargo
        /// dates with the same day, even if the instance outlives midnight.
        /// </summary>
        private readonly DateTime m_Today = DateTime.Now.Date;

        public EnregistrementSearch(EnregistrementSearchSource source)
        {
            m_Source = source;
        }

        private IndexationTableData IndexationTable => m_Source.Indexation;

        /// <summary>The records found: a query on the table, or their ids when part of the search ran in memory.</summary>
        public class Selection
        {
            /// <summary>
            /// Set when the whole search ran as one expression; Select then leaves Ids null.
            /// </summary>
            public IQueryable<Fiche> Query { get; internal set; }
            /// <summary>
            /// Set when any part ran on id sets; Select then leaves Query null.
            /// </summary>
            public HashSet<int> Ids { get; internal set; }
            /// <summary>
            /// When Ids is null, each read runs a COUNT query on Query.
            /// </summary>
            public int Count => Ids?.Count ?? Query.Count();
        }

        /// <summary>
        /// A SQL selection is one part. An id selection becomes one table query per chunk.
        /// </summary>
        private IEnumerable<IQueryable<Fiche>> Parts(Selection s) => s.Ids == null ? new[] { s.Query } : Parts(s.Ids);

        /// <summary>
        /// Each chunk is copied to its own list so each query's Contains gets its own values. For
        /// example, 4500 ids give three queries of 2000, 2000 and 500 ids.
        /// </summary>
        private IEnumerable<IQueryable<Fiche>> Parts(IEnumerable<int> ids) =>
            ids.AsChunks(ChunkSize).Select(c => { var chunk = c.ToList(); return m_Source.Fiches.Where(f => chunk.Contains(f.IdEnregistrement)); });

        /// <summary>
        /// Runs the query to collect ids only when the selection has none yet.
        /// </summary>
        private static HashSet<int> AllIds(Selection s) => s.Ids ?? new HashSet<int>(s.Query.Select(f => f.IdEnregistrement));

        /// <summary>
        /// Expand inlines the Invoke calls of the LinqKit expressions so the provider can translate
        /// them. Each part is run with ToList, and the set merges the results, dropping duplicates.
        /// </summary>
        private HashSet<int> IdsWhere(IEnumerable<IQueryable<Fiche>> parts, Expression<Func<Fiche, bool>> predicate) =>
            new HashSet<int>(parts.SelectMany(part => part.Where(predicate.Expand()).Select(f => f.IdEnregistrement).ToList()));

        #region Selection

        public Selection Select(EnregistrementQuery query)
        {
            // A null Parameters list counts as no blocks. Each block is built up front, including
            // its calls to the delegates.
            var blocks = (query.Parameters ?? new List<P>()).Select(Block).ToList();
            // Holds the ventilation criteria on stored columns; its predicate stays true when the
            // query asks none.
            var ventilation = Ventilation(query);
            var computed = ComputedVentilation(query);
            // The single-expression path is taken only when nothing needs id sets: no included or
            // excluded ids, no computed ventilation, and no block with Within sets or Steps.
            if (computed == null && query.IdsEnregistrementToInclude.Count == 0 && query.IdsEnregistrementToExclude.Count == 0 && blocks.All(b => b.Steps.Count == 0 && b.Only.Count == 0))
            {
                Expression<Func<Fiche, bool>> predicate = null;
                foreach (var b in blocks)
                {
                    // A block without any criterion would otherwise match everything through its
                    // starting true, so it becomes false. For example, blocks A (with criteria)
                    // and B (empty) give A OR false = A, or A AND false = nothing.
                    var p = b.Any ? b.Predicate : f => false;
                    predicate = predicate == null ? p : query.AndAllParameters ? predicate.And(p) : predicate.Or(p);
                }
                // With no blocks the search matches nothing. The ventilation predicate is ANDed
                // and is just true when no ventilation is asked.
                predicate = (predicate ?? (f => false)).And(ventilation.Predicate);
                return new Selection { Query = m_Source.Fiches.Where(predicate.Expand()) };
            }
            // The id path: each block is turned into its own id set.
            HashSet<int> ids = null;
            foreach (var b in blocks)
            {
                // Find returns an empty set for a block without criteria. That empties an AND
                // search and adds nothing to an OR search.
                var found = Find(b);
                if (ids == null)
                    ids = found;
                else if (query.AndAllParameters)
                    ids.IntersectWith(found);
                else
                    ids.UnionWith(found);
            }
            // No blocks leaves only the included ids, minus the excluded ones.
            ids = ids ?? new HashSet<int>();
            ids.UnionWith(query.IdsEnregistrementToInclude);
            // Exclusion comes after inclusion, so an id in both lists is left out.
            ids.ExceptWith(query.IdsEnregistrementToExclude);
            // The ventilation is re-queried on the found ids in chunks only when it holds
            // criteria; otherwise the set is kept as is.
            if (ventilation.Any)
                ids = IdsWhere(Parts(ids), ventilation.Predicate);
            // The computed ventilation narrows the set last.
            if (computed != null)
                ids = Keep(ids, computed);
            return new Selection { Ids = ids };
        }

        /// <summary>One parameter block: its criteria on the records, the id sets it is limited to, then the steps done on the ids.</summary>
        private class Criteria
        {
            /// <summary>
            /// Starts as true so that Add can chain with And. Any separately records whether
            /// anything was added, since the bare true would match every record.
            /// </summary>
            public Expression<Func<Fiche, bool>> Predicate = f => true;
            /// <summary>
            /// Id sets the block is limited to; Find intersects them all before applying the
            /// predicate.
            /// </summary>
            public readonly List<ICollection<int>> Only = new List<ICollection<int>>();
            /// <summary>
            /// Functions run in order on the block's id set once the predicate has been applied;
            /// each returns the set to pass on.
            /// </summary>
            public readonly List<Func<HashSet<int>, HashSet<int>>> Steps = new List<Func<HashSet<int>, HashSet<int>>>();
            public bool Any;

            public void Add(Expression<Func<Fiche, bool>> criterion)
            {
                Predicate = Predicate.And(criterion);
                Any = true;
            }

            public void Step(Func<HashSet<int>, HashSet<int>> step)
            {
                Steps.Add(step);
                Any = true;
            }

            public void Within(ICollection<int> ids)
            {
                Only.Add(ids);
                Any = true;
            }
        }

        /// <summary>
        /// Resolves one block to ids. Without any criterion it gives an empty set. With id sets,
        /// they are intersected and the predicate runs only on those ids, in chunks. For example,
        /// {1,2,3} and {2,3,4} give {2,3}. Otherwise the predicate runs on the whole table. The
        /// steps then run in the order they were added.
        /// </summary>
        private HashSet<int> Find(Criteria b)
        {
            if (!b.Any)
                return new HashSet<int>();
            HashSet<int> ids;
            if (b.Only.Count > 0)
            {
                ids = new HashSet<int>(b.Only[0]);
                foreach (var only in b.Only.Skip(1))
                    ids.IntersectWith(only);
                ids = IdsWhere(Parts(ids), b.Predicate);
            }
            else
                ids = new HashSet<int>(m_Source.Fiches.Where(b.Predicate.Expand()).Select(f => f.IdEnregistrement));
            foreach (var step in b.Steps)
                ids = step(ids);
            return ids;
        }

        /// <summary>
        /// The picked ids when the picker is in id mode and has some, else null, which leaves the
        /// criterion out.
        /// </summary>
        private static List<T> Ids<T>(PickerParameter<T> p) => p != null && p.UseIds && p.Ids.Count > 0 ? p.Ids.ToList() : null;

        /// <summary>
        /// The trimmed text when the picker is in text mode with non-blank text, else null.
        /// </summary>
        private static string Text(PickerParameter p) => p != null && !p.UseIds && !string.IsNullOrWhiteSpace(p.Text) ? p.Text.Trim() : null;

        /// <summary>
        /// Null for a null or empty list, so an empty filter adds no criterion rather than matching
        /// nothing.
        /// </summary>
        private static List<T> Listed<T>(IEnumerable<T> values) => values != null && values.Any() ? values.ToList() : null;

        /// <summary>The criteria of one parameter block.</summary>
        private Criteria Block(P p)
        {
            var b = new Criteria();

            if (!string.IsNullOrWhiteSpace(p.NoCalipse))
            {
                // A number that does not parse becomes -1 instead of dropping the criterion.
                int idEnregistrement = Constants.Enregistrement.Enregistrement.ParseNoCalipse(p.NoCalipse.Trim(), true) ?? -1;
                b.Add(f => f.IdEnregistrement == idEnregistrement);
            }
            // Merges the list and the single value, strips hyphens and spaces, and removes
            // duplicates. For example, "978-2-07-036822-8" becomes "9782070368228".
            var eans = (p.IsbnsEans ?? new string[0]).Concat(new[] { p.IsbnEan }).Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.Trim().Replace("-", "").Replace(" ", "")).Distinct().ToList();
            // Up to ChunkSize codes fit into one predicate. Beyond that, the codes are looked up
            // right away, chunk by chunk, and the block is limited to the ids found.
            if (eans.Count > 0 && eans.Count <= ChunkSize)
                b.Add(HasEan(eans, p.IsbnEanPropre));
            else if (eans.Count > 0)
            {
                // Copied to a local so the expressions built per chunk capture a plain value.
                bool propre = p.IsbnEanPropre;
                b.Within(new HashSet<int>(eans.AsChunks(ChunkSize).SelectMany(c => m_Source.Fiches.Where(HasEan(c.ToList(), propre).Expand()).Select(f => f.IdEnregistrement).ToList())));
            }
            // Title text search goes through the data service and limits the block to the ids it
            // returns.
            if (!string.IsNullOrWhiteSpace(p.Titre))
                b.Within(m_Source.TextIds("Titre", p.Titre));

            // Authors, brands, series
            var auteurs = Ids(p.Auteur);
            if (auteurs != null)
                b.Add(AnyOf(Auteurs, auteurs));
            var auteur = Text(p.Auteur);
            // A substring of the nominal form of any linked author.
            if (auteur != null)
                b.Add(f => f.Enregistrement_LiaisonAuteur.Any(l => l.FormeNominale.Contains(auteur)));
            var marques = Ids(p.Marque);
            // With LimiterMarquesRang1, only the first-ranked brand of the editorial root is
            // compared; otherwise any linked brand is.
            if (marques != null)
                b.Add(p.LimiterMarquesRang1 ? In(MarqueRang1, marques) : AnyOf(Marques, marques));
            var marque = Text(p.Marque);
            if (marque != null)
                b.Add(f => f.Enregistrement_LiaisonMarque.Any(l => l.FormeNominale.Contains(marque) || l.Societe_Marque.FormeLongueVelralor.Contains(marque)));
            if (p.LimiterMarquesAnnonceurLH.HasValue)
            {
                bool annonceur = p.LimiterMarquesAnnonceurLH.Value;
                // True asks for at least one advertiser brand. False asks for none, which includes
                // records without any brand link.
                b.Add(f => f.Enregistrement_LiaisonMarque.Any(l => l.Societe_Marque.AnnonceurLH) == annonceur);
            }
            var series = Ids(p.Serie);
            if (series != null)
                b.Add(AnyOf(Series, series));
            // Series text search goes through the data service, like the title.
            if (Text(p.Serie) != null)
                b.Within(m_Source.TextIds("Serie", Text(p.Serie)));
            if (!string.IsNullOrWhiteSpace(p.ISSN))
            {
                // Hyphens are removed on both sides, so "1234-5678" and "12345678" match each
                // other.
                var issn = p.ISSN.Trim().Replace("-", "");
                b.Add(f => f.Enregistrement_LiaisonSerie.Any(l => l.Serie_Serie.Serie_Fiche.ISSN.Replace("-", "") == issn));
            }
            // Cast to byte? to compare with the series' nullable category.
            var categoriesSerie = Listed(p.IdCategorieSerie?.Select(c => (byte?)c));
            if (categoriesSerie != null)
                b.Add(f => f.Enregistrement_LiaisonSerie.Any(l => categoriesSerie.Contains(l.Serie_Serie.Serie_Fiche.IdCategorie)));

            // Indexation stored on the record
            var genres = Ids(p.Genre);
            if (genres != null)
                b.Add(AnyOf(Genres, genres));
            var genre = Text(p.Genre);
            if (genre != null)
                b.Add(f => f.Enregistrement_LiaisonGenre.Any(l => l.Indexation_Genre.LibelleFr.Contains(genre) || l.Indexation_Genre.Code.StartsWith(genre)));
            var publics = Ids(p.Public);
            if (publics != null)
                b.Add(AnyOf(Publics, publics));
            var publicText = Text(p.Public);
            if (publicText != null)
                b.Add(f => f.Enregistrement_LiaisonPublic.Any(l => l.Indexation_Public.LibelleFr.Contains(publicText) || l.Indexation_Public.Code.StartsWith(publicText)));
            var themes = Ids(p.Theme);
            if (themes != null)
                b.Add(In(Theme, themes));
            var theme = Text(p.Theme);
            if (theme != null)
                b.Add(f => f.Enregistrement_LiaisonTheme != null
                           && (f.Enregistrement_LiaisonTheme.Indexation_Theme.LibelleFr.Contains(theme) || f.Enregistrement_LiaisonTheme.Indexation_Theme.Code.StartsWith(theme)));
            var exclusThemes = Listed(p.ExcludeIdThemeList);
            // Records without a theme are kept by the exclusion.
            if (exclusThemes != null)
                b.Add(f => f.Enregistrement_LiaisonTheme == null || !exclusThemes.Contains(f.Enregistrement_LiaisonTheme.IdTheme));
            var lexiques = Ids(p.Lexique);
            if (lexiques != null)
                b.Add(AnyOf(Lexiques, lexiques));
            var lexique = Text(p.Lexique);
            if (lexique != null)
                b.Add(f => f.Enregistrement_LiaisonLexique.Any(l => l.Indexation_LexiqueMotCle.Libelle.Contains(lexique)));
            var deweys = Ids(p.Dewey);
            if (deweys != null)
            {
                // Each asked Dewey link becomes a LienIs predicate and they are ORed. Ids never
                // returns an empty list, so Aggregate always has a first element.
                var lien = deweys.Select(LienIs).Aggregate((x, y) => x.Or(y));
                b.Add(f => f.Enregistrement_LiaisonDewey.Any(l => lien.Invoke(l)));
            }
            var dewey = Text(p.Dewey);
            if (dewey != null)
                b.Add(f => f.Enregistrement_LiaisonDewey.Any(l => l.Indexation_Dewey.Indice.StartsWith(dewey) || l.Indexation_Dewey.LibelleFr.Contains(dewey)));
            var clilsFel = Ids(p.ClilFel);
            if (clilsFel != null)
                b.Add(In(ClilFel, clilsFel));
            var clilFel = Text(p.ClilFel);
            if (clilFel != null)
                b.Add(f => f.Enregistrement_LiaisonCLIL != null
                           && (f.Enregistrement_LiaisonCLIL.Indexation_CLIL.LibelleFr.Contains(clilFel) || f.Enregistrement_LiaisonCLIL.Indexation_CLIL.Code.StartsWith(clilFel)));
            var matieres = Ids(p.Matiere);
            if (matieres != null)
                b.Add(f => f.Enregistrement_LiaisonMatiere.Any(m => matieres.Contains(m.IdMatiere1) || matieres.Contains(m.IdMatiere2 ?? 0) || matieres.Contains(m.IdMatiere3 ?? 0)
                                                                 || matieres.Contains(m.IdMatiere4 ?? 0) || matieres.Contains(m.IdMatiere5 ?? 0) || matieres.Contains(m.IdMatiere6 ?? 0)));
            // Subject text search goes through the data service and limits the block to its ids.
            if (Text(p.Matiere) != null)
                b.Within(m_Source.TextIds("Matiere", Text(p.Matiere)));
            // Adds the block's criteria on indexations handled by ComputedCriteria.
            ComputedCriteria(b, p);

            // Commercial information: markets, distributions, prices
            foreach (var disponible in p.Disponible ?? new P.Disponibilite[0])
            {
                // Each availability adds its own criterion, so a record must meet all of them,
                // each possibly on a different market.
                var marche = Marche(disponible);
                if (marche != null)
                    b.Add(f => f.Enregistrement_EAN.Any(e => e.Enregistrement_Marche.Any(m => marche.Invoke(m))));
            }
            if (!string.IsNullOrWhiteSpace(p.AnneeEdition))
            {
                int annee;
                // A year that does not parse leaves anneeEdition null, and the criterion then
                // matches nothing.
                int? anneeEdition = int.TryParse(p.AnneeEdition.Trim(), out annee) ? annee : (int?)null;
                b.Add(f => anneeEdition != null && f.Enregistrement_EAN.Any(e => e.Enregistrement_Marche.Any(m => m.AnneeEdition == anneeEdition)));
            }
            // Converted to int? to compare with the nullable distributor id.
            var distributeurs = Ids(p.Distributeur)?.Select(er => (int?)er.Id).ToList();
            // Country 0 makes Distributions look at the markets of every country.
            if (distributeurs != null)
                b.Add(f => Distributions.Invoke(f, 0).Any(d => distributeurs.Contains(d.IdDistributeur)));
            var distributeur = Text(p.Distributeur);
            if (distributeur != null)
                b.Add(f => Distributions.Invoke(f, 0).Any(d => d.Societe_DepartementCommercial.Societe_ActeurJuridique.Societe_AppellationActeurJuridique
                    .Any(a => a.DateFin == "" && a.Societe_LibelleActeurJuridique.Any(l => l.FormeLongue.Contains(distributeur)))));
            if (p.MustHavePrix.HasValue)
            {
                bool prix = p.MustHavePrix.Value;
                // Only the distributions of the Pays market are looked at. True asks for at least
                // one price among them; false asks for none.
                b.Add(f => Distributions.Invoke(f, Pays).Any(d => d.Enregistrement_Prix.Any()) == prix);
            }
            var suiviPar = Listed(p.IdUtilisateurSuiviPar);
            // A brand with no follower counts as 0. A 0 in the list also selects records with no
            // brand link at all.
            if (suiviPar != null)
                b.Add(f => f.Enregistrement_LiaisonMarque.Any(l => suiviPar.Contains(l.Societe_Marque.IdUtilisateurSuiviPar ?? 0))
                           || (suiviPar.Contains(0) && !f.Enregistrement_LiaisonMarque.Any()));
            // The enum values are cast to byte to match the IdSource column.
            var sources = Listed(p.SourceCollection?.Select(s => (byte)s));
            if (sources != null)
                b.Add(f => sources.Contains(f.IdSource));
            var fournisseurs = Listed(p.FournisseurCollection?.Select(s => (byte)s));
            if (fournisseurs != null)
                b.Add(f => fournisseurs.Contains(f.IdFournisseur));

            // Physical description
            var familles = Listed(p.IdFamille);
            // Records without a physical-description category never match a family filter.
            if (familles != null)
                b.Add(f => f.DescriptionPhysique_Categorie != null && familles.Contains(f.DescriptionPhysique_Categorie.IdFamille));
            var categories = Listed(p.IdCategorie);
            if (categories != null)
                b.Add(f => categories.Contains(f.IdCategorie));
            var formats = Listed(p.IdFormatFeuilletage?.Select(s => (short?)s));
            // Only records with an online book can match a flip-through format or status.
            if (formats != null)
                b.Add(f => f.Enregistrement_LivreEnLigne != null && formats.Contains(f.Enregistrement_LivreEnLigne.Blob_LivreEnLigne.IdFormatFichier));
            var statuts = Listed(p.StatutFeuilletage);
            if (statuts != null)
                b.Add(f => f.Enregistrement_LivreEnLigne != null && statuts.Contains(f.Enregistrement_LivreEnLigne.Blob_LivreEnLigne.Status));
            // Flag adds nothing for a null value; true or false asks for the column to equal it.
            Flag(b, p.PNB, f => f.PNB);
            Flag(b, p.POD, f => f.POD);

            // Management
            Flag(b, p.LivreEnMain, f => f.LivreEnMain);
            Flag(b, p.Accessibilite, f => f.Accessibilite);
            Flag(b, p.ContenuCoffret, f => f.ContenuCoffret);
            Flag(b, p.EmbargoResume, f => f.EmbargoResume);
            // A null or empty summary counts as having none.
            Flag(b, p.HasResume, f => f.Resume != null && f.Resume != "");
            Flag(b, p.HasCouverture, f => f.Enregistrement_EAN.Any(e => e.Enregistrement_Image.Any()));
            var niveaux = Listed(p.IdNiveauCompletude);
            if (niveaux != null)
                b.Add(f => niveaux.Contains(f.IdNiveauCompletude));
            // Both dates are whole days and both ends are included; see Between.
            Between(b, f => f.DateLeveeEmbargoDiffusion, p.DateLeveeEmbargoDiffusion?.Min, p.DateLeveeEmbargoDiffusion?.Max);
            Between(b, f => f.QuandValidationRED, p.MinQuandValidationRED, p.MaxQuandValidationRED);
            var typesCA = Listed(p.IdTypeCA);
            if (typesCA != null)
                b.Add(AnyOf(TypesCA, typesCA));
            Gestion(b, p.Gestion);
            // Image returns null when no supplier, time slot or production date is asked.
            var image = Image(p);
            if (image != null)
                b.Add(f => f.Enregistrement_EAN.Any(e => e.Enregistrement_Image.Any(i => image.Invoke(i))));

            // Lots, products, Livres Hebdo
            if (p.IdLot.HasValue)
                b.Add(InLot(p.IdLot.Value));
            if (p.IdCategorieLot.HasValue)
            {
                byte categorieLot = p.IdCategorieLot.Value;
                // Matches when the lot of the parent record, or of any of the record's record
                // links, has the asked category.
                b.Add(f => (f.IdEnregistrementEnregistrement_Enregistrement != null && f.IdEnregistrementEnregistrement_Enregistrement.Lot_Lot != null
                            && f.IdEnregistrementEnregistrement_Enregistrement.Lot_Lot.IdCategorie == categorieLot)
                           || f.Enregistrement_Enregistrement.Any(e => e.Lot_Lot.IdCategorie == categorieLot));
            }
            if (p.IdResultatProduit.HasValue)
                b.Within(m_Source.ProduitResultat(p.IdResultatProduit.Value));
            if (!string.IsNullOrWhiteSpace(p.NoProduit))
                b.Add(Produit(p.NoProduit));
            if (p.IdPlanningDossier.HasValue)
                Dossier(b, p);
            var exclus = Listed(p.ExcludeIdEnregistrementList);
            // The excluded ids are removed as a step after the set is built. This puts the whole
            // search on the id path.
            if (exclus != null)
                b.Step(set => { set.ExceptWith(exclus); return set; });
            if (p.IdPersonneTitreForme.HasValue)
            {
                int idPersonne = p.IdPersonneTitreForme.Value;
                // Any training-title link whose person is the asked one.
                b.Add(f => f.Enregistrement_LiaisonTitreForme.Any(l => l.TitreForme_TitreForme.IdPersonne == idPersonne));
            }
            if (p.IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition.HasValue)
            {
                int idCollectivite = p.IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition.Value;
                // The collectivity either hosts a linked training title or is one of the
                // organisers of its exhibition.
                b.Add(f => f.Enregistrement_LiaisonTitreForme.Any(l => l.TitreForme_TitreForme.IdCollectiviteAccueil == idCollectivite
                    || (l.TitreForme_Exposition != null && l.TitreForme_Exposition.TitreForme_LiaisonCollectiviteOrganisatrice.Any(c => c.IdCollectivite == idCollectivite))));
            }
            return b;
        }

        /// <summary>
        /// A code matches an EAN, an ISBN or an ISBN-13 of the record. With propre, only codes of
        /// type Juste count.
        /// </summary>
        private static Expression<Func<Fiche, bool>> HasEan(List<string> eans, bool propre) =>
            f => f.Enregistrement_EAN.Any(e => eans.Contains(e.EAN) && (!propre || e.Type == TypeIsbnEan.Juste))
                 || f.Enregistrement_ISBN.Any(i => eans.Contains(i.ISBN) && (!propre || i.Type == TypeIsbnEan.Juste))
                 || f.Enregistrement_ISBN13.Any(i => eans.Contains(i.ISBN) && (!propre || i.Type == TypeIsbnEan.Juste));

        /// <summary>
        /// A null value leaves the block unchanged.
        /// </summary>
        private static void Flag(Criteria b, bool? value, Expression<Func<Fiche, bool>> flag)
        {
            if (!value.HasValue)
                return;
            bool v = value.Value;
            b.Add(f => flag.Invoke(f) == v);
        }

        /// <summary>A date between two days, both included.</summary>
        private static void Between(Criteria b, Expression<Func<Fiche, DateTime?>> date, DateTime? min, DateTime? max)
        {
            // From midnight of the min day.
            if (min.HasValue)
            {
                var from = min.Value.Date;
                b.Add(f => date.Invoke(f) >= from);
            }
            if (max.HasValue)
            {
                // Up to midnight after the max day, exclusive, so any time during the max day is
                // still included.
                var to = max.Value.Date.AddDays(1);
                b.Add(f => date.Invoke(f) < to);
            }
        }

        /// <summary>
        /// A null GestionQuery adds nothing; each set range or list adds one criterion.
        /// </summary>
        private static void Gestion(Criteria b, GestionQuery g)
        {
            if (g == null)
                return;
            Between(b, f => f.QuandCreation, g.CreationDe, g.CreationA);
            Between(b, f => f.QuandMiseAJour, g.MiseAJourDe, g.MiseAJourA);
            var creation = Listed(g.IdUtilisateurCreationCollection);
            if (creation != null)
                b.Add(f => creation.Contains(f.IdUtilisateurCreation));
            // Cast to int? to compare with the nullable update-user column.
            var miseAJour = Listed(g.IdUtilisateurMiseAJourCollection?.Select(id => (int?)id));
            if (miseAJour != null)
                b.Add(f => miseAJour.Contains(f.IdUtilisateurMiseAJour));
            var etats = Listed(g.EtatCollection?.Select(e => (byte)e));
            if (etats != null)
                b.Add(f => etats.Contains(f.IdEtat));
            // StatutCollection: a record (Enregistrement.Fiche) has no status column.
        }

        /// <summary>A market of the record matching an availability criterion (country, release dates, availabilities), or null when it asks nothing.</summary>
        private static Expression<Func<Enregistrement_Marche, bool>> Marche(P.Disponibilite d)
        {
            // The release bounds are whole days: from the min day up to midnight after the max
            // day.
            var ids = d.IdDisponibilite.ToList();
            var min = d.DateParution?.Min?.Date;
            var max = d.DateParution?.Max?.Date.AddDays(1);
            if (ids.Count == 0 && min == null && max == null)
                return null;
            int pays = d.IdPays;
            // Country 0 accepts a market of any country.
            Expression<Func<Enregistrement_Marche, bool>> m = x => pays == 0 || x.IdPays == pays;
            if (min != null)
                m = m.And(x => x.DateParution >= min);
            if (max != null)
                m = m.And(x => x.DateParution < max);
            if (ids.Count > 0)
                m = m.And(x => x.Enregistrement_Distribution.Any(y => ids.Contains(y.IdDisponibilite)));
            return m;
        }

        /// <summary>A cover image of the record from a suitcase of the asked suppliers/time slots and production dates, or null.</summary>
        private static Expression<Func<Enregistrement_Image, bool>> Image(P p)
        {
            // The supplier/time-slot pairs are ORed; a null slot accepts any slot of that
            // supplier. The production date bounds are ANDed onto that.
            Expression<Func<Enregistrement_Image, bool>> image = null;
            foreach (var fc in p.FournisseurIdCréneauList ?? new Tuple<Constants.Systeme.Fournisseur, byte?>[0])
            {
                byte fournisseur = (byte)fc.Item1;
                byte? creneau = fc.Item2;
                Expression<Func<Enregistrement_Image, bool>> one = i => i.Blob_Image.ImportsFichiers_Fichier.ImportsFichiers_Valise.IdFournisseur == fournisseur
                    && (creneau == null || i.Blob_Image.ImportsFichiers_Fichier.ImportsFichiers_Valise.ImportsFichiers_ValiseCouvertures.IdCreneau == creneau);
                image = image == null ? one : image.Or(one);
            }
            var min = p.DateRangeProductionValise?.Min?.Date;
            var max = p.DateRangeProductionValise?.Max?.Date.AddDays(1);
            // Without pairs, a date bound starts from true, so a date range alone is enough.
            if (min != null)
                image = (image ?? (i => true)).And(i => i.Blob_Image.ImportsFichiers_Fichier.ImportsFichiers_Valise.ImportsFichiers_ValiseCouvertures.DateProduction >= min);
            if (max != null)
                image = (image ?? (i => true)).And(i => i.Blob_Image.ImportsFichiers_Fichier.ImportsFichiers_Valise.ImportsFichiers_ValiseCouvertures.DateProduction < max);
            return image;
        }

        /// <summary>
        /// A record is in a lot when its parent record is, or when any of its record links belongs
        /// to it.
        /// </summary>
        private static Expression<Func<Fiche, bool>> InLot(int idLot) =>
            f => (f.IdEnregistrementEnregistrement_Enregistrement != null && f.IdEnregistrementEnregistrement_Enregistrement.IdLot == idLot)
                 || f.Enregistrement_Enregistrement.Any(e => e.IdLot == idLot);

        /// <summary>
        /// A prefix, an optional "&lt;", then a signed integer; spaces are allowed around each
        /// part, and case is ignored.
        /// </summary>
        private static readonly Regex s_Produit = new Regex(@"^\s*(LDS|AP|LOT|PANIER)\s*(<)?\s*(-?\d+)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Product numbers (EnregistrementQuery.QueryParameters.ProduitFormat), comma separated: "LDS12"/"AP12" the records of
        /// that Livres Hebdo planning, "LDS-1"/"AP-1" those in none yet, "LDS&lt;12" those in an earlier one, "LOT5"/"PANIER5"
        /// the records of a lot or basket. An unreadable number matches nothing.
        /// </summary>
        private static Expression<Func<Fiche, bool>> Produit(string noProduit)
        {
            // Starts as false and ORs each readable number, so a text with none readable matches
            // nothing.
            Expression<Func<Fiche, bool>> e = f => false;
            foreach (var s in noProduit.Split(','))
            {
                var m = s_Produit.Match(s);
                // A piece the pattern rejects is skipped; the other pieces still count.
                if (!m.Success)
                    continue;
                int n = int.Parse(m.Groups[3].Value);
                bool less = m.Groups[2].Success;
                // Upper-cased to compare with the prefix constants. The default case treats the
                // number as a basket.
                switch (m.Groups[1].Value.ToUpperInvariant())
                {
                    case P.Produit_LDS: e = e.Or(Numero(f => f.NumeroLH_LDS, n, less)); break;
                    case P.Produit_AP: e = e.Or(Numero(f => f.NumeroLH_AP, n, less)); break;
                    case P.Produit_Lot: e = e.Or(InLot(n)); break;
                    default:
                        e = e.Or(f => (f.IdEnregistrementEnregistrement_Enregistrement != null && f.IdEnregistrementEnregistrement_Enregistrement.IdPanier == n)
                                      || f.Enregistrement_Enregistrement.Any(x => x.IdPanier == n));
                        break;
                }
            }
            return e;
        }

        /// <summary>
        /// The NuméroLH_NotYet value asks for records with no number. With "&lt;", a number above 0
        /// and below n is asked; for example "LDS&lt;12" means 0 &lt; number &lt; 12. Otherwise the
        /// number must equal n.
        /// </summary>
        private static Expression<Func<Fiche, bool>> Numero(Expression<Func<Fiche, int?>> numero, int n, bool less)
        {
            if (n == EnregistrementQuery.NuméroLH_NotYet)
                return f => numero.Invoke(f) == null;
            if (less)
                return f => numero.Invoke(f) > 0 && numero.Invoke(f) < n;
            return f => numero.Invoke(f) == n;
        }

        /// <summary>A Livres Hebdo dossier's records; with a delta, those its query finds it lacks (missing) or it holds beyond them (excess).</summary>
        private void Dossier(Criteria b, P p)
        {
            // Without a delta, the block simply asks for membership in the dossier.
            int idDossier = p.IdPlanningDossier.Value;
            Expression<Func<Fiche, bool>> inDossier = f => f.Enregistrement_DossierLH.Any(d => d.IdPlanningDossier == idDossier);
            if (!p.IdPlanningDossierDeltaMissing && !p.IdPlanningDossierDeltaExcess)
            {
                b.Add(inDossier);
                return;
            }
            // Runs the dossier's own query through Select, so the Select path taken there also
            // applies here. AllIds then turns the result into ids.
            var found = AllIds(Select(m_Source.DossierQuery(idDossier)));
            if (p.IdPlanningDossierDeltaMissing)
            {
                // Missing: records that the dossier's query finds but the dossier does not hold.
                b.Add(f => !inDossier.Invoke(f));
                b.Within(found);
            }
            else
            {
                // Excess: records the dossier holds, minus those its query finds.
                b.Add(inDossier);
                b.Step(set => { set.ExceptWith(found); return set; });
            }
        }

        #endregion

        #region Dimensions

        // The values a record has on each facet: several (links), or one (null: none).
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Auteurs = f => f.Enregistrement_LiaisonAuteur.Select(l => l.Oeuvre_LiaisonAuteur.IdAuteur);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Marques = f => f.Enregistrement_LiaisonMarque.Select(l => l.IdMarque);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Series = f => f.Enregistrement_LiaisonSerie.Select(l => l.IdSerie);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Genres = f => f.Enregistrement_LiaisonGenre.Select(l => l.IdGenre);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Publics = f => f.Enregistrement_LiaisonPublic.Select(l => l.IdPublic);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Lexiques = f => f.Enregistrement_LiaisonLexique.Select(l => l.IdLexiqueMotCle);
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> Deweys = f => f.Enregistrement_LiaisonDewey.Select(l => l.IdDewey);
        /// <summary>
        /// A brand with no follower counts as 0, which matches the 0 used for "none" in the
        /// ventilation.
        /// </summary>
        private static readonly Expression<Func<Fiche, IEnumerable<int>>> SuiviPars = f => f.Enregistrement_LiaisonMarque.Select(l => l.Societe_Marque.IdUtilisateurSuiviPar ?? 0);
        /// <summary>
        /// Control-action types are read through the parent record.
        /// </summary>
        private static readonly Expression<Func<Fiche, IEnumerable<short>>> TypesCA =
            f => f.IdEnregistrementEnregistrement_Enregistrement.Enregistrement_ControleAction.Select(c => c.Systeme_ControleAction.IdType);
        private static readonly Expression<Func<Fiche, int?>> Oeuvre = f => f.Enregistrement_RacineEditoriale == null ? null : f.Enregistrement_RacineEditoriale.IdOeuvre;
        /// <summary>
        /// The brand with the lowest Rang on the editorial root, or null when there is none.
        /// </summary>
        private static readonly Expression<Func<Fiche, int?>> MarqueRang1 = f => f.Enregistrement_RacineEditoriale == null ? null
            : f.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.OrderBy(m => m.Rang).Select(m => (int?)m.IdMarque).FirstOrDefault();
        private static readonly Expression<Func<Fiche, int?>> Theme = f => f.Enregistrement_LiaisonTheme == null ? null : (int?)f.Enregistrement_LiaisonTheme.IdTheme;
        private static readonly Expression<Func<Fiche, int?>> ClilFel = f => f.Enregistrement_LiaisonCLIL == null ? null : (int?)f.Enregistrement_LiaisonCLIL.IdCLIL;
        /// <summary>The distributions of the record on a country's market (0: any).</summary>
        private static readonly Expression<Func<Fiche, int, IEnumerable<Enregistrement_Distribution>>> Distributions =
            (f, pays) => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche).Where(m => pays == 0 || m.IdPays == pays).SelectMany(m => m.Enregistrement_Distribution);
        /// <summary>
        /// Each availability is packed with its market's country as id * Pair + country.
        /// </summary>
        private static readonly Expression<Func<Fiche, IEnumerable<long>>> DisponibilitesPays = f => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche)
            .SelectMany(m => m.Enregistrement_Distribution.Select(d => d.IdDisponibilite * Pair + m.IdPays));
        /// <summary>
        /// A distribution without a distributor packs as 0 * Pair + country.
        /// </summary>
        private static readonly Expression<Func<Fiche, IEnumerable<long>>> DistributeursPays = f => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche)
            .SelectMany(m => m.Enregistrement_Distribution.Select(d => (d.IdDistributeur ?? 0) * Pair + m.IdPays));

        /// <summary>
        /// True when any of the record's values is in the list.
        /// </summary>
        private static Expression<Func<Fiche, bool>> AnyOf<T>(Expression<Func<Fiche, IEnumerable<T>>> values, List<T> ids) => f => values.Invoke(f).Any(v => ids.Contains(v));

        /// <summary>
        /// A missing value is read as 0, so a 0 in the list selects records without one.
        /// </summary>
        private static Expression<Func<Fiche, bool>> In(Expression<Func<Fiche, int?>> value, List<int> ids) => f => ids.Contains(value.Invoke(f) ?? 0);

        /// <summary>The ventilation path: every value it went through (0: none).</summary>
        private static void All<T>(Criteria b, Expression<Func<Fiche, IEnumerable<T>>> values, IEnumerable<T> ids, T none)
        {
            foreach (var id in ids)
            {
                var v = id;
                // Equals works on boxed values, since T has no operator.
                b.Add(Equals(v, none) ? (Expression<Func<Fiche, bool>>)(f => !values.Invoke(f).Any() || values.Invoke(f).Contains(v)) : f => values.Invoke(f).Contains(v));
            }
        }

        /// <summary>
        /// Each id adds an equality on the same single value, null read as 0, so two different ids
        /// match nothing.
        /// </summary>
        private static void All(Criteria b, Expression<Func<Fiche, int?>> value, IEnumerable<int> ids)
        {
            foreach (var id in ids)
            {
                var v = id;
                b.Add(f => (value.Invoke(f) ?? 0) == v);
            }
        }

        private static Expression<Func<Enregistrement_LiaisonDewey, bool>> LienIs(LienDewey lien)
        {
            // A geographic notation of 0 leaves the notation free. The literature country is
            // tested only when it is given.
            int idDewey = lien.IdDewey, ng = lien.IdNotationGeographique;
            var oc = LienDeweyUtils.OCToDb(lien.OeuvreOuCritique);
            var pays = lien.CodePaysLitterature;
            Expression<Func<Enregistrement_LiaisonDewey, bool>> e = l => l.IdDewey == idDewey && (ng == 0 || l.IdNotationGeographique == ng)
                                                                        && (oc == "" || l.OeuvreOuCritique == oc);
            return string.IsNullOrEmpty(pays) ? e : e.And(l => l.CodePaysLitterature == pays);
        }

        /// <summary>The predicates of the inaccessibility reasons (Enregistrement_Fiche.GetRaisonInaccessibilité).</summary>
        private Expression<Func<Fiche, bool>> Raison(RI raison)
        {
            // Copied to a local so the expressions capture the construction-day value.
            var today = m_Today;
            switch (raison)
            {
                case RI.NonValidé: return f => f.IdEtat != Valide;
                case RI.ParutionAnnulée: return f => f.ParutionAnnulee;
                case RI.Empêchée: return f => f.EmpecherAccessibilite;
                case RI.EditeurHorsPérimètre: return f => f.EditeurHorsPerimetre;
                case RI.DateEmbargoEnVigueur: return f => f.DateEmbargo >= today;
                case RI.ContenuCoffret: return f => f.ContenuCoffret;
                default:
                    // No reason applies: the record is valid, published, not blocked, within
                    // scope, past any embargo and not box content.
                    return f => f.IdEtat == Valide && !f.ParutionAnnulee && !f.EmpecherAccessibilite && !f.EditeurHorsPerimetre
                                && (f.DateEmbargo == null || f.DateEmbargo < today) && !f.ContenuCoffret;
            }
        }

        /// <summary>
        /// The reasons tested one by one when the ventilation asks for flags rather than for None.
        /// </summary>
        private static readonly RI[] s_Raisons = { RI.NonValidé, RI.ParutionAnnulée, RI.Empêchée, RI.EditeurHorsPérimètre, RI.DateEmbargoEnVigueur, RI.ContenuCoffret };

        /// <summary>The ventilation path on what the records store.</summary>
        private Criteria Ventilation(EnregistrementQuery q)
        {
            // Adds one criterion per value on the path, so the records must match every step of
            // it.
            var b = new Criteria();
            All(b, Oeuvre, q.VentilationIdOeuvre);
            All(b, MarqueRang1, q.VentilationIdMarqueRang1);
            All(b, Theme, q.VentilationIdTheme);
            All(b, ClilFel, q.VentilationIdClilFel);
            All(b, Auteurs, q.VentilationIdAuteur, 0);
            All(b, Marques, q.VentilationIdMarque, 0);
            All(b, Series, q.VentilationIdSerie, 0);
            All(b, Genres, q.VentilationIdGenre, 0);
            All(b, Lexiques, q.VentilationIdLexique, 0);
            All(b, Publics, q.VentilationIdPublic, 0);
            All(b, Deweys, q.VentilationIdDewey, 0);
            All(b, SuiviPars, q.VentilationSuiviPar, 0);
            // The -1 used for none here never equals a stored type, so it matches only records
            // without control actions.
            All(b, TypesCA, q.VentilationIdTypeCA, (short)-1);
            // Pairs are packed as in DisponibilitesPays. Availability 0 in country 0 packs to 0L,
            // the none value.
            All(b, DisponibilitesPays, q.VentilationIdDisponibilite.Select(d => d.Id * Pair + d.IdPays), 0L);
            // Packed like DistributeursPays. A pair whose packed value is -1L also accepts records
            // with no distribution.
            All(b, DistributeursPays, q.VentilationIdDistributeurPays.Select(d => d.IdDistributeur * Pair + d.IdPays), -1L);
            foreach (var etat in q.VentilationIdEtat)
            {
                byte idEtat = (byte)etat;
                b.Add(f => f.IdEtat == idEtat);
            }
            foreach (var niveau in q.VentilationIdNiveauCompletude)
            {
                byte idNiveau = niveau;
                b.Add(f => f.IdNiveauCompletude == idNiveau);
            }
            // Distinct keeps a repeated flag from being added twice. Asking both true and false
            // matches nothing.
            foreach (var pnb in q.VentilationPNB.Distinct())
                Flag(b, pnb, f => f.PNB);
            foreach (var pod in q.VentilationPOD.Distinct())
                Flag(b, pod, f => f.POD);
            foreach (var idMatiere in q.VentilationIdMatiere)
            {
                int m = idMatiere;
                // The subject may sit in any of the six slots of a link.
                b.Add(f => f.Enregistrement_LiaisonMatiere.Any(l => l.IdMatiere1 == m || l.IdMatiere2 == m || l.IdMatiere3 == m || l.IdMatiere4 == m || l.IdMatiere5 == m || l.IdMatiere6 == m));
            }
            foreach (var lien in q.VentilationLienDewey)
            {
                // Unlike LienIs alone, the geographic notation must equal the asked one here, so 0
                // means no notation rather than any notation.
                var exact = LienIs(lien).And(l => l.IdNotationGeographique == lien.IdNotationGeographique);
                b.Add(f => f.Enregistrement_LiaisonDewey.Any(l => exact.Invoke(l)));
            }
            // None asks for accessible records. Otherwise each reason whose bits are all set in an
            // asked value adds its predicate. For example, ParutionAnnulée|Empêchée adds both, so
            // a record must have both.
            if (q.VentilationRaisonInaccessibilité.Contains(RI.None))
                b.Add(Raison(RI.None));
            else
                foreach (var raison in s_Raisons.Where(r => q.VentilationRaisonInaccessibilité.Any(v => (v & r) == r)))
                    b.Add(Raison(raison));
            return b;
        }

        #endregion
    }
}
