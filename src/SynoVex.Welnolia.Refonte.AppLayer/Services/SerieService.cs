/*
 * Searches series straight in the database and returns sorted pages, optionally with facet counts.
 * Find narrows an IQueryable with the column and link filters, fetches ids with management columns
 * and filters those in memory, then intersects with a raw SQL title search. It then reloads the
 * rows in groups, converts them to list data and filters on title sources, languages, brand text
 * and finally author names. Search and SearchAndVentilate both sort and page through
 * MatiereService.SortAndPage with SerieKey. SearchAndVentilate also loads brand links to count
 * facets over the whole found set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Series: searches on the model (no search engine here), reads through the SerieDataService.</summary>
    public class SerieService : ServiceBase, ISerieService
    {
        public ResultList<SerieListData> Search(SerieQuery query, SortParam<SerieOrderBy>[] sort, int from, int count)
        {
            // Find returns every match and SortAndPage cuts out the requested page from it.
            return Run(rdc => MatiereService.SortAndPage(Find(query, rdc), sort, SerieKey, from, count));
        }

        public VentilatedResultList<SerieListData, SerieVentilator> SearchAndVentilate(SerieQuery query, SortParam<SerieOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc =>
            {
                var found = Find(query, rdc);
                // Brand ids are fetched in groups and gathered into a lookup by series. A series
                // with no brand gets an empty sequence and counts toward no brand.
                var marques = MatiereService.Chunks(found.Select(s => s.EntiteReference.Id))
                    .SelectMany(c => rdc.Serie_LiaisonMarque.Where(l => c.Contains(l.IdSerie)).Select(l => new { l.IdSerie, l.IdMarque }).ToList())
                    .ToLookup(l => l.IdSerie, l => l.IdMarque);
                return new VentilatedResultList<SerieListData, SerieVentilator>
                {
                    ResultList = MatiereService.SortAndPage(found, sort, SerieKey, from, count),
                    Ventilator = Ventilator(found, marques, orderBy)
                };
            });
        }

        /// <summary>The facets of the series found; rapprochement with the client's ids (2 rapproché, 1 non rapproché).</summary>
        public static SerieVentilator Ventilator(List<SerieListData> found, ILookup<int, int> marques, VentilateOrderBy orderBy)
        {
            // Each facet counts over every found series, not just the page. Categories and
            // periodicities count only the series that have one, and a series adds one count per
            // language in its XML list.
            return new SerieVentilator(found.Count)
            {
                Source = MatiereService.Count(found, s => new[] { s.IdSource }, orderBy),
                IdLangue = MatiereService.Count(found, s => GlobalDataService.IdLanguesXmlToList(s.IdLangue, true), orderBy),
                IdCategorie = MatiereService.Count(found.Where(s => s.IdCategorieSerie.HasValue), s => new[] { s.IdCategorieSerie.Value }, orderBy),
                IdPeriodicite = MatiereService.Count(found.Where(s => s.IdPeriodicite.HasValue), s => new[] { s.IdPeriodicite.Value }, orderBy),
                IdMarque = MatiereService.Count(found, s => marques[s.EntiteReference.Id], orderBy),
                IdRapprochement = MatiereService.Count(found, s => new[] { s.Rapproche ? Constants.Global.Rapprochement.IdRapproche : Constants.Global.Rapprochement.IdNonRapproche }, orderBy),
                IdStatut = MatiereService.Count(found, s => new[] { (byte)s.IdStatut }, orderBy)
            };
        }

        public SerieListData GetListData(int idSerie)
        {
            return Run(rdc => SerieDataService.GetSerieListData(idSerie, rdc));
        }

        public SerieData GetSerieData(int idSerie)
        {
            return Run(rdc => DataServices.SerieDataService.GetSerieData(idSerie, rdc));
        }

        public IDictionary<int, LocalSerieData> GetSerieDataDetails(int[] idsSerie, bool needsSerieDetails)
        {
            return Run(rdc => SerieDataService.GetLocalSerieData(idsSerie, rdc, needsSerieDetails));
        }

        public IDictionary<int, string[]> GetIssnTitresAutorites(ICollection<int> idsSerie)
        {
            return Run(rdc => SerieDataService.GetIssnTitresAutorites(idsSerie, rdc));
        }

        /// <summary>The series matching the query: columns and links in SQL, title text in SQL on its XML; title sources, languages, brand and author names on the rows.</summary>
        private static List<SerieListData> Find(SerieQuery query, RefonteDataContext rdc)
        {
            // The filters are composed on the IQueryable so they run in SQL. Each id list is
            // copied to a local list for Contains, and an empty list means no filter.
            var series = rdc.Serie_Serie.AsQueryable();
            var sources = query.IdSource.ToList();
            var niveaux = query.NiveauLiaisonObvoLioSet.Select(n => (byte)n).ToList();
            var categories = query.IdCategorie.ToList();
            var periodicites = query.IdPeriodicite.ToList();
            var numerotations = query.IdTypeNumerotation.ToList();
            if (sources.Count > 0)
                series = series.Where(s => sources.Contains(s.IdSource));
            if (niveaux.Count > 0)
                series = series.Where(s => niveaux.Contains(s.NiveauLiaisonObvoLio));
            if (categories.Count > 0)
                series = series.Where(s => s.Serie_Fiche.IdCategorie.HasValue && categories.Contains(s.Serie_Fiche.IdCategorie.Value));
            if (periodicites.Count > 0)
                series = series.Where(s => s.Serie_Fiche.IdPeriodicite.HasValue && periodicites.Contains(s.Serie_Fiche.IdPeriodicite.Value));
            if (numerotations.Count > 0)
                series = series.Where(s => s.Serie_Fiche.IdTypeNumerotation.HasValue && numerotations.Contains(s.Serie_Fiche.IdTypeNumerotation.Value));
            if (query.HasEnregistrements.HasValue)
            {
                bool hasEnregistrements = query.HasEnregistrements.Value;
                series = series.Where(s => s.Enregistrement_LiaisonSerie.Any() == hasEnregistrements);
            }
            if (query.IdSerie.HasValue)
            {
                int idSerie = query.IdSerie.Value;
                series = series.Where(s => s.Id == idSerie);
            }
            // The rapprochement filter applies only when exactly one of the two flags is set; both
            // or neither keep every series.
            if (query.Rapproche != query.NonRapproche)
            {
                bool rapproche = query.Rapproche;
                series = series.Where(s => s.QuandRapprochement.HasValue == rapproche);
            }
            if (!string.IsNullOrWhiteSpace(query.IdNoticeObvoLio))
            {
                // Keeps only the digits, at most 8 of them, so "ab12-3456789" searches "12345678".
                string idNotice = new string(query.IdNoticeObvoLio.Where(char.IsDigit).Take(8).ToArray());
                series = series.Where(s => s.Serie_LiaisonObvoLio.IdObvoLio == idNotice);
            }
            if (!string.IsNullOrWhiteSpace(query.ISSN))
            {
                string issn = query.ISSN.Trim();
                // ISSN and dates match as prefixes, and a null DatePrefix skips that date filter.
                series = series.Where(s => s.Serie_Fiche.ISSN.StartsWith(issn));
            }
            string dateDebut = MatiereService.DatePrefix(query.DateDebut);
            if (dateDebut != null)
                series = series.Where(s => s.Serie_Fiche.DateDebut.StartsWith(dateDebut));
            string dateFin = MatiereService.DatePrefix(query.DateFin);
            if (dateFin != null)
                series = series.Where(s => s.Serie_Fiche.DateFin.StartsWith(dateFin));
            var familles = query.IdFamillePhysique.ToList();
            if (familles.Count > 0)
                series = series.Where(s => s.Enregistrement_LiaisonSerie.Any(l => familles.Contains(l.Enregistrement_Fiche.DescriptionPhysique_Categorie.IdFamille)));
            var categoriesPhysiques = query.IdCategoriePhysique.ToList();
            if (categoriesPhysiques.Count > 0)
                series = series.Where(s => s.Enregistrement_LiaisonSerie.Any(l => categoriesPhysiques.Contains(l.Enregistrement_Fiche.IdCategorie)));
            // Each brand adds its own Any condition, so a series must carry every chosen brand,
            // while genres, publics, themes and authors match any chosen one. Facet brands are
            // added even when the brand is searched by text.
            var marques = query.Marque.UseIds ? query.Marque.Ids.Concat(query.VentilationIdMarque).ToList() : query.VentilationIdMarque.ToList();
            foreach (int idMarque in marques)
                series = series.Where(s => s.Serie_LiaisonMarque.Any(l => l.IdMarque == idMarque));
            var genres = query.Genre.UseIds ? query.Genre.Ids.ToList() : new List<int>();
            if (genres.Count > 0)
                series = series.Where(s => s.Serie_LiaisonGenre.Any(l => genres.Contains(l.IdGenre)));
            var publics = query.Public.UseIds ? query.Public.Ids.ToList() : new List<int>();
            if (publics.Count > 0)
                series = series.Where(s => s.Serie_LiaisonPublic.Any(l => publics.Contains(l.IdPublic)));
            var themes = query.Theme.UseIds ? query.Theme.Ids.ToList() : new List<int>();
            if (themes.Count > 0)
                series = series.Where(s => s.Serie_LiaisonTheme.Any(l => themes.Contains(l.IdTheme)));
            var auteurs = query.Auteur.UseIds ? query.Auteur.Ids.ToList() : new List<int>();
            if (auteurs.Count > 0)
                series = series.Where(s => s.Serie_LiaisonAuteur.Any(l => auteurs.Contains(l.IdAuteur)));
            // Dewey also requires every chosen code, compared on IdDewey only, with the geographic
            // notation ignored.
            foreach (var dewey in query.Dewey.UseIds ? query.Dewey.Ids.ToList() : new List<DataContracts.Data.LienDewey>())
            {
                int idDewey = dewey.IdDewey;
                series = series.Where(s => s.Serie_LiaisonDewey.Any(l => l.IdDewey == idDewey));
            }

            // Only seven columns are fetched, and the management criteria are then checked in
            // memory by GestionMatches.
            IEnumerable<int> ids = series
                .Select(s => new { s.Id, s.QuandCreation, s.IdUtilisateurCreation, s.QuandMiseAJour, s.IdUtilisateurMiseAJour, s.IdEtat, s.IdStatut }).ToList()
                .Where(s => MatiereService.GestionMatches(query.Gestion, s.QuandCreation, s.IdUtilisateurCreation, s.QuandMiseAJour, s.IdUtilisateurMiseAJour, s.IdEtat, s.IdStatut))
                .Select(s => s.Id);
            if (!string.IsNullOrWhiteSpace(query.Titre))
                ids = ids.Intersect(rdc.ExecuteQuery<int>(TitreSql(query), MatiereService.LikePattern(query.Titre)).ToList());
            var langues = query.IdLangue.ToList();
            var sourcesTitre = query.SourceTitreAutoritéCollection ?? new Constants.Global.Source[0];
            var sourcesTitreCle = query.SourceTitreCléCollection ?? new Constants.Global.Source[0];
            // Surviving ids are reloaded group by group. Title sources are checked on the
            // entities, then language and brand text on the converted list data. Brand text is
            // ignored when brands are given by id.
            var found = MatiereService.Chunks(ids.ToList())
                .SelectMany(c => rdc.Serie_Serie.Where(s => c.Contains(s.Id)).ToList()
                    .Where(s => SourceIn(sourcesTitre, SourceTitre(s)) && SourceIn(sourcesTitreCle, SourceTitreCle(s)))
                    .Select(s => SerieDataService.GetSerieListData(s, rdc)))
                .Where(s => langues.Count == 0 || GlobalDataService.IdLanguesXmlToList(s.IdLangue, true).Any(langues.Contains))
                .Where(s => query.Marque.UseIds || string.IsNullOrWhiteSpace(query.Marque.Text) || (s.Marques != null
                    && (s.Marques.Actives ?? new DataContracts.Domain.Serie.SerieMarqueLiaisonData[0]).Concat(s.Marques.Historiques ?? new DataContracts.Domain.Serie.SerieMarqueLiaisonData[0]).Any(m => MatiereService.TextMatches(m.Marque.Libelle, query.Marque.Text))))
                .ToList();
            // Author text applies only when authors are not given by id. A series is kept when one
            // of its authors has an authority form whose label matches the text, and authors with
            // no form never match.
            if (!query.Auteur.UseIds && !string.IsNullOrWhiteSpace(query.Auteur.Text))
            {
                var liens = MatiereService.Chunks(found.Select(s => s.EntiteReference.Id))
                    .SelectMany(c => rdc.Serie_LiaisonAuteur.Where(l => c.Contains(l.IdSerie)).Select(l => new { l.IdSerie, l.IdAuteur }).ToList()).ToList();
                var formes = AuteurService.FormesAutorites(liens.Select(l => l.IdAuteur), rdc);
                var avecAuteur = new HashSet<int>(liens.Where(l => formes.ContainsKey(l.IdAuteur) && MatiereService.TextMatches(formes[l.IdAuteur].Libelle, query.Auteur.Text)).Select(l => l.IdSerie));
                found = found.Where(s => avecAuteur.Contains(s.EntiteReference.Id)).ToList();
            }
            return found;
        }

        private static bool SourceIn(ICollection<Constants.Global.Source> sources, Constants.Global.Source? source)
        {
            // An empty set means no filter. Once a set is given, a series with no title source is
            // excluded.
            return sources.Count == 0 || (source.HasValue && sources.Contains(source.Value));
        }

        /// <summary>Where the list's title comes from, as the data layer takes it: the series' own active title, else its ObvoLio record.</summary>
        private static Constants.Global.Source? SourceTitre(Serie_Serie s)
        {
            // The active appellation counts only when it has a Welnolia-format title. With no own
            // title and no ObvoLio link, the source is null.
            var appellation = s.Serie_Fiche == null ? null : s.Serie_Fiche.AppellationActive;
            if (appellation != null && !string.IsNullOrEmpty(appellation.GetTitre(DataLayer.TitreFormat.Welnolia)))
                return Constants.Global.Source.Welnolia;
            return s.Serie_LiaisonObvoLio != null ? Constants.Global.Source.ObvoLio : (Constants.Global.Source?)null;
        }

        /// <summary>Where the list's key title comes from: the series' own, else its ObvoLio record.</summary>
        private static Constants.Global.Source? SourceTitreCle(Serie_Serie s)
        {
            if (s.Serie_Fiche != null && !string.IsNullOrEmpty(s.Serie_Fiche.GetTitreCle()))
                return Constants.Global.Source.Welnolia;
            return s.Serie_LiaisonObvoLio != null ? Constants.Global.Source.ObvoLio : (Constants.Global.Source?)null;
        }

        /// <summary>The SQL finding the text in the places the query names (the title when it names none).</summary>
        private static string TitreSql(SerieQuery query)
        {
            var parts = new List<string>();
            // The title is searched when it is named or when no place is named: FindInIssn alone
            // searches only the ISSN.
            bool titre = query.FindInTitre || !(query.FindInTitreCle || query.FindInVariantes || query.FindInIssn || query.FindInIssnCle);
            if (titre)
                parts.Add("select IdSerie from Serie.Appellation where Titre.value('.', 'nvarchar(max)') like {0}");
            if (query.FindInVariantes)
                parts.Add("select IdSerie from Serie.Appellation where Variante.value('.', 'nvarchar(max)') like {0}");
            if (query.FindInTitreCle)
                parts.Add("select IdSerie from Serie.Fiche where TitreCle.value('.', 'nvarchar(max)') like {0}");
            // Either ISSN flag adds the same single query.
            if (query.FindInIssn || query.FindInIssnCle)
                parts.Add("select IdSerie from Serie.Fiche where ISSN like {0}");
            // union merges the parts and removes duplicate ids.
            return string.Join(" union ", parts);
        }

        /// <summary>
        /// Maps the sort column to a key function, with the normalized title as the default. The
        /// brand key joins the active brand labels with ", ", and the language key sorts on the
        /// XML's text.
        /// </summary>
        private static Func<SerieListData, object> SerieKey(SerieOrderBy orderBy)
        {
            switch (orderBy)
            {
                case SerieOrderBy.Categorie: return s => s.IdCategorieSerie;
                case SerieOrderBy.Periodicite: return s => s.IdPeriodicite;
                case SerieOrderBy.Langue: return s => s.IdLangue == null ? null : s.IdLangue.ToString();
                case SerieOrderBy.Source: return s => s.IdSource;
                case SerieOrderBy.IdObvoLio: return s => s.IdObvoLio;
                case SerieOrderBy.NoSerie: return s => s.EntiteReference.Id;
                case SerieOrderBy.Marque: return s => s.Marques == null || s.Marques.Actives == null ? null : string.Join(", ", s.Marques.Actives.Select(m => m.Marque.Libelle));
                case SerieOrderBy.ISSN: return s => s.ISSN;
                case SerieOrderBy.DateDebut: return s => s.DateDebut;
                case SerieOrderBy.DateFin: return s => s.DateFin;
                case SerieOrderBy.TitreCle: return s => s.TitreCleNorme;
                case SerieOrderBy.Statut: return s => s.IdStatut;
                case SerieOrderBy.Rapprochement: return s => s.Rapproche;
                case SerieOrderBy.TypeNumerotation: return s => s.IdTypeNumerotation;
                default: return s => s.TitreNorme;
            }
        }
    }
}
