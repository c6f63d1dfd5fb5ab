/*
 * Reads and rewrites the links of the closed indexation tables: each theme's Dewey indices, genres
 * and publics, and each genre's publics. Every read pages the themes or genres by rank with Page.
 * It then loads, in one query, the links of just those ids and groups them by owner, so a row with
 * no link gets an empty list. Every write checks the write role first. It then hands the owner's
 * current link rows and the client's distinct keys to UpdateDbSet inside Save, which submits and
 * reloads the indexation tables in the same data context.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// Closed tables: the Dewey indices, genres and publics of each theme, the publics of each genre.
    /// Lists by rank, from the from-th, count of them (-1: all); idType has no column to select on
    /// in the model (the client always sends 1): every theme or genre is listed.
    /// </summary>
    public class TableCloseService : ServiceBase, ITableCloseService
    {
        public ICollection<ThemeLiaisonDeweyData> GetThemeLiaisonDeweyInfos(int from, int count, byte idType)
        {
            return Run(rdc =>
            {
                // The themes are materialized first so their ids can go into the link query as a
                // plain list, and only the links of this page's themes are loaded.
                var themes = Page(rdc.Indexation_Theme.OrderBy(t => t.Rang), from, count).ToList();
                var ids = themes.Select(t => t.Id).ToList();
                // The links come ordered by Dewey index, and ToLookup keeps that order inside each
                // theme's group.
                var liaisons = rdc.Indexation_ThemeLiaisonDewey.Where(l => ids.Contains(l.IdTheme)).OrderBy(l => l.IndiceDewey).ToLookup(l => l.IdTheme);
                // Indexing the lookup with a theme that has no link yields an empty sequence
                // rather than an error, so that theme's Liaisons is an empty list.
                return (ICollection<ThemeLiaisonDeweyData>)themes.Select(t => new ThemeLiaisonDeweyData
                {
                    IdTheme = t.Id,
                    CodeTheme = t.Code,
                    LibelleTheme = t.LibelleFr,
                    Liaisons = liaisons[t.Id].Select(l => new ThemeLiaisonDeweyData.LiaisonData { CodeDewey = l.IndiceDewey }).ToList()
                }).ToList();
            });
        }

        public void UpdateThemeLiaisonDewey(ThemeLiaisonDeweyData data)
        {
            CustomPrincipal.DemandRole(Habilitation.TablesCloses.Ecriture);
            // UpdateDbSet gets the theme's current rows, the wanted indices, how to read a row's
            // index and how to build a row for a new one; Distinct makes an index sent twice count
            // once.
            Save("TableClose.UpdateThemeLiaisonDewey", rdc => rdc.UpdateDbSet(
                rdc.Indexation_ThemeLiaisonDewey.Where(l => l.IdTheme == data.IdTheme).ToList(),
                data.Liaisons.Select(l => l.CodeDewey).Distinct(), l => l.IndiceDewey,
                indice => new Indexation_ThemeLiaisonDewey { IdTheme = data.IdTheme, IndiceDewey = indice }));
        }

        public ICollection<ThemeLiaisonGenreData> GetThemeLiaisonGenreInfos(int from, int count, byte idType)
        {
            return Run(rdc =>
            {
                var themes = Page(rdc.Indexation_Theme.OrderBy(t => t.Rang), from, count).ToList();
                var ids = themes.Select(t => t.Id).ToList();
                // Genre links are ordered by genre code within each theme.
                var liaisons = rdc.Indexation_ThemeLiaisonGenre.Where(l => ids.Contains(l.IdTheme)).OrderBy(l => l.CodeGenre).ToLookup(l => l.IdTheme);
                return (ICollection<ThemeLiaisonGenreData>)themes.Select(t => new ThemeLiaisonGenreData
                {
                    IdTheme = t.Id,
                    CodeTheme = t.Code,
                    LibelleTheme = t.LibelleFr,
                    Liaisons = liaisons[t.Id].Select(l => new ThemeLiaisonGenreData.LiaisonData { CodeGenre = l.CodeGenre }).ToList()
                }).ToList();
            });
        }

        public void UpdateThemeLiaisonGenre(ThemeLiaisonGenreData data)
        {
            CustomPrincipal.DemandRole(Habilitation.TablesCloses.Ecriture);
            Save("TableClose.UpdateThemeLiaisonGenre", rdc => rdc.UpdateDbSet(
                rdc.Indexation_ThemeLiaisonGenre.Where(l => l.IdTheme == data.IdTheme).ToList(),
                data.Liaisons.Select(l => l.CodeGenre).Distinct(), l => l.CodeGenre,
                code => new Indexation_ThemeLiaisonGenre { IdTheme = data.IdTheme, CodeGenre = code }));
        }

        public ICollection<ThemeLiaisonPublicData> GetThemeLiaisonPublicInfos(int from, int count, byte idType)
        {
            return Run(rdc =>
            {
                var themes = Page(rdc.Indexation_Theme.OrderBy(t => t.Rang), from, count).ToList();
                var ids = themes.Select(t => t.Id).ToList();
                // Ordered by the linked public's rank, not its id, and projected with the public's
                // code, so the client gets codes without a second query.
                var liaisons = rdc.Indexation_ThemeLiaisonPublic.Where(l => ids.Contains(l.IdTheme)).OrderBy(l => l.Indexation_Public.Rang)
                    .Select(l => new { l.IdTheme, l.IdPublic, l.Indexation_Public.Code }).ToLookup(l => l.IdTheme);
                return (ICollection<ThemeLiaisonPublicData>)themes.Select(t => new ThemeLiaisonPublicData
                {
                    IdTheme = t.Id,
                    CodeTheme = t.Code,
                    LibelleTheme = t.LibelleFr,
                    Liaisons = liaisons[t.Id].Select(l => new ThemeLiaisonPublicData.LiaisonData { IdPublic = l.IdPublic, CodePublic = l.Code }).ToList()
                }).ToList();
            });
        }

        public void UpdateThemeLiaisonPublic(ThemeLiaisonPublicData data)
        {
            CustomPrincipal.DemandRole(Habilitation.TablesCloses.Ecriture);
            Save("TableClose.UpdateThemeLiaisonPublic", rdc => rdc.UpdateDbSet(
                rdc.Indexation_ThemeLiaisonPublic.Where(l => l.IdTheme == data.IdTheme).ToList(),
                data.Liaisons.Select(l => l.IdPublic).Distinct(), l => l.IdPublic,
                idPublic => new Indexation_ThemeLiaisonPublic { IdTheme = data.IdTheme, IdPublic = idPublic }));
        }

        public ICollection<GenreLiaisonPublicData> GetGenreLiaisonPublicInfos(int from, int count, byte idType)
        {
            return Run(rdc =>
            {
                var genres = Page(rdc.Indexation_Genre.OrderBy(g => g.Rang), from, count).ToList();
                var ids = genres.Select(g => g.Id).ToList();
                // The genre link table names its column IdPublicLie; it is read into the data's
                // IdPublic here and written back from it on update.
                var liaisons = rdc.Indexation_GenreLiaisonPublic.Where(l => ids.Contains(l.IdGenre)).OrderBy(l => l.Indexation_Public.Rang)
                    .Select(l => new { l.IdGenre, l.IdPublicLie, l.Indexation_Public.Code }).ToLookup(l => l.IdGenre);
                return (ICollection<GenreLiaisonPublicData>)genres.Select(g => new GenreLiaisonPublicData
                {
                    IdGenre = g.Id,
                    CodeGenre = g.Code,
                    LibelleGenre = g.LibelleFr,
                    Liaisons = liaisons[g.Id].Select(l => new GenreLiaisonPublicData.LiaisonData { IdPublic = l.IdPublicLie, CodePublic = l.Code }).ToList()
                }).ToList();
            });
        }

        public void UpdateGenreLiaisonPublic(GenreLiaisonPublicData data)
        {
            CustomPrincipal.DemandRole(Habilitation.TablesCloses.Ecriture);
            // The write role is demanded before Save, so the check runs ahead of any change to the
            // links.
            Save("TableClose.UpdateGenreLiaisonPublic", rdc => rdc.UpdateDbSet(
                rdc.Indexation_GenreLiaisonPublic.Where(l => l.IdGenre == data.IdGenre).ToList(),
                data.Liaisons.Select(l => l.IdPublic).Distinct(), l => l.IdPublicLie,
                idPublic => new Indexation_GenreLiaisonPublic { IdGenre = data.IdGenre, IdPublicLie = idPublic }));
        }

        /// <summary>
        /// Skips from rows, then takes count. With rows ranked 1 to 50, from 20 and count 10 give
        /// the 21st to the 30th, and count -1 gives the 21st to the last. Callers pass queries
        /// already ordered by Rang, which fixes what each page holds.
        /// </summary>
        private static IQueryable<T> Page<T>(IQueryable<T> rows, int from, int count)
        {
            rows = rows.Skip(from);
            return count < 0 ? rows : rows.Take(count);
        }

        /// <summary>Saves the links, then reloads this host's indexation tables, which hold them.</summary>
        private static void Save(string typeTransaction, System.Action<RefonteDataContext> update)
        {
            Run(rdc =>
            {
                // Update, submit and reload share one data context. The submit comes before the
                // reload, so the reload reads the links just written.
                update(rdc);
                rdc.SubmitChanges(typeTransaction);
                DataServices.IndexationDataService.ReloadAll(rdc);
            });
        }
    }
}
