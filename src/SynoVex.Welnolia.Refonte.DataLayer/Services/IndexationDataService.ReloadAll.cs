/*
 * Rebuilds every indexation cache from the data context. Link tables are first loaded whole into
 * lookups keyed by the owning id. Each main table is then read in its sort order and projected
 * into contract objects that carry their linked ids. Those objects are indexed by id and, for
 * coded tables, also by code. Calculation rule tables are kept only as lists in id order.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class IndexationDataService
    {
        /// <summary>Loads every indexation table (Dewey, geographic notations, genres, publics, themes, lexicon, CLIL, Thema, qualifiers, with their links and rules) and its lookups.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // Sorting by Indice happens in the database before AsEnumerable; the projection then
            // runs in memory.
            deweyLHList = rdc.Indexation_DeweyLH.OrderBy(t => t.Indice).AsEnumerable().Select(t => new IdCodeLibelle<short>(t.Id, t.Indice, t.LibelleFr)).ToList();
            deweyLHDictionary = deweyLHList.ToDictionary(x => x.Id);
            // These rules are kept as a list only, in id order, with no dictionary.
            deweyLHCalculList = rdc.Indexation_DeweyLHCalcul.OrderBy(t => t.Id).AsEnumerable().Select(t => new DeweyLHCalcul(t.IdTheme, t.IdsGenre, t.IdsGenreSauf, t.IdDeweyLH, t.CumulerPublic)).ToList();
            deweyList = rdc.Indexation_Dewey.OrderBy(t => t.Indice).AsEnumerable().Select(t => new Dewey(t.Id, t.Indice, t.LibelleFr, t.NotationGeographique, t.OeuvreOuCritique, t.Indexable, t.Note)).ToList();
            deweyDictionary = deweyList.ToDictionary(x => x.Id);
            // This is a second index, by code; two entries sharing a code make ToDictionary throw,
            // just as a duplicate id does above.
            deweyIndiceDictionary = deweyList.ToDictionary(x => x.Code);
            notationGeographiqueList = rdc.Indexation_NotationGeographique.OrderBy(t => t.Code).AsEnumerable().Select(t => new NotationGeographique(t.Id, t.Code, t.LibelleFr, t.Indexable, t.Note)).ToList();
            notationGeographiqueDictionary = notationGeographiqueList.ToDictionary(x => x.Id);

            // ToLookup reads the whole link table at once; a genre with no link gets an empty
            // sequence, so every Genre receives a list, possibly empty.
            var genrePublics = rdc.Indexation_GenreLiaisonPublic.ToLookup(t => t.IdGenre, t => t.IdPublicLie);
            genreList = rdc.Indexation_Genre.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Genre(t.IdParent, t.Id, t.Code, t.LibelleFr, t.PourGeneral, t.PourSpecialite, t.Note, genrePublics[t.Id].ToList())).ToList();
            genreDictionary = genreList.ToDictionary(x => x.Id);
            genreCodeDictionary = genreList.ToDictionary(x => x.Code);

            // This follows the same pattern: related publics are grouped by public id before the
            // public rows are projected.
            var publicsLies = rdc.Indexation_PublicLie.ToLookup(t => t.IdPublic, t => t.IdPublicLie);
            publicList = rdc.Indexation_Public.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Public(t.IdParent, t.Id, t.Code, t.LibelleFr, t.Indexable, publicsLies[t.Id].ToList())).ToList();
            publicDictionary = publicList.ToDictionary(x => x.Id);
            publicCodeDictionary = publicList.ToDictionary(x => x.Code);

            // Four link tables are loaded up front, so each theme row is built from in-memory
            // lookups rather than with extra queries per theme. Themes with no Dewey, genre,
            // public or related-theme link get empty lists.
            var themeDeweys = rdc.Indexation_ThemeLiaisonDewey.ToLookup(t => t.IdTheme, t => t.IndiceDewey);
            var themeGenres = rdc.Indexation_ThemeLiaisonGenre.ToLookup(t => t.IdTheme, t => t.CodeGenre);
            var themePublics = rdc.Indexation_ThemeLiaisonPublic.ToLookup(t => t.IdTheme, t => t.IdPublic);
            var themesLies = rdc.Indexation_ThemeLie.ToLookup(t => t.IdTheme, t => t.IdThemeLie);
            themeList = rdc.Indexation_Theme.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Theme(t.IdParent, t.Id, t.Code, t.LibelleFr, t.Indexation, t.Scolaire,
                themeDeweys[t.Id].ToList(), themeGenres[t.Id].ToList(), themePublics[t.Id].ToList(), themesLies[t.Id].ToList(), t.NecessiteRameau, t.NecessiteLexique, t.NecessiteDewey)).ToList();
            themeDictionary = themeList.ToDictionary(x => x.Id);
            themeCodeDictionary = themeList.ToDictionary(x => x.Code);

            // Lexicon keywords and semantic fields are sorted by label and indexed only by id.
            lexiqueMotCleList = rdc.Indexation_LexiqueMotCle.OrderBy(t => t.Libelle).AsEnumerable().Select(t => new MotCle(t.Id, t.Libelle)).ToList();
            lexiqueMotCleDictionary = lexiqueMotCleList.ToDictionary(x => x.Id);
            lexiqueChampSemantiqueList = rdc.Indexation_LexiqueChampSemantique.OrderBy(t => t.Libelle).AsEnumerable().Select(t => new ChampSemantique(t.Id, t.Libelle)).ToList();
            lexiqueChampSemantiqueDictionary = lexiqueChampSemantiqueList.ToDictionary(x => x.Id);

            // The CLIL table has no indexable column: every CLIL code is indexable.
            clilList = rdc.Indexation_CLIL.OrderBy(t => t.Rang).AsEnumerable().Select(t => new CLIL(t.IdParent, t.Id, t.Code, t.LibelleFr, true)).ToList();
            clilDictionary = clilList.ToDictionary(x => x.Id);
            clilCodeDictionary = clilList.ToDictionary(x => x.Code);
            // Each CLIL calculation row pairs a target CLIL id with its rules; the rows are kept
            // as a list in id order.
            clilCalculList = rdc.Indexation_CLILCalcul.OrderBy(t => t.Id).AsEnumerable().Select(t => new CLILCalcul(t.Id, t.IdCLIL, t.Regles)).ToList();

            // Thema and qualifiers follow the CLIL shape, but read their indexable flag from the
            // row.
            themaList = rdc.Indexation_Thema.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Thema(t.IdParent, t.Id, t.Code, t.LibelleFr, t.Indexable)).ToList();
            themaDictionary = themaList.ToDictionary(x => x.Id);
            themaCodeDictionary = themaList.ToDictionary(x => x.Code);
            themaCalculList = rdc.Indexation_ThemaCalcul.OrderBy(t => t.Id).AsEnumerable().Select(t => new ThemaCalcul(t.Id, t.IdThema, t.Regles)).ToList();

            qualificatifList = rdc.Indexation_Qualificatif.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Qualificatif(t.IdParent, t.Id, t.Code, t.LibelleFr, t.Indexable)).ToList();
            qualificatifDictionary = qualificatifList.ToDictionary(x => x.Id);
            qualificatifCodeDictionary = qualificatifList.ToDictionary(x => x.Code);
            // Qualifier rules, like the Thema and CLIL rules, are kept only as a list in id order.
            qualificatifCalculList = rdc.Indexation_QualificatifCalcul.OrderBy(t => t.Id).AsEnumerable().Select(t => new QualificatifCalcul(t.Id, t.IdQualificatif, t.Regles)).ToList();
        }
    }
}
