/*
 * Builds per-work title data (display list, sort keys, search keys, local title, computed title
 * with authors, an ISBD "contains" note) and author lists for a batch of work ids. The caller sets
 * the Need* flags, then calls Generate. PrepareCachesAndResults allocates only the requested
 * result dictionaries, and every later step tests a dictionary for null to decide whether to fill
 * it. Generate loads grouping links, contained-work links, work rows and ranked author links in
 * bulk, then walks the requested ids. For works without a usable title,
 * BuildTitrailleContenuCalculee assembles a title from the works they contain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using LocalAuteurData = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData.LocalAuteurData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers
{
    public class OeuvreTitrailleFactory
    {
        /// <summary>
        /// Passed through to the author-form lookups so they can bypass their cache.
        /// </summary>
        private readonly bool m_SkipCache;
        /// <summary>
        /// Placeholder for every output of an id that has no Oeuvre_Oeuvre row; the ISBD note gets
        /// "" instead.
        /// </summary>
        private const String UNKNOWN_ID_TITRE = "(???)";
        /// <summary>
        /// Placeholder used where a title XML yields no usable form, both in display text and in
        /// search/sort keys.
        /// </summary>
        private const String EMPTY_TITRE = "(Néant)";

        private List<Int32> m_IdsOeuvre;
        private MentionsCalculeesFactory m_MentionsCalculeesFactory;
        private RefonteDataContext m_RefonteDataContext;

        public OeuvreTitrailleFactory(IEnumerable<Int32> idsOeuvre, MentionsCalculeesFactory mentionsCalculeesFactory, RefonteDataContext rdc, Boolean skipCache)
        {
            // Duplicates are removed so that the Add calls in Generate, which throw on a repeated
            // key, run once per work.
            m_IdsOeuvre = idsOeuvre.Distinct().ToList();
            m_MentionsCalculeesFactory = mentionsCalculeesFactory;
            m_RefonteDataContext = rdc;
            m_SkipCache = skipCache;
        }

        /// <summary>
        /// The flags must be set before Generate, because PrepareCachesAndResults reads them once
        /// and leaves unrequested results null.
        /// </summary>
        public Boolean NeedListTitre { get; set; }
        public Boolean NeedSortTitres { get; set; }
        public Boolean NeedSearchTitres { get; set; }
        public Boolean NeedLocalTitre { get; set; }
        public Boolean NeedListAuteurs { get; set; }
        public Boolean NeedTitrailleCalculee { get; set; }
        public Boolean NeedISBDZone7_4 { get; set; }

        public Dictionary<Int32, String> ListTitre { get; private set; }
        public Dictionary<Int32, String[]> SortTitres { get; private set; }
        public Dictionary<Int32, String[]> SearchTitres { get; private set; }
        public Dictionary<Int32, String> LocalTitre { get; private set; }
        public Dictionary<Int32, List<LocalAuteurData>> ListAuteurs { get; private set; }
        public Dictionary<Int32, String> TitrailleCalculee { get; private set; }
        public Dictionary<Int32, String> ISBDZone7_4 { get; private set; }

        /// <summary>
        /// Calling Generate twice on one instance recreates the dictionaries, but the Need* flags
        /// decide which ones.
        /// </summary>
        public void Generate()
        {
            PrepareCachesAndResults(m_IdsOeuvre.Count);
            
            // For each requested work, finds the works it is grouped under (IdOpp). Their titles
            // are prepended to the work's search keys.
            var olrs = m_RefonteDataContext.Oeuvre_LiaisonRegroupe
                .Where(olr => m_IdsOeuvre.Contains(olr.IdOeuvreLie))
                .Select(kv => new { kv.IdOeuvreLie, IdOpp = kv.IdOeuvre })
                .ToLookup(kv => kv.IdOeuvreLie);

            // Contained works for each requested work, ordered by RangOeuvreLie. Order matters
            // because only the first three feed the computed title when the work has no valid
            // title of its own.
            var olcs = m_RefonteDataContext.Oeuvre_LiaisonComprend
                .Where(olc => m_IdsOeuvre.Contains(olc.IdOeuvre))
                .OrderBy(olc => olc.IdOeuvre)
                .ThenBy(olc => olc.RangOeuvreLie)
                .Select(kv => new { kv.IdOeuvre, IdOc = kv.IdOeuvreLie })
                .ToLookup(kv => kv.IdOeuvre, kv => kv.IdOc);

            // Parent and contained ids are merged with the requested ids, so a single query loads
            // every title the loop below indexes into oeuvreDict.
            var allIdsOeuvre = new HashSet<Int32>(m_IdsOeuvre);
            //all idsOpp
            foreach(var id in olrs.SelectMany(g => g).Select(x => x.IdOpp)) allIdsOeuvre.Add(id);
            //all idsOc
            foreach(var id in olcs.SelectMany(g => g)) allIdsOeuvre.Add(id);
            //back to list with all necessary ids
            var idsOeuvre = allIdsOeuvre.ToList();

            var oeuvreDict = m_RefonteDataContext.Oeuvre_Oeuvre
                .Where(oo => idsOeuvre.Contains(oo.Id))
                .Select(oo => new { oo.Id, oo.IdCategorie, oo.Titre, oo.MentionGlobaleOPP })
                .ToDictionary(x => x.Id);

            // Author links are ordered by work and then Rang, so each lookup group below keeps the
            // authors in ranked order for the mentions.
            List<Oeuvre_LiaisonAuteur> olas = 
                m_RefonteDataContext.Oeuvre_LiaisonAuteur
                    .Where(ola => idsOeuvre.Contains(ola.IdOeuvre))
                    .OrderBy(ola => ola.IdOeuvre)
                    .ThenBy(ola => ola.Rang)
                    .ToList();

            var olasPerIdOeuvre = olas.ToLookup(x => x.IdOeuvre);
            // Author display forms are fetched once for every distinct author across all loaded
            // works, including parents and contained works.
            var formeNominalePerIdAuteur = AuteurDataService.GetFormesAutorites(
                (from ola in olas select ola.IdAuteur).Distinct().ToList(), false, m_RefonteDataContext, m_SkipCache);

            // The lookup covers the expanded id set, so ListAuteurs can also hold entries for
            // parent and contained works, not just the requested ones.
            if (ListAuteurs != null)
            {
                BuildListAuteurs(olas.ToLookup(x => x.IdOeuvre, x => new AuteurDataInfo()
                {
                    IdAuteur = x.IdAuteur,
                    IdCodeContribution = x.IdCodeContribution,
                    IdLangueTraductionList = x.IdLanguesTraductionList,
                    Privilege = Privilege.IsCodeContributionPrivileged(x.IdCodeContribution)
                }));
            }

            foreach (var idOeuvre in m_IdsOeuvre)
            {
                // Ids with no work row get "(???)" in every requested text result, and the loop
                // moves on.
                if (!oeuvreDict.ContainsKey(idOeuvre))
                {
                    var unknown = UNKNOWN_ID_TITRE;
                    var array = new String[] { unknown };
                    if (LocalTitre != null) LocalTitre.Add(idOeuvre, unknown);
                    if (ListTitre != null) ListTitre.Add(idOeuvre, unknown);
                    if (SortTitres != null) SortTitres.Add(idOeuvre, array);
                    if (SearchTitres != null) SearchTitres.Add(idOeuvre, array);
                    if (TitrailleCalculee != null) TitrailleCalculee.Add(idOeuvre, unknown);
                    if (ISBDZone7_4 != null)
                        ISBDZone7_4.Add(idOeuvre, "");
                    continue;
                }
                
                // local, list, sort, search and tit accumulate the LocalTitre, ListTitre,
                // SortTitres, SearchTitres and TitrailleCalculee values for this work.
                String local = "";
                StringBuilder list = new StringBuilder();
                List<String> sort = new List<String>();
                List<String> search = new List<String>();
                StringBuilder tit = new StringBuilder();


                var oeuvre = oeuvreDict[idOeuvre];
                // Only works of category IdOCT may lack a title of their own; their text is then
                // computed from their contained works.
                bool isPerioLiee = (oeuvre.IdCategorie == Constants.Oeuvre.Categorie.IdOCT);
                String sep = ". ";

                // Search keys from the grouping parents come first. A parent whose title cannot be
                // parsed contributes "(Néant)".
                foreach (var olr in olrs[idOeuvre])
                {
                    var idOpp = olr.IdOpp;
                    var oeuvre1 = oeuvreDict[idOpp];
                    var xTitre = oeuvre1.Titre;
                    string formeTitrePourTitre;
                    List<string> titresSearch, titresSort;
                    int i = 0;

                    if (!xTitre.TitresFromTitreDetailsXml(out formeTitrePourTitre, ref i, out titresSearch, out titresSort))
                        titresSearch = new List<string>(){EMPTY_TITRE};

                    search.AddRange(titresSearch);
                }
                bool avecTitreValable = false;
                {
                    string formeTitreDetailleeOeuvre;
                    List<string> titresSearch, titresSortDetail;
                    var xTitre = oeuvre.Titre;
                    int i = 0;

                    // avecTitreValable records whether the work's own title XML parsed. It later
                    // chooses between computing a title from contents and writing the ISBD
                    // "Contient" note.
                    avecTitreValable = xTitre.TitresFromTitreDetailsXml(out formeTitreDetailleeOeuvre, ref i, out titresSearch, out titresSortDetail);
                    // A missing title form is replaced by "(Néant)" everywhere except for IdOCT
                    // works. Those keep null so that the block below is skipped and the
                    // contents-based title fills in.
                    if (formeTitreDetailleeOeuvre == null && !isPerioLiee)
                    {
                        formeTitreDetailleeOeuvre = EMPTY_TITRE;
                        titresSearch = new List<String> {EMPTY_TITRE};
                        titresSortDetail = new List<String> {EMPTY_TITRE};
                    }

                    if (formeTitreDetailleeOeuvre != null)
                    {
                        //List + Local
                        local = formeTitreDetailleeOeuvre;
                        if (list.Length > 0) list.Append(sep);
                        // An empty string marks the boundary between groups of sort keys.
                        if (sort.Count > 0) sort.Add(String.Empty);
                        if (tit.Length > 0) tit.Append(sep);

                        list.Append(formeTitreDetailleeOeuvre);
                        sort.AddRange(titresSortDetail);
                        search.AddRange(titresSearch);

                        tit.Append(formeTitreDetailleeOeuvre);
                        var olas1 = olasPerIdOeuvre[idOeuvre];
                        // The computed title appends the work's own ranked authors after " / ",
                        // only when at least one mention is produced.
                        var mentioncalculeeAuteursPere = m_MentionsCalculeesFactory.BuildMentionsCalculees(olas1, ola => formeNominalePerIdAuteur[ola.IdAuteur].Libelle, true);
                        if (mentioncalculeeAuteursPere.Count > 0) tit.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentioncalculeeAuteursPere));
                    }

                    if (SearchTitres != null)
                    {
                        // Each contained work adds its normalized title to the search keys, or
                        // "(Néant)" when none is found.
                        foreach (var oc in olcs[idOeuvre])
                        {
                            var idOc = oc;
                            var titreXmlFils = oeuvreDict[idOc].Titre;
                            int adm = 0;
                            var admSearchFils = titreXmlFils.TitreNormeFromTitreDetailsXml(ref adm) ?? EMPTY_TITRE;
                            search.Add(admSearchFils);
                        }
                    }
                    if (isPerioLiee && (!avecTitreValable || ISBDZone7_4 != null))
                    {
                        List<Int32> idsOc = olcs[idOeuvre].ToList();
                        Int32 oeuvresContenuesCount = idsOc.Count;
                        // At most three contained works feed the computed title. For example, 5
                        // contained works give 3 and 2 give 2.
                        Int32 contenusOeuvresContenuesCount = (oeuvresContenuesCount > 3 ? 3 : idsOc.Count);
                        if (!avecTitreValable)
                        {
                            List<String> oeuvresContenues, paraPossessives;
                            String titrailleContenuCalculee;
                            if (ListTitre != null || SortTitres != null || SearchTitres != null)
                            {
                                List<String> titresSearchContenus, paraContenant;
                                // Passing null author forms makes every author label "", so the
                                // list, sort and search variant carries titles without author
                                // names.
                                titrailleContenuCalculee = BuildTitrailleContenuCalculee(idsOc, 0, contenusOeuvresContenuesCount, false, false, olasPerIdOeuvre, null, delegate(Int32 idOc) { return oeuvreDict[idOc].Titre; }, out titresSearchContenus, out paraContenant);
                                if (list.Length > 0) list.Append(sep);
                                list.Append(titrailleContenuCalculee);
                                if (sort.Count > 0) sort.Add(String.Empty);
                                sort.AddRange(paraContenant);
                                search.AddRange(titresSearchContenus);
                            }
                            if (TitrailleCalculee != null)
                            {
                                // This second build passes the author forms so the computed title
                                // includes authors; its two out lists are not used afterwards.
                                String titrailleContenuCalculee2 = BuildTitrailleContenuCalculee(idsOc, 0, contenusOeuvresContenuesCount, false, false, olasPerIdOeuvre, formeNominalePerIdAuteur, delegate(Int32 idOc) { return oeuvreDict[idOc].Titre; }, out paraPossessives, out oeuvresContenues);
                                if (tit.Length > 0) tit.Append(sep);
                                tit.Append(titrailleContenuCalculee2);
                            }
                        }
                        if (ISBDZone7_4 != null)
                        {
                            String titrailleContenuCalculee;
                            List<String> titresSearchContenus, paraContenant;
                            // With a valid own title, the note lists every contained work after
                            // "Contient : " and adds their search keys. Without one, the first
                            // three already appear in the computed title, so the note only covers
                            // works from index 3 onward. For example, 5 contained works put items
                            // 3 and 4 after "Contient aussi : ".
                            if (avecTitreValable)
                            {
                                titrailleContenuCalculee = BuildTitrailleContenuCalculee(idsOc, 0, idsOc.Count, false, true, olasPerIdOeuvre, formeNominalePerIdAuteur, delegate(Int32 idOc) { return oeuvreDict[idOc].Titre; }, out titresSearchContenus, out paraContenant);
                                ISBDZone7_4.Add(idOeuvre, "Contient : " + titrailleContenuCalculee);
                                search.AddRange(titresSearchContenus);
                            }
                            else if (oeuvresContenuesCount > 3)
                            {
                                titrailleContenuCalculee = BuildTitrailleContenuCalculee(idsOc, 3, idsOc.Count, false, true, olasPerIdOeuvre, formeNominalePerIdAuteur, delegate(Int32 idOc) { return oeuvreDict[idOc].Titre; }, out titresSearchContenus, out paraContenant);
                                ISBDZone7_4.Add(idOeuvre, "Contient aussi : " + titrailleContenuCalculee);
                            }
                            else
                            {
                                // Three or fewer contained works are all shown in the computed
                                // title, so the note is empty.
                                ISBDZone7_4.Add(idOeuvre, "");
                            }
                        }
                    }
                    else
                    {
                        if (ISBDZone7_4 != null)
                        {
                            // Works outside the IdOCT contents path always get an empty ISBD note,
                            // so every valid requested id has a key.
                            ISBDZone7_4.Add(idOeuvre, "");
                        }
                    }
                    // The remaining results are stored only when their dictionary was requested;
                    // the ISBD note was already stored by the branches above.
                    if (LocalTitre != null) LocalTitre.Add(idOeuvre, local);
                    if (ListTitre != null) ListTitre.Add(idOeuvre, list.ToString());
                    if (SortTitres != null) SortTitres.Add(idOeuvre, sort.ToArray());
                    if (SearchTitres != null) SearchTitres.Add(idOeuvre, search.ToArray());
                    if (TitrailleCalculee != null) TitrailleCalculee.Add(idOeuvre, tit.ToString());
                }
            }
        }
        /// <summary>
        /// Both overloads pass 3 and ", ..." to StringUtils.IdsToString, one reading Libelle and
        /// the other FormeAutorite.
        /// </summary>
        internal static String ToAuteurString(IEnumerable<EntiteReferenceLibelle> entites)
        {
            return StringUtils.IdsToString(entites, item => item.Libelle, 3, ", ...");
        }
        internal static String ToAuteurString(IEnumerable<LocalAuteurData> entites)
        {
            return StringUtils.IdsToString(entites, item => item.FormeAutorite, 3, ", ...");
        }

        /// <summary>
        /// Author-link fields carried from the query into BuildListAuteurs. Privilege is derived
        /// from the contribution code when the lookup is built.
        /// </summary>
        internal class AuteurDataInfo
        {
            public Int32 IdAuteur;
            public Int16 IdCodeContribution;
            public Boolean? Privilege;
            public IList<Int16> IdLangueTraductionList;
        }

        /// <summary>
        /// The author forms are looked up once for the distinct author ids of all entities. Each
        /// entity's list then keeps the lookup's order, and authors without a form are skipped.
        /// </summary>
        internal static Dictionary<Int32, List<LocalAuteurData>> BuildListAuteurs(
            ILookup<Int32, AuteurDataInfo> liensAuteurPerIdEntite,
            RefonteDataContext rdc, Boolean skipCache)
        {
            Dictionary<Int32, List<LocalAuteurData>> result = new Dictionary<Int32, List<LocalAuteurData>>();

            var formePerIdAuteur = AuteurDataService.GetFormesAutoritesForLocalAuteurData(
                new HashSet<Int32>(from adi in liensAuteurPerIdEntite.SelectMany(g => g) select adi.IdAuteur), rdc, skipCache);

            foreach (var liensAuteurForOneEntite in liensAuteurPerIdEntite)
            {
                var localLiensAuteurDatas = new List<LocalAuteurData>();
                foreach (var liensAuteur in liensAuteurForOneEntite)
                {
                    AuteurDataService.FormeAutorite auteurData;
                    if (formePerIdAuteur.TryGetValue(liensAuteur.IdAuteur, out auteurData))
                    {
                        localLiensAuteurDatas.Add(new LocalAuteurData(liensAuteur.IdAuteur, auteurData.IdCategorie)
                        {
                            FormeAutorite = auteurData.Libelle,
                            FormeNormeeLH = auteurData.FormeLH,
                            NormalizedCompareString = auteurData.NormalizedCompareString,
                            IdCodeContribution = liensAuteur.IdCodeContribution, //for privilege
                            IdLangueTraductionList = liensAuteur.IdLangueTraductionList,
                            Privilege = liensAuteur.Privilege,
                        });
                    }
                }
                // Only keys present in the lookup are written, so entities without author links
                // are absent from this result.
                result[liensAuteurForOneEntite.Key] = localLiensAuteurDatas;
            }
            return result;
        }

        /// <summary>
        /// count is the deduplicated requested-id count, used only as the initial dictionary
        /// capacity.
        /// </summary>
        private void PrepareCachesAndResults(Int32 count)
        {
            if (NeedListTitre) ListTitre = new Dictionary<Int32, String>(count);
            if (NeedSortTitres) SortTitres = new Dictionary<Int32, String[]>(count);
            if (NeedSearchTitres) SearchTitres = new Dictionary<Int32, String[]>(count);
            if (NeedLocalTitre) LocalTitre = new Dictionary<Int32, String>(count);
            if (NeedListAuteurs) ListAuteurs = new Dictionary<Int32, List<LocalAuteurData>>(count);
            if (NeedTitrailleCalculee) TitrailleCalculee = new Dictionary<Int32, String>(count);
            if (NeedISBDZone7_4) ISBDZone7_4 = new Dictionary<Int32, String>(count);
        }

        private void BuildListAuteurs(ILookup<Int32, AuteurDataInfo> olasPerIdOeuvre)
        {
            ListAuteurs = BuildListAuteurs(olasPerIdOeuvre, m_RefonteDataContext, m_SkipCache);
            // EnsureKeysExist receives every requested id and a factory that returns null, for ids
            // that had no author link.
            CollectionUtils.EnsureKeysExist(ListAuteurs, m_IdsOeuvre, idOeuvre => null);
        }

        /// <summary>
        /// Every contained work adds search keys, but only positions before to add sort keys. Only
        /// positions in [from, to) are passed to the grouper that builds the returned text. An
        /// unparsable title still takes part with "(Néant)" as its form but adds no keys.
        /// </summary>
        private String BuildTitrailleContenuCalculee(
                List<Int32> idsOc, Int32 from, Int32 to, Boolean appendDots, Boolean useQuotes,
                ILookup<Int32, Oeuvre_LiaisonAuteur> olasPerIdOeuvre,
                Dictionary<Int32, AuteurDataService.FormeAutorite> formeNominalePerIdAuteur,
                Func<Int32, XElement> idOeuvreToTitre,
                out List<String> searchTitresContenus,
                out List<String> sortTitresContenus)
        {
            // A null author-form dictionary makes each author label "", which is how the caller
            // gets a title without author names.
            TitreContenuCalculéGrouper<Oeuvre_LiaisonAuteur> grouper =
                new TitreContenuCalculéGrouper<Oeuvre_LiaisonAuteur>(
                    m_MentionsCalculeesFactory,
                    ola => formeNominalePerIdAuteur == null ? "" : formeNominalePerIdAuteur[ola.IdAuteur].Libelle, true, useQuotes);
            sortTitresContenus = new List<string>(to);
            searchTitresContenus = new List<String>(idsOc.Count);
            var len = idsOc.Count;
            for (int p = 0; p < len; p++)
            {
                Int32 idOpp = idsOc[p];
                var auteurList = olasPerIdOeuvre[idOpp];
                String titreFormeTraité;
                List<String> titresSortDetailFils;
                List<String> titresSearchFils;
                int indexFinTitre = 0;
                if (idOeuvreToTitre.Invoke(idOpp)
                    .TitresFromTitreDetailsXml(out titreFormeTraité, ref indexFinTitre, out titresSearchFils,
                        out titresSortDetailFils))
                {
                    searchTitresContenus.AddRange(titresSearchFils);
                    if (p < to) sortTitresContenus.AddRange(titresSortDetailFils);
                }
                else
                    titreFormeTraité = EMPTY_TITRE;

                if (from <= p && p < to)
                {
                    // Every title is added with category 0.
                    Byte category = 0;
                    grouper.AddTitreContenu(titreFormeTraité, auteurList, category);
                }
            }
            return grouper.BuildTitraille(appendDots);
        }
    }
}
