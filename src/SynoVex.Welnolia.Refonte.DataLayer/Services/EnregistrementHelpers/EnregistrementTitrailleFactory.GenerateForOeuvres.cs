/*
 * Builds, in bulk, the title texts and title structures for a batch of recordings that are each
 * tied to one work. It first loads everything it needs in a few set-based queries. Those queries
 * cover the recording-level title, mention and numbering rows, the author links, the parent works
 * of each work, the contained works in rank order, the work rows, the authority names and the
 * series. It then walks each recording in a fixed order: parent works by RangOPP, then the
 * recording's own work, then (for collective works) its contained works. That walk fills several
 * string builders and lists side by side. Only outputs whose property is non-null are written,
 * each once per recording. A nested factory for content ISU ids is generated before the loop,
 * because the loop reads its results.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using Enregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement;

using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        /// <summary>
        /// Requires every id in idsEnregistrement to be a key of
        /// idEnregistrementToIdOeuvreDictionary, and every mapped work to exist in Oeuvre_Oeuvre;
        /// the indexers in the loop throw otherwise. Results go to the output properties through
        /// Add, so a recording listed twice would be added twice.
        /// </summary>
        private void GenerateForOeuvres(List<int> idsEnregistrement
                        , Dictionary<int, int> idEnregistrementToIdOeuvreDictionary)
        {
            //Id enregistrement => Id oeuvre => titre
            var etmnPerIdEnregistrementPerIdOeuvre = m_RefonteDataContext.Enregistrement_TitreMentionNumerotation
                .Where(etmn => idsEnregistrement.Contains(etmn.IdEnregistrement))
                .ToLookup(etmn => etmn.IdEnregistrement)
                .ToDictionary(g => g.Key, g => g.ToDictionary(etmn => etmn.IdOeuvre));

            //Id enregistrement => Id liaison => info liaison
            List<Enregistrement_LiaisonAuteur> enregistrementLiaisonAuteurList = m_RefonteDataContext.Enregistrement_LiaisonAuteur
                .Where(ela => idsEnregistrement.Contains(ela.IdEnregistrement))
                .ToList();

            // Indexes the recording author links by author link id, giving every recording's row
            // for one work author link. Missing keys yield an empty sequence, which is what the
            // privilege loading below relies on.
            ILookup<int, Enregistrement_LiaisonAuteur> enregistrementLiaisonAuteurPerIdLiaisonAuteurLookup = enregistrementLiaisonAuteurList
                .ToLookup(ela => ela.IdLiaisonAuteur);

            // Keyed by recording id, then by IdLiaisonAuteur; the inner ToDictionary throws if one
            // recording has two rows for the same author link. The loop uses it to let a recording
            // override an author's display name.
            Dictionary<int, Dictionary<int, Enregistrement_LiaisonAuteur>> enregistrementLiaisonAuteurPerIdEnregistrementPerIdOeuvre = enregistrementLiaisonAuteurList
                .ToLookup(ela => ela.IdEnregistrement)
                .ToDictionary(g => g.Key, g => g.ToDictionary(ela => ela.IdLiaisonAuteur));

            // Starts from the distinct works of the recordings; the set is widened below before
            // the work rows are read.
            List<int> idsOeuvre = idEnregistrementToIdOeuvreDictionary.Values.Distinct().ToList();
            // Parent links: for each recording work (IdOeuvreLie), the parent work id and whether
            // that parent's title is dependent. A lookup is used because a work may have several
            // parents.
            var lookupRecords = (
                                                  from olr in m_RefonteDataContext.Oeuvre_LiaisonRegroupe
                                                  where idsOeuvre.Contains(olr.IdOeuvreLie)
                                                  select new
                                                  {
                                                      olr.IdOeuvreLie
                                                      ,
                                                      IdOpp = olr.IdOeuvre
                                                      ,
                                                      olr.TitreDependant
                                                  })
                .ToLookup(kv => kv.IdOeuvreLie);

            // Contained works of each work, ordered by IdOeuvre then RangOeuvreLie. ToLookup keeps
            // source order inside each group, so every group lists contained works by rank.
            var tmpOcqs = from olc in m_RefonteDataContext.Oeuvre_LiaisonComprend
                          where idsOeuvre.Contains(olc.IdOeuvre)
                          orderby olc.IdOeuvre, olc.RangOeuvreLie
                          select new
                          {
                              olc.IdOeuvre
                              ,
                              IdOc = olc.IdOeuvreLie
                          };

            //Id OPP => Id OC 
            //ordonné par RangOeuvreLie
            ILookup<int, int> oppToOcLookup = tmpOcqs.ToLookup(kv => kv.IdOeuvre
                , kv => kv.IdOc);

            // Adds every parent and every contained work to the set, so their titles and authors
            // are fetched by the same queries below. The loop indexes oeuvreDict with parent and
            // contained ids, and would throw without these.
            HashSet<int> idOeuvreSet = new HashSet<int>(idsOeuvre);
            idOeuvreSet.UnionWith(from g in lookupRecords
                                    from x in g
                                    select x.IdOpp);
            idOeuvreSet.UnionWith(from g in oppToOcLookup
                                    from x in g
                                    select x);
            // Reassigned before the next queries are built, so they filter on the widened list.
            idsOeuvre = idOeuvreSet.ToList();

            // idOeuvre, idCategorie, titre, mentionGlobaleOPP
            var oeuvreRecords = from oo in m_RefonteDataContext.Oeuvre_Oeuvre
                                where idsOeuvre.Contains(oo.Id)
                                select new
                                {
                                    IdOeuvre = oo.Id
                                    ,
                                    oo.IdCategorie
                                    ,
                                    oo.Titre
                                    ,
                                    oo.MentionGlobaleOPP
                                };

            // Holds one row per loaded work; used for the category test, the fallback title XML
            // and the MentionGlobaleOPP flag.
            var oeuvreDict = oeuvreRecords.ToDictionary(x => x.IdOeuvre);

            //idOeuvre => liaison auteur + informations supplémentaires.
            //Tri par idOeuvre et rang
            List<OeuvreDataInfo> oeuvreInfos = (from ola in m_RefonteDataContext.Oeuvre_LiaisonAuteur
                                                where idsOeuvre.Contains(ola.IdOeuvre)
                                                orderby ola.IdOeuvre, ola.Rang
                                                select new OeuvreDataInfo
                                                {
                                                    ola = ola
                                                }).ToList();

            //chargement des privilèges
            foreach (var oeuvreInfo in oeuvreInfos)
            {
                // Attaches to each work author link the privilege of every recording that has its
                // own row for that link, one entry per such recording. The list is empty when no
                // recording overrides the link.
                oeuvreInfo.Privileges = enregistrementLiaisonAuteurPerIdLiaisonAuteurLookup[oeuvreInfo.ola.Id]
                    .Select(e => new OeuvreDataInfo.EnregistrementPrivilege
                    {
                        IdEnregistrement = e.IdEnregistrement
                        ,
                        Privilege = e.Privilege
                    })
                    .ToList();
            }

            // oeuvreInfos is sorted by IdOeuvre then Rang, so each group of this lookup lists a
            // work's author links in rank order, which the mention builders receive as is.
            ILookup<int, Oeuvre_LiaisonAuteur> liaisonsAuteurPerIdOeuvre = oeuvreInfos.ToLookup(x => x.ola.IdOeuvre
                                                                                                , x => x.ola);

            // Fetches authority names for every author of every loaded work at once; these names
            // are the fallback whenever a recording gives no FormeNominale. Later code indexes
            // this dictionary directly by IdAuteur.
            Dictionary<int, AuteurDataService.FormeAutorite> formesAutorites =
                AuteurDataService.GetFormesAutorites(oeuvreInfos.Select(ola => ola.ola.IdAuteur)
                                                        .Distinct()
                                                        .ToList()
                                                        , false
                                                        , m_RefonteDataContext
                                                        , m_SkipCache);

            // The three series indexes stay null unless zone 6 or series details are requested;
            // they are only read under that same condition.
            ILookup<int, Enregistrement_LiaisonSerie> serieList = null;
            ILookup<int, Enregistrement_LiaisonSerie> serieOnlyIsbdZone6List = null;
            IDictionary<int, LocalSerieData> localSeriePerIdSerie = null;

            if (ISBDZone6 != null || SerieDetails != null)
            {
                //idEnregistrement => liaisons séries
                var localSerieDataList = from els in m_RefonteDataContext.Enregistrement_LiaisonSerie
                                         where idsEnregistrement.Contains(els.IdEnregistrement)
                                         orderby els.IdEnregistrement, els.Rang
                                         select new
                                         {
                                             // IsPpv takes the category from the local series
                                             // record first and falls back to the linked ObvoLio
                                             // series, defaulting to 0 when both are missing; a
                                             // series is flagged only when that category equals 6.
                                             els
                                             ,
                                             IsPpv = (els.Serie_Serie
                                                         .Serie_Fiche.IdCategorie ?? (byte?)els.Serie_Serie
                                                         .Serie_LiaisonObvoLio
                                                         .ObvoLio_Serie
                                                         .IdCategorie ?? 0) == Constants.Serie.Categorie.IdPublicationPlusieursVolumes
                                         };

                // Runs the series query once. Rows are ordered by recording then Rang, so both
                // lookups built from it keep series order per recording.
                var ltsi = localSerieDataList.ToList();

                // All series of each recording, including those flagged IsPpv.
                serieList = ltsi.ToLookup(x => x.els.IdEnregistrement
                                                , x => x.els);

                // Same grouping without the IsPpv series; the loop chooses between this and
                // serieList depending on whether a parent work was found.
                ILookup<int, Enregistrement_LiaisonSerie> tmpSeries = ltsi.Where(x => !x.IsPpv)
                                                                            .ToLookup(x => x.els.IdEnregistrement, x => x.els);

                serieOnlyIsbdZone6List = tmpSeries;
                // Loads local series data for every series met, keyed by series id; the loop
                // indexes it directly for each series link.
                localSeriePerIdSerie = SerieDataService.GetLocalSerieData(ltsi.Select(x => x.els.IdSerie)
                                                                            .Distinct()
                                                                            .ToList()
                                                                            , m_RefonteDataContext
                                                                            , NeedsSerieDetails);
            }

            // Author access lists are built before the title loop, because the fallback branch in
            // the loop reads AccesAuteurs[idEnregistrement].Count.
            if (AccesAuteurs != null)
            {
                // Receives the author links already loaded and sorted, so no extra author query is
                // needed.
                GenerateAuteursForOeuvres(idsEnregistrement, idEnregistrementToIdOeuvreDictionary, oeuvreInfos);
            }

            if (SearchIdAuteurs != null)
            {
                // Each recording gets the author ids of its own work only, in Rang order; a work
                // with no author links gives an empty list.
                foreach (var kvp in idEnregistrementToIdOeuvreDictionary)
                {
                    int idEnregistrement = kvp.Key;
                    int idOeuvre = kvp.Value;
                    var auteurIdList = liaisonsAuteurPerIdOeuvre[idOeuvre].Select(ola => ola.IdAuteur).ToList();
                    SearchIdAuteurs.Add(idEnregistrement, auteurIdList);
                }
            }

            // Stays null when neither native content titles nor details are needed, or when no
            // content has an ISU id.
            EnregistrementTitrailleFactory enregistrementsContenusSameFamilleTitrailleFactory = null;
            // Contents of each recording; filled only under the TitrailleDetails / ISBDZone7_4
            // test below, and read only under those same outputs.
            ILookup<int, ElementContenu> elementContenuPerIdEnregistrement = null;

            // The whole per-recording loop, including HasOppDependantAsTitre, runs only if at
            // least one title-related output is requested; ISBDZone7_10 is handled after it in
            // either case.
            if (ListTitre != null || SortTitres != null || SearchTitres != null ||
                TitrailleCalculee != null || TitrailleNative != null ||
                TitrailleDetails != null || ISBDZone6 != null || SerieDetails != null ||
                ISBDZone7_4 != null ||
                BlocTitreDetails != null)
            {
                // The contents' own titles come from a nested factory over their ISU ids, run once
                // for the whole batch.
                if (TitrailleDetails != null || ISBDZone7_4 != null)
                {
                    List<ElementContenu> elementContenuList = GetElementContenuList(idsEnregistrement
                                                                                    , m_RefonteDataContext);
                    elementContenuPerIdEnregistrement = elementContenuList.ToLookup(x => x.IdEnregistrement);

                    // Distinct ISU ids of all contents across the batch; contents without one are
                    // ignored.
                    List<int> isuContenuList = elementContenuList.Where(ec => ec.IdIsuContenu.HasValue)
                                                                    .Select(ec => ec.IdIsuContenu.Value)
                                                                    .Distinct()
                                                                    .ToList();

                    // With no ISU ids the nested factory is not created. The later projections
                    // over contents then select nothing, so it is not dereferenced for
                    // TitrailleDetails.
                    if (isuContenuList.Count != 0)
                    {
                        // The nested factory shares this instance's data context, mention factory
                        // and cache settings.
                        enregistrementsContenusSameFamilleTitrailleFactory =
                            new EnregistrementTitrailleFactory(isuContenuList
                                                                , m_PreferRedaction
                                                                , m_MentionsCalculeesFactory
                                                                , m_RefonteDataContext
                                                                , m_SkipCache);

                        // The flags are set before Generate so the nested run computes the native
                        // titles and details that zone 7.4 and the content details read from it.
                        enregistrementsContenusSameFamilleTitrailleFactory.NeedTitrailleNative = ISBDZone7_4 != null;
                        enregistrementsContenusSameFamilleTitrailleFactory.NeedTitrailleDetails =
                            TitrailleDetails != null;
                        // Must finish before the loop below, which reads the nested factory's
                        // TitrailleDetails by ISU id.
                        enregistrementsContenusSameFamilleTitrailleFactory.Generate();
                    }
                }

                // The output dictionaries are filled in this order, one entry per recording.
                foreach (int idEnregistrement in idsEnregistrement)
                {
                    Dictionary<int, Enregistrement_TitreMentionNumerotation>
                        titreMentionNumerotationPerIdOeuvre;
                    // A recording without title rows gets an empty map, so every later lookup
                    // falls back to the work's own title and computed mentions.
                    if (!etmnPerIdEnregistrementPerIdOeuvre.TryGetValue(idEnregistrement
                                                                        , out titreMentionNumerotationPerIdOeuvre))
                    {
                        titreMentionNumerotationPerIdOeuvre = new Dictionary<int, Enregistrement_TitreMentionNumerotation>();
                    }

                    //Id liaison auteur => liaison auteur
                    Dictionary<int, Enregistrement_LiaisonAuteur> elaPerIdLiaisonAurteurMap;
                    // Likewise an empty map here means every author name comes from the authority
                    // forms.
                    if (!enregistrementLiaisonAuteurPerIdEnregistrementPerIdOeuvre.TryGetValue(idEnregistrement, out elaPerIdLiaisonAurteurMap))
                    {
                        elaPerIdLiaisonAurteurMap = new Dictionary<int, Enregistrement_LiaisonAuteur>();
                    }

                    // idOc is the recording's own work, looked up here in parents, in contained
                    // works and in oeuvreDict.
                    int idOc = idEnregistrementToIdOeuvreDictionary[idEnregistrement];

                    // Parent links of the recording's work, matched below against the recording's
                    // title rows.
                    var lookupGroup = lookupRecords[idOc];
                    // Contained works of the recording's work, in RangOeuvreLie order; empty when
                    // the work contains none.
                    List<int> idOc_idList = oppToOcLookup[idOc].ToList();

                    //building titre
                    var titreSb = new StringBuilder();
                    // Sort keys; an empty string is inserted between title groups.
                    var sortTitres = new List<string>();
                    // Search keys; collects every title, numbering, mention and series string met.
                    var searchTitres = new List<string>();

                    // For Titraille Calculée
                    StringBuilder titrailleCalculeeSb = new StringBuilder();

                    // For Titraille native
                    var titreNativeSb = new StringBuilder();
                    // Length of the native title before its first separator, mention or numbering,
                    // with 0 meaning "not yet set". The parsers take it by ref and may set it
                    // themselves.
                    int titlePrefix = 0;

                    // For ISBDZone6
                    var isbdZone6Sb = new StringBuilder();

                    // For SerieDetails
                    var seriesDetailList = new List<EnregistrementSerieData>();

                    // For BlocTitreDetails
                    List<BlocTitreDetailData> blocDetailTitreList = null;
                    // Null when the output is not requested; later code uses the null as its "not
                    // wanted" test.
                    if (BlocTitreDetails != null)
                        blocDetailTitreList = new List<BlocTitreDetailData>();
                    TitrailleDetails titrailleDetailTitreEnsemble = null;
                    // Likewise, the details object exists only when TitrailleDetails is requested,
                    // and its category is fixed to the work category.
                    if (TitrailleDetails != null)
                    {
                        titrailleDetailTitreEnsemble = new TitrailleDetails();
                        titrailleDetailTitreEnsemble.Categorie = Enregistrement.CategorieEnregistrement.Oeuvre;
                    }

                    // Set from parsing the recording's own title; it feeds withTitre and chooses
                    // between the two content-title branches.
                    bool gotTitre = false;

                    // Throws if the recording's work was not loaded; idsOeuvre always contains it.
                    var result = oeuvreDict[idOc];
                    // A work of category IdOCT is collective: its own title may be absent, in
                    // which case the contained works' titles stand in.
                    var isTitreCollectif = result.IdCategorie == Constants.Oeuvre.Categorie.IdOCT;
                    // Separator placed before the next title in the main builders: ". " by default
                    // and ", " after a numbered dependent parent. Example: parent "A" numbered "2"
                    // then own title "B" gives "A. 2, B".
                    var isbdZone6Separator = ". ";
                    // Separator before the next zone 6 entry: ", " after a numbered entry and ". "
                    // after an unnumbered one in normal mode, ") (" in bracket mode.
                    var prefixZone6 = ". ";

                    //vrai dès qu'une OPP est trouvée
                    bool createSerieList = false;

                    // Becomes true once any matched parent has a dependent title, and stays true.
                    bool oppDependantAsTitre = false;

                    // Iterates every title row of the recording, including rows for its own and
                    // contained works. Only rows matching a parent link are handled here, in
                    // RangOPP order.
                    foreach (Enregistrement_TitreMentionNumerotation titreMentionNumerotation in titreMentionNumerotationPerIdOeuvre.Values.OrderBy(etmn => etmn.RangOPP))
                    {
                        int idOpp = titreMentionNumerotation.IdOeuvre;
                        // SingleOrDefault throws if the same parent is linked twice to this work;
                        // null means this row is not a parent.
                        var titreTmp = lookupGroup.SingleOrDefault(x => x.IdOpp == idOpp);

                        if (titreTmp != null)
                        {
                            // Once a parent is matched, zone 6 lists only non-IsPpv series and the
                            // IsPpv ones go to details only.
                            createSerieList = true;
                            var rresult = oeuvreDict[idOpp];
                            var titre = rresult.Titre;
                            bool mentionGlobaleOPP = rresult.MentionGlobaleOPP;

                            string titreLocal;

                            List<string> mentions;
                            List<string> enregistrementMentions;
                            // The recording's own title XML for this parent wins over the parent
                            // work's title.
                            var titreDetails = TitreCalipseUtils.TitreDetailsFromXml(titreMentionNumerotation.Titre ?? titre, true);

                            // titlePrefix is passed by ref, so parsing a parent can set the
                            // recording's native prefix. On failure the parent still contributes
                            // EMPTY_TITRE with no mentions.
                            if (!TitreCalipseUtils.TitresFromTitreDetails(titreDetails
                                                                                    , out titreLocal
                                                                                    , ref titlePrefix
                                                                                    , out mentions
                                                                                    , out enregistrementMentions))
                            {
                                titreLocal = EMPTY_TITRE;
                                enregistrementMentions = new List<string>();
                                mentions = new List<string>();
                            }

                            // Used through Length below, so the row is expected to carry a
                            // non-null numbering.
                            string numerotation = titreMentionNumerotation.Numerotation;
                            var titreDependant = titreTmp.TitreDependant;
                            // Accumulated with OR so one dependent parent is enough.
                            oppDependantAsTitre = oppDependantAsTitre || titreDependant;

                            // Author links of the parent work, in rank order.
                            var olas = liaisonsAuteurPerIdOeuvre[idOpp];

                            var formeNominalePerIdLiaisonAuteur = new Dictionary<int, string>();
                            // For each author link the recording's FormeNominale wins when
                            // present; otherwise the authority form of the author is used.
                            foreach (var ola in olas)
                            {
                                var idLiaisonAuteur = ola.Id;
                                Enregistrement_LiaisonAuteur ela;
                                if (elaPerIdLiaisonAurteurMap.TryGetValue(idLiaisonAuteur, out ela) && ela.FormeNominale != null)
                                {
                                    formeNominalePerIdLiaisonAuteur.Add(idLiaisonAuteur, ela.FormeNominale);
                                }
                                else
                                {
                                    formeNominalePerIdLiaisonAuteur.Add(idLiaisonAuteur, formesAutorites[ola.IdAuteur].Libelle);
                                }
                            }

                            // Mentions computed from the parent's authors with the names chosen
                            // above.
                            List<string> mentionsCalculees = m_MentionsCalculeesFactory.BuildMentionsCalculees(olas, ola => formeNominalePerIdLiaisonAuteur[ola.Id], true);

                            // The recording's stored mentions win; when the XML yields null the
                            // computed mentions are used.
                            var mentionList = EnregistrementUtils.MentionsFromXml(titreMentionNumerotation.Mentions) ?? mentionsCalculees;

                            // Every matched parent, dependent or not, adds a title entry, with the
                            // list created on first use.
                            if (titrailleDetailTitreEnsemble != null)
                            {
                                if (titrailleDetailTitreEnsemble.TitreEnsembleList == null)
                                {
                                    titrailleDetailTitreEnsemble.TitreEnsembleList = new List<TitrailleDetails.TitreEnsemble>();
                                }

                                titrailleDetailTitreEnsemble.TitreEnsembleList.Add(new TitrailleDetails.TitreEnsemble { TitreDetails = titreDetails
                                                                           , TitreDependant = titreDependant
                                                                           , MentionList = mentionList
                                                                           , MentionGlobale = mentionGlobaleOPP
                                                                           , IdTypeNumerotation = titreMentionNumerotation.IdTypeNumerotation
                                                                           , Numerotation = numerotation });
                            }

                            // Every matched parent also adds a bloc flagged as a set title, keyed
                            // by an id encoded from the work type and parent id.
                            if (blocDetailTitreList != null)
                            {
                                blocDetailTitreList.Add(new BlocTitreDetailData
                                {
                                    IdBlocTitre = EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Oeuvre, idOpp)
                                    ,
                                    IsTitreEnsemble = true
                                    ,
                                    IsTitreDependant = titreDependant
                                    ,
                                    IdOeuvre = idOpp
                                    ,
                                    TitreLocal = titreLocal
                                    ,
                                    MentionsLocales = mentionList
                                    ,
                                    IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet
                                });
                            }

                            // Dependent parent titles go into the main, sort, search, calculated
                            // and native texts; independent ones go to the zone 6 text in the else
                            // branch.
                            if (titreDependant)
                            {
                                if (titreSb.Length != 0)
                                {
                                    titreSb.Append(isbdZone6Separator);
                                }

                                // The empty entry separates this title group from the previous one
                                // in the sort keys.
                                if (sortTitres.Count != 0)
                                    sortTitres.Add("");

                                if (titrailleCalculeeSb.Length != 0)
                                {
                                    titrailleCalculeeSb.Append(isbdZone6Separator);
                                }

                                // Before the first separator is appended, the prefix is fixed at
                                // the current length, so it covers only the text before it.
                                if (titreNativeSb.Length != 0)
                                {
                                    if (titlePrefix == 0)
                                    {
                                        titlePrefix = titreNativeSb.Length;
                                    }
                                    titreNativeSb.Append(isbdZone6Separator);
                                }

                                titreSb.Append(titreLocal);
                                sortTitres.AddRange(enregistrementMentions);
                                searchTitres.AddRange(mentions);
                                titrailleCalculeeSb.Append(titreLocal);
                                titreNativeSb.Append(titreLocal);

                                // Mentions are skipped when the parent's mention is global. The
                                // calculated text uses computed mentions; the native text uses the
                                // recording's mentions, falling back to computed ones.
                                if (!mentionGlobaleOPP)
                                {
                                    if (mentionsCalculees.Count != 0)
                                    {
                                        titrailleCalculeeSb.Append(" / ")
                                                            .Append(MentionsCalculeesFactory.MentionsToString(mentionsCalculees));
                                    }

                                    if (mentionList.Count != 0)
                                    {
                                        if (titlePrefix == 0)
                                        {
                                            titlePrefix = titreNativeSb.Length;
                                        }
                                        titreNativeSb.Append(" / ")
                                                .Append(MentionsCalculeesFactory.MentionsToString(mentionList));
                                    }
                                }

                                // A numbering is appended after ". " and switches the next
                                // separator to ", "; without one the separator returns to ". ".
                                if (numerotation.Length != 0)
                                {
                                    titreSb.Append(". ")
                                                    .Append(numerotation);
                                    sortTitres.Add(numerotation);
                                    searchTitres.Add(numerotation);
                                    titrailleCalculeeSb.Append(". ")
                                                        .Append(numerotation);
                                    if (titlePrefix == 0)
                                    {
                                        titlePrefix = titreNativeSb.Length;
                                    }
                                    titreNativeSb.Append(". ")
                                            .Append(numerotation);
                                    isbdZone6Separator = ", ";
                                }
                                else
                                {
                                    isbdZone6Separator = ". ";
                                }
                            }
                            else
                            {
                                // An independent parent's title is still searchable even though it
                                // appears only in zone 6.
                                searchTitres.Add(titreLocal);

                                // Entries are joined with the prefix chosen by the previous entry.
                                if (isbdZone6Sb.Length != 0)
                                {
                                    isbdZone6Sb.Append(prefixZone6);
                                }
                                isbdZone6Sb.Append(titreLocal);

                                if (!mentionGlobaleOPP)
                                {
                                    if (mentionList.Count != 0)
                                    {
                                        isbdZone6Sb.Append(" / ")
                                                    .Append(MentionsCalculeesFactory.MentionsToString(mentionList));
                                    }
                                }

                                // Bracket mode puts the numbering after " ; " and joins entries
                                // with ") (". Example: parents "A" numbered "3" then "B" give "A ;
                                // 3) (B", and "A. 3, B" in normal mode.
                                if (IsbdZone6BracketSeparator)
                                {
                                    if (numerotation.Length != 0)
                                    {
                                        searchTitres.Add(numerotation);
                                        isbdZone6Sb.Append(" ; ")
                                                    .Append(numerotation);
                                    }
                                    prefixZone6 = ") (";
                                }
                                else
                                {
                                    if (numerotation.Length != 0)
                                    {
                                        searchTitres.Add(numerotation);
                                        isbdZone6Sb.Append(". ")
                                                    .Append(numerotation);
                                        prefixZone6 = ", ";
                                    }
                                    else
                                    {
                                        prefixZone6 = ". ";
                                    }
                                }
                            }
                        }
                    } //fin du premier groupe traité

                    // Series come after the parents in zone 6 and use the prefix the last parent
                    // left.
                    if (ISBDZone6 != null || SerieDetails != null)
                    {
                        //les séries des OPP
                        ILookup<int, Enregistrement_LiaisonSerie> serieListToProcess = createSerieList ? serieOnlyIsbdZone6List : serieList;
                        var processedSeries = new HashSet<int>();
                        // The first pass writes zone 6 text, search keys and details; the lookup
                        // yields nothing for a recording without series.
                        foreach (var els in serieListToProcess[idEnregistrement])
                        {
                            // Every series id was loaded at 169, so this indexer finds each linked
                            // series.
                            var content = localSeriePerIdSerie[els.IdSerie];

                            // Under ForLH, catalogue section series are left out of this pass and
                            // are not marked processed.
                            if (ForLH && content.IdCategorie == Constants.Serie.Categorie.IdSectionCatalogue)
                            {
                                continue;
                            }
                            // Marked so the second pass does not add the same series to the
                            // details again.
                            processedSeries.Add(els.IdSerie);
                            var series = new EnregistrementSerieData { Serie = content
                                                        , NumerosParties = els.GetNumerosParties(content.Parties) };

                            seriesDetailList.Add(series);

                            // The same numbered series title goes to search and to zone 6.
                            var numeroSerieString = series.GetTitle(true, true, true);

                            searchTitres.Add(numeroSerieString);

                            if (isbdZone6Sb.Length != 0)
                            {
                                isbdZone6Sb.Append(prefixZone6);
                            }
                            isbdZone6Sb.Append(numeroSerieString);

                            // The next zone 6 prefix depends on whether this series link carries a
                            // part number, as for parents.
                            if (IsbdZone6BracketSeparator)
                            {
                                prefixZone6 = ") (";
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(els.NumeroPartie))
                                {
                                    prefixZone6 = ", ";
                                }
                                else
                                {
                                    prefixZone6 = ". ";
                                }
                            }

                        }

                        //les séries des OC
                        foreach (var els in (!createSerieList ? serieOnlyIsbdZone6List : serieList)[idEnregistrement])
                        {
                            // The second pass uses the other lookup and only completes the
                            // details, so each series appears in details at most once. A series
                            // skipped under ForLH can be added here when that lookup includes it.
                            if (processedSeries.Contains(els.IdSerie) == false)
                            {
                                processedSeries.Add(els.IdSerie);
                                var content = localSeriePerIdSerie[els.IdSerie];
                                var series = new EnregistrementSerieData { Serie = content
                                                            , NumerosParties = els.GetNumerosParties(content.Parties) };

                                seriesDetailList.Add(series);
                            }
                        }
                    }

                    //titre trouvé dans les opp mais aucun titre de contenu à priori prioritaire trouvé
                    bool hasOppDependantAsTitreButNoContenuPrioritaire = oppDependantAsTitre &&
                                                                         !titreMentionNumerotationPerIdOeuvre.Values.Any(
                                                                             etmn => idOc_idList.Contains(etmn.IdOeuvre) && etmn.TitreContenuPrioritaire);

                    // Assigned inside the nested blocks below, which only scope the locals.
                    XElement xElTitre;
                    {
                        string titreLocal = null;

                        {
                            List<string> mentions = null;
                            {
                                List<string> enregistrementMentions = null;
                                {
                                    //on prend que l'oeuvre sélectionné peut avoir une numérotation
                                    Enregistrement_TitreMentionNumerotation titreMentionNumerotation;
                                    // A missing row leaves the variable null, so the work's title
                                    // and computed mentions are used.
                                    titreMentionNumerotationPerIdOeuvre.TryGetValue(idOc, out titreMentionNumerotation);
                                    // The recording's title XML for its own work wins; if absent
                                    // or null the work's title is used.
                                    xElTitre = titreMentionNumerotation == null
                                                    ? null
                                                    : titreMentionNumerotation.Titre;
                                    if (xElTitre == null)
                                        xElTitre = result.Titre;

                                    // Also kept as TitreCourant in the details.
                                    TitreDetails titreDetails = TitreCalipseUtils.TitreDetailsFromXml(xElTitre, true);

                                    // gotTitre is false when the title cannot be parsed into text.
                                    gotTitre = TitreCalipseUtils.TitresFromTitreDetails(titreDetails
                                                                                        , out titreLocal
                                                                                        , ref titlePrefix
                                                                                        , out mentions
                                                                                        , out enregistrementMentions);

                                    //titre collectif : 1 titre normalement non dépendant
                                    bool withTitre = gotTitre || hasOppDependantAsTitreButNoContenuPrioritaire || !isTitreCollectif;

                                    // Details and blocs are still built when the title itself is
                                    // not shown.
                                    if (withTitre || blocDetailTitreList != null || titrailleDetailTitreEnsemble != null)
                                    {
                                        //titre
                                        if (titreLocal == null && !hasOppDependantAsTitreButNoContenuPrioritaire && !isTitreCollectif)
                                        {
                                            titreLocal = EMPTY_TITRE;
                                            mentions = new List<string> { EMPTY_TITRE };
                                            enregistrementMentions = new List<string> { EMPTY_TITRE };
                                        }

                                        // The own title is appended after any dependent parents,
                                        // using the separator they left.
                                        if (withTitre && titreLocal != null)
                                        {
                                            if (titreSb.Length != 0)
                                            {
                                                titreSb.Append(isbdZone6Separator);
                                            }

                                            if (sortTitres.Count != 0)
                                                sortTitres.Add("");

                                            if (titrailleCalculeeSb.Length != 0)
                                            {
                                                titrailleCalculeeSb.Append(isbdZone6Separator);
                                            }

                                            if (titreNativeSb.Length != 0)
                                            {
                                                titreNativeSb.Append(isbdZone6Separator);
                                            }

                                            titreSb.Append(titreLocal);
                                            sortTitres.AddRange(enregistrementMentions);
                                            searchTitres.AddRange(mentions);
                                            titrailleCalculeeSb.Append(titreLocal);
                                            titreNativeSb.Append(titreLocal);

                                            // Unlike the parent path, the prefix is reset here to
                                            // the whole current length, so it spans the parents
                                            // and the own title.
                                            titlePrefix = titreNativeSb.Length;
                                        }

                                        // Author links of the recording's own work, in rank order.
                                        var olas = liaisonsAuteurPerIdOeuvre[idOc];

                                        var formeNominalePerIdLiaisonAuteur = new Dictionary<int, string>();
                                        foreach (var ola in olas)
                                        {
                                            var idLiaisonAuteur = ola.Id;
                                            Enregistrement_LiaisonAuteur ela;
                                            if (elaPerIdLiaisonAurteurMap.TryGetValue(idLiaisonAuteur, out ela) && ela.FormeNominale != null)
                                            {
                                                // Indexer assignment rather than Add, so a repeated
                                                // link id overwrites instead of throwing.
                                                formeNominalePerIdLiaisonAuteur[idLiaisonAuteur] = ela.FormeNominale;
                                            }
                                            else
                                            {
                                                formeNominalePerIdLiaisonAuteur[idLiaisonAuteur] = formesAutorites[ola.IdAuteur].Libelle;
                                            }
                                        }

                                        List<string> mentionsCalculees = m_MentionsCalculeesFactory.BuildMentionsCalculees(olas, ola => formeNominalePerIdLiaisonAuteur[ola.Id], true);

                                        // Mentions stored for this recording win; with no row or
                                        // null XML the computed ones are used.
                                        List<string> mentionsLocales = null;
                                        if (titreMentionNumerotation != null)
                                        {
                                            mentionsLocales = EnregistrementUtils.MentionsFromXml(titreMentionNumerotation.Mentions);
                                        }

                                        if (mentionsLocales == null)
                                        {
                                            mentionsLocales = mentionsCalculees;
                                        }

                                        // The bloc for the own work is always added when blocs are
                                        // requested, even without a shown title.
                                        if (blocDetailTitreList != null)
                                        {
                                            blocDetailTitreList.Add(new BlocTitreDetailData
                                            {
                                                IdBlocTitre =
                                                    EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Oeuvre
                                                                                            , idOc)
                                                ,
                                                IdOeuvre = idOc
                                                ,
                                                TitreLocal = titreLocal ?? EMPTY_TITRE
                                                ,
                                                MentionsLocales = mentionsLocales
                                                ,
                                                IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet
                                            });
                                        }

                                        // The own title details and chosen mentions fill the
                                        // current-title part of the details.
                                        if (titrailleDetailTitreEnsemble != null)
                                        {
                                            titrailleDetailTitreEnsemble.TitreCourant = titreDetails;
                                            titrailleDetailTitreEnsemble.MentionList = mentionsLocales;
                                        }

                                        // Mentions follow the title only when it is shown.
                                        // Calculated text gets computed mentions and native text
                                        // gets local mentions.
                                        if (withTitre)
                                        {
                                            if (mentionsCalculees.Count != 0)
                                            {
                                                titrailleCalculeeSb.Append(" / ")
                                                                .Append(MentionsCalculeesFactory.MentionsToString(mentionsCalculees));
                                            }

                                            if (mentionsLocales.Count != 0)
                                            {
                                                if (titlePrefix == 0)
                                                {
                                                    titlePrefix = titreNativeSb.Length;
                                                }
                                                titreNativeSb.Append(" / ")
                                                            .Append(MentionsCalculeesFactory.MentionsToString(mentionsLocales));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // For collective works, blocs and details also list every contained work in
                    // rank order.
                    if (isTitreCollectif)
                    {
                        if (blocDetailTitreList != null || titrailleDetailTitreEnsemble != null)
                        {
                            // One name map covers the authors of all contained works; the
                            // recording's FormeNominale wins over the authority form.
                            Dictionary<int, string> formeNominalePerIdLiaisonAuteur
                                = new Dictionary<int, string>();

                            foreach (int idOc2 in idOc_idList)
                            {
                                foreach (var ola in liaisonsAuteurPerIdOeuvre[idOc2])
                                {
                                    int idLiaisonAuteur = ola.Id;
                                    Enregistrement_LiaisonAuteur ela;
                                    if (elaPerIdLiaisonAurteurMap.TryGetValue(idLiaisonAuteur, out ela) && ela.FormeNominale != null)
                                        formeNominalePerIdLiaisonAuteur[idLiaisonAuteur] = ela.FormeNominale;
                                    else
                                        formeNominalePerIdLiaisonAuteur[idLiaisonAuteur] = formesAutorites[ola.IdAuteur].Libelle;
                                }
                            }

                            if (titrailleDetailTitreEnsemble != null)
                            {
                                // Recreated for each recording, sized to the number of contained
                                // works.
                                titrailleDetailTitreEnsemble.TitreContenuList
                                    = new List<TitrailleDetails.TitreContenu>(idOc_idList.Count);
                            }

                            foreach (int idOc2 in idOc_idList)
                            {
                                var olas = liaisonsAuteurPerIdOeuvre[idOc2];
                                // These defaults (0, false, false) apply to contained works
                                // without a recording row.
                                byte idTypeTitre = 0;
                                bool nouveauGroupe = false;
                                bool prioritaire = false;
                                Enregistrement_TitreMentionNumerotation titreMentionNumerotation;

                                XElement xElTitreContenu = null;
                                if (titreMentionNumerotationPerIdOeuvre.TryGetValue(idOc2, out titreMentionNumerotation))
                                {
                                    xElTitreContenu = titreMentionNumerotation.Titre;
                                    idTypeTitre = titreMentionNumerotation.IdTypeTitre;
                                    nouveauGroupe = titreMentionNumerotation.NouveauGroupe;
                                    prioritaire = titreMentionNumerotation.TitreContenuPrioritaire;
                                }
                                // Falls back to the contained work's own title when the recording
                                // has no title XML for it.
                                if (xElTitreContenu == null)
                                {
                                    xElTitreContenu = oeuvreDict[idOc2].Titre;
                                }

                                TitreDetails titreDetails = TitreCalipseUtils.TitreDetailsFromXml(xElTitreContenu, true);
                                // EMPTY_TITRE when no title details can be parsed, otherwise the
                                // normalized title.
                                string titreTmpLocal = titreDetails == null
                                                            ? EMPTY_TITRE
                                                            : titreDetails.TitreNorme();

                                // Computed mentions for one contained work, with false as the last
                                // argument instead of the true used for parents and own title.
                                List<string> mentionsCalculees
                                    = m_MentionsCalculeesFactory.BuildMentionsCalculees(olas
                                                                , ola => formeNominalePerIdLiaisonAuteur[ola.Id]
                                                                , false);

                                if (blocDetailTitreList != null)
                                {
                                    blocDetailTitreList.Add(new BlocTitreDetailData
                                    {
                                        IdBlocTitre =
                                            EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Oeuvre
                                                                                    , idOc2)
                                        ,
                                        IsTitreContenu = true
                                        ,
                                        IsNouveauGroupe = nouveauGroupe
                                        ,
                                        IdTypeTitre = idTypeTitre
                                        ,
                                        IdOeuvre = idOc2
                                        ,
                                        TitreLocal = titreTmpLocal
                                        ,
                                        MentionsLocales = mentionsCalculees
                                        ,
                                        IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet
                                        ,
                                        Prioritaire = prioritaire
                                    });
                                }

                                if (titrailleDetailTitreEnsemble != null)
                                {
                                    IList<string> titreContenuMentionList = null;
                                    // Only rows that start a new group carry a mention list, using
                                    // the stored mentions or an empty read-only list. All other
                                    // contained titles get null.
                                    if (titreMentionNumerotation != null && titreMentionNumerotation.NouveauGroupe)
                                    {
                                        IList<string> mentionList = EnregistrementUtils.MentionsFromXml(titreMentionNumerotation.Mentions);
                                        titreContenuMentionList = mentionList ?? CollectionUtils.EmptyReadOnlyList<string>();
                                    }
                                    titrailleDetailTitreEnsemble.TitreContenuList.Add(new TitrailleDetails.TitreContenu
                                    {
                                        Prioritaire = prioritaire
                                        ,
                                        IdTypeTitre = idTypeTitre
                                        ,
                                        TitreDetails = titreDetails
                                        ,
                                        MentionList = titreContenuMentionList
                                    }
                                                                            );
                                }
                            }
                        }
                    }

                    //on calcule le titre du contenu si l'OPP n'a pas de titre dependant, si aucun titre trouvé ou si on veut toute la titraille
                    if (isTitreCollectif
                        && (!(gotTitre || hasOppDependantAsTitreButNoContenuPrioritaire) 
                            || ISBDZone7_4 != null || SearchTitres != null))
                    {
                        // When a title is already present (own or dependent parent), contained
                        // titles go only to zone 7.4 and search. Otherwise they build the title
                        // itself.
                        if (gotTitre || hasOppDependantAsTitreButNoContenuPrioritaire)
                        {
                            if (ISBDZone7_4 != null)
                            {
                                // A throwaway prefix so building zone 7.4 cannot change the
                                // recording's titlePrefix.
                                int dummyTitlePrefix = 0;
                                // Covers every contained work (0 to Count) with quotes, without
                                // the priority reordering.
                                string isbdZone7_4Contenus = BuildTitrailleContenuNative(
                                    idOc_idList
                                    , 0
                                    , idOc_idList.Count
                                    , appendDots: false
                                    , useQuotes: true
                                    , idOeuvreToTitreNorme: idOeuvre => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(oeuvreDict[idOeuvre].Titre, ref dummyTitlePrefix)
                                    , etmnPerIdOeuvre: titreMentionNumerotationPerIdOeuvre);

                                ISBDZone7_4.Add(idEnregistrement
                                                , "Contient : " + isbdZone7_4Contenus);
                            }

                            if (SearchTitres != null)
                            {
                                // Each contained title, recording XML first and work XML second,
                                // adds its concatenated title list to the search keys.
                                foreach (int idOc_2 in idOc_idList)
                                {
                                    XElement xElTitreContenu = null;
                                    Enregistrement_TitreMentionNumerotation titreMentionNumerotation =
                                        titreMentionNumerotationPerIdOeuvre.ItemOrDefault(idOc_2);
                                    if (titreMentionNumerotation != null)
                                    {
                                        xElTitreContenu = titreMentionNumerotation.Titre;
                                    }
                                    if (xElTitreContenu == null)
                                    {
                                        xElTitreContenu = oeuvreDict[idOc_2].Titre;
                                    }

                                    List<string> concatedTitreList;
                                    // Passed only to satisfy the ref parameter; its value is
                                    // discarded.
                                    int dummyTitlePrefix = -1;
                                    
                                    List<string> enregistrementMentions;
                                    string dummyTitre;
                                    // Only the concatenated list is kept; the title string and
                                    // sort mentions are discarded.
                                    if (TitreCalipseUtils.TitresFromTitreDetailsXml(xElTitreContenu
                                                                                    , out dummyTitre
                                                                                    , ref dummyTitlePrefix
                                                                                    , out concatedTitreList
                                                                                    , out enregistrementMentions))
                                    {
                                        searchTitres.AddRange(concatedTitreList);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //titre dependant prioritaire
                            var idsOcPrioritaire = new HashSet<int>();

                            // Collects the contained works whose recording row is flagged
                            // TitreContenuPrioritaire.
                            foreach (int idOc_2 in idOc_idList)
                            {
                                Enregistrement_TitreMentionNumerotation titreMentionNumerotation;
                                if (titreMentionNumerotationPerIdOeuvre.TryGetValue(idOc_2, out titreMentionNumerotation) && titreMentionNumerotation.TitreContenuPrioritaire)
                                {
                                    idsOcPrioritaire.Add(idOc_2);
                                }
                            }


                            List<int> idsOcPrioPlusOthers;
                            int maxResult;

                            // Without priority works, the first three contained works by rank are
                            // shown, or fewer when there are fewer.
                            if (idsOcPrioritaire.Count == 0)
                            {
                                idsOcPrioPlusOthers = idOc_idList;
                                maxResult = Math.Min(idOc_idList.Count, 3);
                            }
                            else
                            {
                                //ORDER BY t.prio desc, OC.rang
                                idsOcPrioPlusOthers =
                                    idOc_idList.Where(
                                                        idOc_2 => idsOcPrioritaire.Contains(idOc_2))
                                                .Concat(
                                                        idOc_idList.Where(
                                                                            idOc_2 =>
                                                                                !idsOcPrioritaire.Contains(idOc_2))).ToList();

                                maxResult = Math.Min(idsOcPrioritaire.Count, 3);
                            }

                            var nbDisplayedOeuvresContenu = idsOcPrioPlusOthers.Count;
                            // True when more works exist than are shown; they then go to "Contient
                            // aussi" in zone 7.4. In the example above, 5 > 1 gives true.
                            var hasOtherOeuvresContenu = nbDisplayedOeuvresContenu > maxResult;
                            // Fallback authors are built only when author lists are requested and
                            // this recording's list is empty. The indexer needs an entry for the
                            // recording.
                            if (AccesAuteurs != null
                                && AccesAuteurs[idEnregistrement].Count == 0)
                            {
                                //~ "Solution de repli : OPP vide
                                //on recherche les 3 collaborations les plus précoces
                                //classées par numéro de rang de collaboration puis idOeuvre,
                                //tous idTypeTitre confondus"

                                var idOcPromotedList = idsOcPrioPlusOthers.Take(maxResult).ToList();

                                // Runs one query per recording in this branch. Privilege comes
                                // from this recording's link row and is null when there is none.
                                var auteursInfoList = (from ola in m_RefonteDataContext.Oeuvre_LiaisonAuteur
                                                        where idOcPromotedList.Contains(ola.IdOeuvre)
                                                        orderby ola.Rang
                                                        select new OeuvreTitrailleFactory.AuteurDataInfo
                                                            {
                                                                IdAuteur = ola.IdAuteur
                                                                ,
                                                                IdCodeContribution = ola.IdCodeContribution
                                                                ,
                                                                IdLangueTraductionList = ola.IdLanguesTraductionList
                                                                ,
                                                                Privilege = (from ela in ola.Enregistrement_LiaisonAuteur
                                                                            where ela.IdEnregistrement == idEnregistrement
                                                                            select ela.Privilege).FirstOrDefault()
                                                            }).ToList();

                                var oeuvreAuteurList = new List<EnregistrementData.LocalAuteurData>();

                                // No authors leaves an empty list in place of the previous one.
                                if (auteursInfoList.Count == 0)
                                {
                                    AccesAuteurs[idEnregistrement] = oeuvreAuteurList;
                                }
                                else
                                {
                                    // A missing recording privilege is derived from the
                                    // contribution code.
                                    foreach (OeuvreTitrailleFactory.AuteurDataInfo auteurInfo in auteursInfoList.Where(a => a.Privilege == null))
                                    {
                                        auteurInfo.Privilege = Shared.Privilege.IsCodeContributionPrivileged(auteurInfo.IdCodeContribution);
                                    }

                                    // All authors are grouped under key 0 so BuildListAuteurs sees
                                    // one group, read back with [0].
                                    foreach (var result2 in OeuvreTitrailleFactory.BuildListAuteurs(auteursInfoList.ToLookup(adi => 0), m_RefonteDataContext, m_SkipCache)[0])
                                    {
                                        var assistanceSearchOeuvreAuteur = result2;

                                        // Authors are merged by author and contribution code; a
                                        // duplicate only upgrades the kept entry's privilege to
                                        // true.
                                        EnregistrementData.LocalAuteurData enregistrementAuteur
                                            = oeuvreAuteurList.SingleOrDefault(x => x.IdAuteur == assistanceSearchOeuvreAuteur.IdAuteur
                                                                                    && x.IdCodeContribution == assistanceSearchOeuvreAuteur.IdCodeContribution);
                                        {
                                            if (enregistrementAuteur == null)
                                            {
                                                oeuvreAuteurList.Add(assistanceSearchOeuvreAuteur);
                                            }
                                            else if (assistanceSearchOeuvreAuteur.Privilege == true)
                                            {
                                                enregistrementAuteur.Privilege = true;
                                            }
                                        }
                                    }

                                    // When more than three authors are privileged, none keeps the
                                    // privilege.
                                    if (oeuvreAuteurList.Count(x => x.Privilege == true) > 3)
                                    {
                                        foreach (var localAuteurData in oeuvreAuteurList)
                                        {
                                            localAuteurData.Privilege = false;
                                        }
                                    }

                                    // Privileged authors come first, then the order follows the
                                    // rank of each contribution code.
                                    var sortedOeuvreAuteurList
                                        = oeuvreAuteurList.OrderByDescending(x => x.Privilege == true)
                                                            .ThenBy(x => m_CodeContributionToRangDict.ItemOrDefault(x.IdCodeContribution))
                                                            .ToList();

                                    AccesAuteurs[idEnregistrement] = sortedOeuvreAuteurList;
                                }
                            }

                            if (ListTitre != null || SortTitres != null || SearchTitres != null)
                            {
                                List<string> tmpSortTitres;
                                List<string> tmpSearchTitres;
                                // Titles of the first maxResult works of the ordered list, with
                                // their sort and search keys.
                                string titreTmp = BuildTitresContenus(
                                    idsOcPrioPlusOthers
                                    , maxResult
                                    , appendDots: false
                                    , idOeuvreToTitreXml: idOeuvre => oeuvreDict[idOeuvre].Titre
                                    , etmnPerIdOeuvre: titreMentionNumerotationPerIdOeuvre
                                    , sortTitresContenus: out tmpSortTitres
                                    , searchTitresContenus: out tmpSearchTitres);

                                // Joined to what the parents produced with the separator they
                                // left.
                                if (titreSb.Length != 0)
                                {
                                    titreSb.Append(isbdZone6Separator);
                                }
                                titreSb.Append(titreTmp);

                                // The empty entry separates the contents group in the sort keys.
                                if (sortTitres.Count != 0)
                                    sortTitres.Add("");
                                sortTitres.AddRange(tmpSortTitres);
                                searchTitres.AddRange(tmpSearchTitres);
                            }

                            if (TitrailleCalculee != null)
                            {
                                // Name map for the authors of all contained works, recording names
                                // first, used by the calculated content text.
                                var authorsDict = new Dictionary<int, string>();

                                foreach (int idOc_2 in idOc_idList)
                                {
                                    foreach (var ola in liaisonsAuteurPerIdOeuvre[idOc_2])
                                    {
                                        var idLiaisonAuteur = ola.Id;
                                        Enregistrement_LiaisonAuteur ela;
                                        if (elaPerIdLiaisonAurteurMap.TryGetValue(idLiaisonAuteur, out ela) && ela.FormeNominale != null)
                                        {
                                            authorsDict[idLiaisonAuteur] = ela.FormeNominale;
                                        }
                                        else
                                        {
                                            authorsDict[idLiaisonAuteur] = formesAutorites[ola.IdAuteur].Libelle;
                                        }
                                    }
                                }

                                // Throwaway prefix so normalizing content titles does not touch
                                // the native prefix.
                                int dummyTitlePrefix = 0;
                                string titrailleContenus = BuildTitrailleContenuCalculee(idsOcPrioPlusOthers
                                                                                , 0
                                                                                , maxResult
                                                                                , appendDots: false
                                                                                , useQuotes: false
                                                                                , olasPerIdOeuvre: liaisonsAuteurPerIdOeuvre
                                                                                , formeNominalePerIdLiaisonAuteur: authorsDict
                                                                                , idOeuvreToTitreNorme: idOeuvre => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(oeuvreDict[idOeuvre].Titre, ref dummyTitlePrefix)
                                                                                , etmnPerIdOeuvre: titreMentionNumerotationPerIdOeuvre);

                                if (titrailleCalculeeSb.Length != 0)
                                {
                                    titrailleCalculeeSb.Append(isbdZone6Separator);
                                }
                                titrailleCalculeeSb.Append(titrailleContenus);
                            }

                            if (TitrailleNative != null)
                            {
                                // Here titlePrefix itself is captured and passed by ref, so
                                // parsing content titles can set the recording's native prefix.
                                string titreNativeContenus = BuildTitrailleContenuNative(idsOcPrioPlusOthers
                                                                            , 0
                                                                            , maxResult
                                                                            , appendDots: false
                                                                            , useQuotes: false
                                                                            , idOeuvreToTitreNorme: idOeuvre => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(oeuvreDict[idOeuvre].Titre, ref titlePrefix)
                                                                            , etmnPerIdOeuvre: titreMentionNumerotationPerIdOeuvre);

                                // Fixes the prefix before the separator if still unset, then again
                                // before the contents, so it never covers the contents.
                                if (titreNativeSb.Length != 0)
                                {
                                    if (titlePrefix == 0)
                                    {
                                        titlePrefix = titreNativeSb.Length;
                                    }
                                    titreNativeSb.Append(isbdZone6Separator);
                                }
                                if (titlePrefix == 0)
                                {
                                    titlePrefix = titreNativeSb.Length;
                                }
                                titreNativeSb.Append(titreNativeContenus);
                            }

                            if (ISBDZone7_4 != null)
                            {
                                // Works beyond maxResult are listed as "Contient aussi" with
                                // quotes; when all were shown, zone 7.4 still gets an empty entry.
                                if (hasOtherOeuvresContenu)
                                {
                                    int dummyTitlePrefix = 0;
                                    string isbdZone7_4Contenus = BuildTitrailleContenuNative(idsOcPrioPlusOthers
                                                                                        , maxResult
                                                                                        , idOc_idList.Count
                                                                                        , appendDots: false
                                                                                        , useQuotes: true
                                                                                        , idOeuvreToTitreNorme: idOeuvre => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(oeuvreDict[idOeuvre].Titre, ref dummyTitlePrefix)
                                                                                        , etmnPerIdOeuvre: titreMentionNumerotationPerIdOeuvre);

                                    ISBDZone7_4.Add(idEnregistrement
                                                    , "Contient aussi : " + isbdZone7_4Contenus);
                                }
                                else
                                {
                                    ISBDZone7_4.Add(idEnregistrement, "");
                                }
                            }
                        }
                    }
                    else if (ISBDZone7_4 != null)
                    {
                        // Reached only for non-collective works; zone 7.4 then lists the contents
                        // through their ISU ids, in content-list order.
                        List<int> idIsuContenuList = elementContenuPerIdEnregistrement[idEnregistrement]
                                                        .Where(ec => ec.IdIsuContenu.HasValue)
                                                        .Select(ec => ec.IdIsuContenu.Value)
                                                        .ToList();

                        // Range 0 to int.MaxValue means every content, prefixed "Contient : ".
                        string titresContenus = GroupTitresContenus(idIsuContenuList, enregistrementsContenusSameFamilleTitrailleFactory, "Contient : ", 0, int.MaxValue);
                        ISBDZone7_4.Add(idEnregistrement, titresContenus);
                    }

                    if (ListTitre != null)
                    {
                        ListTitre.Add(idEnregistrement, titreSb.ToString());
                    }

                    if (SortTitres != null)
                    {
                        SortTitres.Add(idEnregistrement, sortTitres);
                    }

                    if (SearchTitres != null)
                    {
                        SearchTitres.Add(idEnregistrement, searchTitres);
                    }

                    if (TitrailleCalculee != null)
                    {
                        TitrailleCalculee.Add(idEnregistrement, titrailleCalculeeSb.ToString());
                    }

                    // When nothing set the prefix, it becomes the whole native length, meaning no
                    // split.
                    if (titlePrefix == 0)
                    {
                        titlePrefix = titreNativeSb.Length;
                    }

                    if (TitrailleNative != null)
                    {
                        // Native output pairs the text with the prefix length computed above.
                        TitrailleNative.Add(idEnregistrement, Tuple.Create(titreNativeSb.ToString(), titlePrefix));
                    }

                    if (TitrailleDetails != null)
                    {
                        //titraille des contenus de l'enregistrement, par idIsu
                        IEnumerable<TitrailleDetails> titrailleDetailsContenus = elementContenuPerIdEnregistrement[idEnregistrement]
                                                                .Where(ec => ec.IdIsuContenu.HasValue)
                                                                .Select(ec => new { ec, idIsu = ec.IdIsuContenu.Value })
                                                                .Select(a => enregistrementsContenusSameFamilleTitrailleFactory.TitrailleDetails[a.idIsu]);

                        // titrailleDetailTitreEnsemble is non-null here because it was created
                        // whenever TitrailleDetails is requested.
                        titrailleDetailTitreEnsemble.ElementContenuList = titrailleDetailsContenus.ToList();

                        TitrailleDetails.Add(idEnregistrement, titrailleDetailTitreEnsemble);
                    }

                    //Mise à disposition de la variable créée pour ISBD
                    if (ISBDZone6 != null)
                    {
                        // Zone 6 text holds the independent parents and then the series.
                        ISBDZone6.Add(idEnregistrement, isbdZone6Sb.ToString());
                    }

                    if (SerieDetails != null)
                    {
                        SerieDetails.Add(idEnregistrement, seriesDetailList);
                    }

                    if (BlocTitreDetails != null)
                    {
                        BlocTitreDetails.Add(idEnregistrement, blocDetailTitreList);
                    }

                    // Written for every recording without a null test on the output.
                    HasOppDependantAsTitre.Add(idEnregistrement, hasOppDependantAsTitreButNoContenuPrioritaire);
                } //foreach idEnregistrement
            }

            // Runs after the loop and even when no title output was requested.
            if (ISBDZone7_10 != null)
            {
                // Without series details each recording gets an empty string.
                if (SerieDetails == null)
                {
                    foreach (int idEnregistrement in idsEnregistrement)
                    {
                        ISBDZone7_10[idEnregistrement] = "";
                    }
                }
                else
                {
                    foreach(int idEnregistrement in idsEnregistrement)
                    {
                        // Otherwise the text for each recording comes from
                        // GetCollectionsPrincipales.
                        ISBDZone7_10[idEnregistrement] = GetCollectionsPrincipales(idEnregistrement);
                    }
                }
            }
        }
    }
}
