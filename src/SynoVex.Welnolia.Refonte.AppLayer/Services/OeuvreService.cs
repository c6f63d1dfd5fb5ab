/*
 * Searches works with filters built into one LINQ to SQL query, then narrows the loaded rows in
 * memory by management fields, languages, title text and author name before loading each remaining
 * work's list data. Search and SearchAndVentilate both call Find inside Run, then sort and page
 * the list data through MatiereService.SortAndPage, with OeuvreKey choosing the sort key.
 * SearchAndVentilate also counts the whole unpaged result per facet. The other public methods hand
 * a work id or id list to the OeuvreDataService within the data context that Run supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Works: searches on the model (no search engine here), reads through the OeuvreDataService.</summary>
    public class OeuvreService : ServiceBase, IOeuvreService
    {
        /// <summary>
        /// Raw SQL for the title filter: the Titre column holds XML, and value('.',
        /// 'nvarchar(max)') takes its whole text so that LIKE can run on it. ExecuteQuery fills {0}
        /// with the pattern from MatiereService.LikePattern.
        /// </summary>
        private const string TitreSql = "select Id from Oeuvre.Oeuvre where Titre.value('.', 'nvarchar(max)') like {0}";

        public ResultList<OeuvreListData> Search(OeuvreQuery query, SortParam<OeuvreOrderBy>[] sort, int from, int count)
        {
            // Paging happens after Find has loaded every match, so from and count only slice the
            // sorted in-memory list.
            return Run(rdc => MatiereService.SortAndPage(Find(query, rdc).Select(r => r.ListData).ToList(), sort, OeuvreKey, from, count));
        }

        public VentilatedResultList<OeuvreListData, OeuvreVentilator> SearchAndVentilate(OeuvreQuery query, SortParam<OeuvreOrderBy>[] sort, int from, int count)
        {
            return Run(rdc =>
            {
                // Find runs once, and its full list feeds both the page and the facet counts, so
                // the counts cover every match and not just the page.
                var found = Find(query, rdc);
                var ids = found.Select(r => r.ListData.EntiteReference.Id).ToList();
                // Link rows are fetched per id chunk from MatiereService.Chunks and grouped by
                // work. Genres and themes are loaded the same way. Looking up a work with no link
                // in the ILookup yields an empty sequence, so that work adds nothing to that
                // facet's counts.
                var auteurs = MatiereService.Chunks(ids).SelectMany(c => rdc.Oeuvre_LiaisonAuteur.Where(l => c.Contains(l.IdOeuvre)).Select(l => new { l.IdOeuvre, l.IdAuteur }).ToList()).ToLookup(l => l.IdOeuvre, l => l.IdAuteur);
                var genres = MatiereService.Chunks(ids).SelectMany(c => rdc.Oeuvre_LiaisonGenreOeuvre.Where(l => c.Contains(l.IdOeuvre)).Select(l => new { l.IdOeuvre, l.IdGenre }).ToList()).ToLookup(l => l.IdOeuvre, l => l.IdGenre);
                var themes = MatiereService.Chunks(ids).SelectMany(c => rdc.Oeuvre_LiaisonTheme.Where(l => c.Contains(l.IdOeuvre)).Select(l => new { l.IdOeuvre, l.IdTheme }).ToList()).ToLookup(l => l.IdOeuvre, l => l.IdTheme);
                const VentilateOrderBy byCount = VentilateOrderBy.Count;
                // Single-valued facets (category, state, media, type) are wrapped in one-element
                // arrays so that all facets go through the same MatiereService.Count. Languages
                // use the lists parsed in Find, and the ventilator gets found.Count as its total.
                return new VentilatedResultList<OeuvreListData, OeuvreVentilator>
                {
                    ResultList = MatiereService.SortAndPage(found.Select(r => r.ListData).ToList(), sort, OeuvreKey, from, count),
                    Ventilator = new OeuvreVentilator(found.Count)
                    {
                        IdAuteur = MatiereService.Count(found, r => auteurs[r.Id], byCount),
                        IdCategorie = MatiereService.Count(found, r => new[] { r.ListData.IdCategorie }, byCount),
                        IdEtat = MatiereService.Count(found, r => new[] { (byte)r.ListData.IdEtat }, byCount),
                        IdGenre = MatiereService.Count(found, r => genres[r.Id], byCount),
                        IdLangueInitiale = MatiereService.Count(found, r => r.LanguesInitiales, byCount),
                        IdLangueOriginale = MatiereService.Count(found, r => r.LanguesOriginales, byCount),
                        IdMedia = MatiereService.Count(found, r => new[] { r.ListData.IdMedia }, byCount),
                        IdTheme = MatiereService.Count(found, r => themes[r.Id], byCount),
                        IdType = MatiereService.Count(found, r => new[] { r.ListData.IdType }, byCount)
                    }
                };
            });
        }

        public OeuvreData GetOeuvreData(int idOeuvre)
        {
            // The data service does the work, using the data context that Run supplies.
            return Run(rdc => DataServices.OeuvreDataService.GetOeuvreData(idOeuvre, rdc));
        }

        public OeuvreSummaryData GetOeuvreSummaryData(int idOeuvre)
        {
            return Run(rdc => DataServices.OeuvreDataService.GetOeuvreSummaryData(idOeuvre, rdc));
        }

        public Dictionary<int, string> GetFullTitre(IEnumerable<int> idsOeuvre)
        {
            // The ids are turned into a list before they reach the data service.
            return Run(rdc => DataServices.OeuvreDataService.GetFullTitre(idsOeuvre.ToList(), rdc));
        }

        public HierarchieOppData GetHierarchieOppData(int idOpp)
        {
            return Run(rdc => DataServices.OeuvreDataService.GetHierarchieOppData(rdc, idOpp));
        }

        /// <summary>The work's titles, as a record's title block takes them over.</summary>
        public TitreDetails GetOeuvreTitreDetails(int idOeuvre)
        {
            // Single throws when no work has this id; TitreDetailsFromXml turns the title XML into
            // details.
            return Run(rdc => rdc.Oeuvre_Oeuvre.Where(o => o.Id == idOeuvre).Select(o => o.Titre).Single().TitreDetailsFromXml());
        }

        /// <summary>
        /// One match of Find: the id and the languages parsed from the row's XML are set first, and
        /// ListData is set only once the filtered ids are known.
        /// </summary>
        private class Found
        {
            public int Id;
            public List<short> LanguesInitiales;
            public List<short> LanguesOriginales;
            public OeuvreListData ListData;
        }

        /// <summary>The works matching the query: columns and links in SQL, the title text in SQL on its XML, languages and author names on the rows.</summary>
        private List<Found> Find(OeuvreQuery query, RefonteDataContext rdc)
        {
            var oeuvres = rdc.Oeuvre_Oeuvre.AsQueryable();
            // Set filters (category, type, media, prize, source, supplier) keep a work that
            // matches any listed value; an empty list adds no condition.
            var categories = query.IdCategorie.ToList();
            var types = query.IdType.ToList();
            // Genres from the query and from a chosen facet are merged without duplicates, and
            // each adds its own Any condition, so a work must carry every genre: genres {3, 5}
            // keep only works linked to both.
            var genres = query.IdGenre.Concat(query.VentilationIdGenre).Distinct().ToList();
            var medias = query.IdMediaSet.ToList();
            var prix = query.IdPrixLitteraireObtenuSet.ToList();
            var themes = query.VentilationIdTheme.ToList();
            var ventilationAuteurs = query.VentilationIdAuteur.ToList();
            // A null collection becomes empty, and the enum values are compared as bytes with
            // IdSource and IdFournisseur.
            var sources = (query.SourceCollection ?? new Constants.Global.Source[0]).Select(s => (byte)s).ToList();
            var fournisseurs = (query.FournisseurCollection ?? new Constants.Systeme.Fournisseur[0]).Select(f => (byte)f).ToList();
            if (categories.Count > 0)
                oeuvres = oeuvres.Where(o => categories.Contains(o.IdCategorie));
            if (types.Count > 0)
                oeuvres = oeuvres.Where(o => types.Contains(o.IdType));
            foreach (short idGenre in genres)
                oeuvres = oeuvres.Where(o => o.Oeuvre_LiaisonGenreOeuvre.Any(l => l.IdGenre == idGenre));
            if (medias.Count > 0)
                oeuvres = oeuvres.Where(o => medias.Contains(o.IdMedia));
            if (prix.Count > 0)
                oeuvres = oeuvres.Where(o => o.Oeuvre_PrixLitteraireObtenu.Any(p => p.IdPrixLitteraire.HasValue && prix.Contains(p.IdPrixLitteraire.Value)));
            // Themes and facet authors are likewise required all together, one Any condition each.
            foreach (int idTheme in themes)
                oeuvres = oeuvres.Where(o => o.Oeuvre_LiaisonTheme.Any(l => l.IdTheme == idTheme));
            foreach (int idAuteur in ventilationAuteurs)
                oeuvres = oeuvres.Where(o => o.Oeuvre_LiaisonAuteur.Any(l => l.IdAuteur == idAuteur));
            if (sources.Count > 0)
                oeuvres = oeuvres.Where(o => sources.Contains(o.IdSource));
            if (fournisseurs.Count > 0)
                oeuvres = oeuvres.Where(o => fournisseurs.Contains(o.IdFournisseur));
            // With no picker, UseIds is false, and the name text is checked at the end of Find
            // instead.
            var auteur = query.Auteur ?? new PickerParameter<int>();
            var auteurs = auteur.UseIds ? auteur.Ids.ToList() : new List<int>();
            short? contribution = query.IdCodeContribution;
            // Author ids and contribution code are tested on the same link row. With authors {7}
            // and contribution 2, a work passes only if author 7 is linked with that code, not if
            // 7 has another code and someone else has 2.
            if (auteurs.Count > 0 || contribution.HasValue)
                oeuvres = oeuvres.Where(o => o.Oeuvre_LiaisonAuteur.Any(l => (auteurs.Count == 0 || auteurs.Contains(l.IdAuteur))
                    && (!contribution.HasValue || l.IdCodeContribution == contribution.Value)));
            // A Calipse number with no digits adds no condition rather than excluding everything.
            int? id = NoCalipseId(query.NoCalipse);
            if (id.HasValue)
                oeuvres = oeuvres.Where(o => o.Id == id.Value);
            if (!string.IsNullOrWhiteSpace(query.ISTC))
            {
                string istc = query.ISTC.Trim();
                oeuvres = oeuvres.Where(o => o.ISTC == istc);
            }
            // DatePrefix returns null for no date; otherwise the stored date text must start with
            // the prefix.
            string datePremiere = MatiereService.DatePrefix(query.Date1erePublication);
            if (datePremiere != null)
                oeuvres = oeuvres.Where(o => o.Date1erePublication.StartsWith(datePremiere));
            string dateFin = MatiereService.DatePrefix(query.DateFinPublication);
            if (dateFin != null)
                oeuvres = oeuvres.Where(o => o.DateFinPublication.StartsWith(dateFin));
            if (!string.IsNullOrWhiteSpace(query.Resume))
            {
                string resume = query.Resume.Trim();
                oeuvres = oeuvres.Where(o => o.Resume.Contains(resume));
            }
            if (query.IsCalculee.HasValue)
            {
                // A computed work is one no record's editorial root uses.
                bool calculee = query.IsCalculee.Value;
                // The Any term is true for a work used by some editorial root that has a record.
                // So calculee true keeps works with no such root, and false keeps those with at
                // least one.
                oeuvres = oeuvres.Where(o => o.Enregistrement_RacineEditoriale.Any(r => r.Enregistrement_Fiche.Any()) != calculee);
            }
            if (query.UniformeTextuelle.HasValue)
            {
                bool uniforme = query.UniformeTextuelle.Value;
                oeuvres = oeuvres.Where(o => o.UniformeTextuelle == uniforme);
            }
            // ToList runs the SQL here; the management, language, title and author-name checks
            // after it run on the returned rows.
            var rows = oeuvres.Select(o => new
            {
                o.Id, o.QuandCreation, o.IdUtilisateurCreation, o.QuandMiseAJour, o.IdUtilisateurMiseAJour, o.IdEtat, o.IdStatut,
                o.IdLanguesInitiales, o.IdLanguesOriginales
            }).ToList()
                .Where(o => MatiereService.GestionMatches(query.Gestion, o.QuandCreation, o.IdUtilisateurCreation, o.QuandMiseAJour, o.IdUtilisateurMiseAJour, o.IdEtat, o.IdStatut))
                .Select(o => new Found
                {
                    Id = o.Id,
                    LanguesInitiales = GlobalDataService.IdLanguesXmlToList(o.IdLanguesInitiales, true),
                    LanguesOriginales = GlobalDataService.IdLanguesXmlToList(o.IdLanguesOriginales, true)
                });
            var initiales = query.IdLangueInitialeSet.Concat(query.VentilationIdLangueInitiale).ToList();
            var originales = query.IdLangueOriginaleSet.Concat(query.VentilationIdLangueOriginale).ToList();
            // Every requested language, from the set and from the facet, must be among the work's
            // languages. Against a work with {1, 4, 9}, a request for {1, 4} passes and {2} fails;
            // an empty request keeps every row.
            rows = rows.Where(r => initiales.All(r.LanguesInitiales.Contains) && originales.All(r.LanguesOriginales.Contains));
            if (!string.IsNullOrWhiteSpace(query.Titre))
            {
                // The title match runs as its own SQL query over all works, and its ids are
                // intersected with the rows in memory.
                var titres = new HashSet<int>(rdc.ExecuteQuery<int>(TitreSql, MatiereService.LikePattern(query.Titre)));
                rows = rows.Where(r => titres.Contains(r.Id));
            }
            // The Where calls on rows are deferred; this ToList applies them all at once.
            var found = rows.ToList();
            // List data is loaded per id chunk and keyed by id. Each found id must come back here,
            // or the indexer on the next line throws.
            var listData = MatiereService.Chunks(found.Select(r => r.Id))
                .SelectMany(c => DataServices.OeuvreDataService.GetOeuvreListData(c, rdc, false)).ToDictionary(kv => kv.Key, kv => kv.Value);
            found.ForEach(r => r.ListData = listData[r.Id]);
            // When the picker holds ids, the author filter already ran in SQL; otherwise the
            // picker text is matched against the list data's author names.
            return found.Where(r => auteur.UseIds || MatiereService.TextMatches(r.ListData.Auteurs, auteur.Text)).ToList();
        }

        /// <summary>The id a Calipse number (OEU123 or 123) stands for; null for none.</summary>
        internal static int? NoCalipseId(string noCalipse)
        {
            // Only the digits are kept: "OEU123" gives 123. "OEU" gives an empty string, which
            // fails TryParse and so gives null, and a number too large for int also gives null.
            int id;
            return !string.IsNullOrWhiteSpace(noCalipse) && int.TryParse(new string(noCalipse.Where(char.IsDigit).ToArray()), out id) ? id : (int?)null;
        }

        /// <summary>
        /// Maps a sort choice to the list-data value that SortAndPage orders by; any value not
        /// listed sorts by title.
        /// </summary>
        private static Func<OeuvreListData, object> OeuvreKey(OeuvreOrderBy orderBy)
        {
            switch (orderBy)
            {
                case OeuvreOrderBy.Categorie: return o => o.IdCategorie;
                case OeuvreOrderBy.Type: return o => o.IdType;
                case OeuvreOrderBy.Genre: return o => o.Genres;
                case OeuvreOrderBy.Etat: return o => o.IdEtat;
                case OeuvreOrderBy.AuteurFormeNormee: return o => o.Auteurs;
                case OeuvreOrderBy.IdOeuvre: return o => o.EntiteReference.Id;
                case OeuvreOrderBy.Date1erePublication: return o => o.Date1erePublication;
                case OeuvreOrderBy.DateFinPublication: return o => o.DateFinPublication;
                case OeuvreOrderBy.Statut: return o => o.Statut;
                default: return o => o.Titre;
            }
        }
    }
}
