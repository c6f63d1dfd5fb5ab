/*
 * Builds title-related values for a batch of records: title blocks, calculated and native titles,
 * ISBD zones 6, 7.4 and 7.10, series details and author access. Each value is written only into
 * the class's output dictionaries that are non-null. The method reads the records' redaction
 * titles and their author links with one query each, and reads series links too when zone 6 or
 * series details are wanted; it then groups these rows in memory by title or by record. Each
 * record then takes one of three paths: a plain redaction, an issue (a record in IdsRevue) or a
 * product (a record in IdsProduit), and the issue path wins when both sets hold the record. Most
 * outputs are filled with Add, so a record id must reach them only once. IdTitrePrincipal picks
 * the main title whose authors feed author access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    /// <summary>
    /// Used from code in PreloadData.
    /// Initial arguments are passed in constructor.
    /// If a property that computes data is non-null, the data gets computed.
    /// The data is available in properties.
    /// </summary>
    public partial class EnregistrementTitrailleFactory
    {
        #region Generar (calculate and copy from redactions)

        /// <summary>
        /// A rule in CalculerSurEnregistrement is executed once per object.
        /// But here, we have multiple objects, so we need to convert the rule in a loop.
        /// </summary>
        void GenerateForRedaction(
            List<int> idsEnregistrement,
            Dictionary<int, Enregistrement_Redaction> idEnregistrementToRedactionDictionary)
        {
            // Each record starts as a work-category entry. Add throws if idsEnregistrement repeats
            // an id or if the dictionary already holds it.
            if (TitrailleDetails != null)
            {
                foreach (var idEnregistrement in idsEnregistrement)
                    TitrailleDetails.Add(idEnregistrement, new TitrailleDetails() { Categorie = CategorieEnregistrement.Oeuvre });
            }

            // All redaction titles of the batch are loaded once. Every later step filters this
            // in-memory list by record, so no title query runs per record.
            var ertList = m_RefonteDataContext.Enregistrement_RedactionTitre.Where(ert => idsEnregistrement.Contains(ert.IdEnregistrement)).ToList();

            // The dictionary is keyed by redaction title Id. The code below indexes it with each
            // title's Id and treats a null value as a missing standardized title.
            Dictionary<int, string> titreNormeDictionary = GetTitreNormeDictionary(ertList);

            // Author links are ordered by title and then by rank, so each title's authors keep
            // rank order after grouping. The filter reaches the record id through the link's
            // title.
            var rawErtlaIQueryable =
                m_RefonteDataContext.Enregistrement_RedactionTitreLiaisonAuteur
                    .Where(ertla => idsEnregistrement.Contains(ertla.Enregistrement_RedactionTitre.IdEnregistrement))
                    .OrderBy(ertla => ertla.IdRedactionTitre)
                    .ThenBy(ertla => ertla.Rang);

            var ertlaList = rawErtlaIQueryable.ToList(); // exécute la requête SQL
            // ToLookup keeps source order inside each group, so ertlaLookup[id] yields a title's
            // authors by rank. A title with no author gives an empty sequence instead of throwing.
            var ertlaLookup = ertlaList.ToLookup(ertla => ertla.IdRedactionTitre);

            var isBdr = new HashSet<int>();
            // isBdr holds the records that have at least one contents title; later in the code
            // these count as having dependent titles (an OPP title alone has none to list).
            foreach (var ert in ertList.Where(ert => ert.IsContenu))
            {
                isBdr.Add(ert.IdEnregistrement);
            }


            // The sort and search outputs get only these empty defaults, and nothing else in this
            // method fills them. Each requested record therefore ends with an empty title, empty
            // title lists and an empty author id list.
            foreach (var idEnregistrement in idsEnregistrement)
            {
                if (ListTitre != null)
                    ListTitre.Add(idEnregistrement, "");

                if (SortTitres != null)
                    SortTitres.Add(idEnregistrement, CollectionUtils.EmptyReadOnlyList<string>());

                if (SearchTitres != null)
                    SearchTitres.Add(idEnregistrement, CollectionUtils.EmptyReadOnlyList<string>());

                if (SearchIdAuteurs != null)
                    SearchIdAuteurs.Add(idEnregistrement, new List<int>());
            }

            var idsOeuvre = new Dictionary<int, int>();
            if (BlocTitreDetails != null)
            {
                // Rows that start a new group come first, because false sorts before true in the
                // NouveauGroupe == false key. Set titles come next, then contents titles, then all
                // rows by rank. Each row is appended to its own record's list, so this order sets
                // the order of every record's blocks. Example: for one record with a rank-1
                // contents title and a rank-1 plain title, neither starting a group, the contents
                // title comes first.
                foreach (var ert in ertList.OrderBy(ert => ert.NouveauGroupe == false).ThenByDescending(ert => ert.IsOpp).ThenByDescending(ert => ert.IsContenu).ThenBy(ert => ert.Rang))
                {
                    var idEnregistrement = ert.IdEnregistrement;
                    // Membership in IdsRevue and IdsProduit decides every flag below. A record in
                    // neither set is a plain redaction.
                    var isRevue = IdsRevue.Contains(idEnregistrement);
                    var isProduit = IdsProduit.Contains(idEnregistrement);

                    // A periodical's set titles are flagged as the periodical's series instead of
                    // as set titles, and its other titles are flagged IsRevue. For a product,
                    // every one of its rows is flagged. Using & on two bools gives the same value
                    // as &&.
                    var isTitreEnsemble = ert.IsOpp & isRevue == false;
                    var isTitreContenu = ert.IsContenu;
                    var isSerieRevue = ert.IsOpp && isRevue;
                    var isRevueOfOpp = !ert.IsOpp && isRevue;
                    var isProduitOpp = isProduit;
                    var isRedaction = isRevue == false && isProduit == false;

                    // Priority counts only on contents titles; the flag on any other row is
                    // ignored.
                    var prioritaire = ert.IsContenu && ert.TitreContenuPrioritaire;

                    List<BlocTitreDetailData> ertdList;
                    // One list per record is created at its first row and reused for the record's
                    // other rows.
                    if (!BlocTitreDetails.TryGetValue(idEnregistrement, out ertdList))
                    {
                        ertdList = new List<BlocTitreDetailData>();
                        BlocTitreDetails.Add(idEnregistrement, ertdList);
                    }
                    int idRedactionTitre = ert.Id;
                    var titre = titreNormeDictionary[idRedactionTitre] ?? EMPTY_TITRE; // titre norme (ou "" s'il est null)
                    List<string> mentionsCalculees = null;
                    // Mentions are built only for plain redactions. Contents titles get them from
                    // their author links through the factory, and other rows get the mentions
                    // stored as XML on the row. Rows of issues and products keep null
                    // MentionsLocales.
                    if (isRedaction)
                    {
                        if (ert.IsContenu)
                        {
                            mentionsCalculees = m_MentionsCalculeesFactory.BuildMentionsCalculees(ertlaLookup[idRedactionTitre], ertla => ertla.FormeNominaleAuteur, false); // inclu Mentions forcées
                        }
                        else
                        {
                            mentionsCalculees = EnregistrementUtils.MentionsFromXml(ert.Mentions);
                        }
                    }

                    // Only the rank-1 title that is neither a collective title (a set title, or a
                    // periodical's series, which a converted work's set titles become) nor a
                    // contents title gives the record's work. Add throws if two such rows share a record.
                    if (ert.IsOpp == false && isTitreContenu == false && ert.Rang == 1)
                    {
                        if (ert.IdOeuvre.HasValue)
                        {
                            idsOeuvre.Add(ert.IdEnregistrement, ert.IdOeuvre.Value);
                        }
                    }

                    // IdBlocTitre encodes the Redaction block type together with the title Id.
                    // IsTitreDependant is true only for set titles that are marked dependent.
                    ertdList.Add(new BlocTitreDetailData()
                    {
                        IdBlocTitre = EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, idRedactionTitre),
                        IsTitreEnsemble = isTitreEnsemble,
                        IsTitreDependant = isTitreEnsemble && ert.TitreDependant,
                        IsTitreContenu = isTitreContenu,
                        IsNouveauGroupe = ert.NouveauGroupe,
                        IdTypeTitre = ert.IdTypeTitre,
                        IdOeuvre = ert.IdOeuvre,
                        IsSerieRevue = isSerieRevue,
                        IsRevue = isRevueOfOpp,
                        IsProduit = isProduitOpp,
                        TitreLocal = titre,
                        MentionsLocales = mentionsCalculees,
                        IdNiveauCompletudeTitre = ert.IdNiveauCompletudeTitre,
                        Prioritaire = prioritaire
                    });
                }
            }

            // The three series structures stay null unless zone 6 or series details are requested.
            // They are read further down only under that same condition, so they are never
            // dereferenced while null.
            ILookup<int, Enregistrement_LiaisonSerie> idEnregistrementToLiaisonSerieAndIsPpvDictionary = null;
            ILookup<int, Enregistrement_LiaisonSerie> idEnregistrementToLiaisonSerieAndIsPpvRevueDictionary = null;
            IDictionary<int, LocalSerieData> idSerieToLocalSerieDataDictionary = null;

            {
                if (ISBDZone6 != null || SerieDetails != null)
                {
                    // Links are ordered by record and then by rank, so each record's group in the
                    // lookups below lists its series by rank.
                    var enregistrementLiaisonSerieIQueryable =
                        m_RefonteDataContext.Enregistrement_LiaisonSerie
                            .Where(els => idsEnregistrement.Contains(els.IdEnregistrement))
                            .OrderBy(els => els.IdEnregistrement)
                            .ThenBy(els => els.Rang);
                    // A series counts as PPV only when its category is 6: the local record's
                    // category wins, the linked ObvoLio series' category is used only when the local
                    // one is null, and a series with neither gets 0, so it is never PPV.
                    var liaisonSerieAndIsPpvList = enregistrementLiaisonSerieIQueryable
                        .Select(els => new { els, IsPpv = ((int?)els.Serie_Serie.Serie_Fiche.IdCategorie ?? (int?)els.Serie_Serie.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie ?? 0) == Constants.Serie.Categorie.IdPublicationPlusieursVolumes })
                        .ToList();
                    // This lookup holds every series link of each record, and the next one keeps
                    // only the PPV links. Both lookups share the same link objects.
                    idEnregistrementToLiaisonSerieAndIsPpvDictionary = liaisonSerieAndIsPpvList.ToLookup(x => x.els.IdEnregistrement, x => x.els);
                    idEnregistrementToLiaisonSerieAndIsPpvRevueDictionary = liaisonSerieAndIsPpvList.Where(x => x.IsPpv).ToLookup(x => x.els.IdEnregistrement, x => x.els);

                    // Series data is fetched once for the distinct series of the batch. The loop
                    // below indexes it with each link's IdSerie, so every linked series must have
                    // an entry.
                    idSerieToLocalSerieDataDictionary =
                        SerieDataService.GetLocalSerieData(liaisonSerieAndIsPpvList.Select(x => x.els.IdSerie).Distinct().ToList(), m_RefonteDataContext, NeedsSerieDetails);
                }

                // This loop runs over the dictionary's keys, not over idsEnregistrement. Only
                // records present in idEnregistrementToRedactionDictionary get titles, zones 6 and
                // 7.4, series details and the HasOppDependantAsTitre flag; the dictionary values
                // are not read.
                if (TitrailleCalculee != null || TitrailleNative != null || ISBDZone6 != null || SerieDetails != null || ISBDZone7_4 != null || ISBDZone7_10 != null)
                {
                    foreach (var kvp in idEnregistrementToRedactionDictionary)
                    {
                        int idEnregistrement = kvp.Key;
                        _ = kvp.Value;
                        var isRevue = IdsRevue.Contains(idEnregistrement);
                        var isProduit = IdsProduit.Contains(idEnregistrement);
                        string emptyTitre = EMPTY_TITRE;
                        // Plain redactions: the calculated title is built in sB, the native title
                        // in snd, and the zone 6 text in onlyContenusB.
                        if (isRevue == false && isProduit == false)
                        {
                            // True when the record has at least one contents title. Such a record
                            // can show its contents titles in place of a missing main title.
                            var titreDependant = isBdr.Contains(idEnregistrement);
                            StringBuilder sB = new StringBuilder();
                            StringBuilder snd = new StringBuilder();
                            // idxDelim marks the point in snd where the first separator, mention
                            // or number after the leading title begins. It is set only while still
                            // 0. Example: a dependent title "A" numbered "2" gives snd "A. 2" with
                            // idxDelim 1.
                            int idxDelim = 0;
                            var onlyContenusB = new StringBuilder();

                            var seriesList = new List<EnregistrementSerieData>();

                            bool hasTitre = false;
                            bool hasRedactionMonographique = false;
                            bool hasOppDependantAsTitre = false;
                            // "Sn. Sq, "
                            string separatorN = ". ";
                            // "Sn. Sq (Sn. Sq) ; "
                            string separatorQ = ". ";
                            // The record's contents titles are taken by rank. Titles marked
                            // dependent join the title strings; the others go to zone 6.
                            foreach (var r in ertList.Where(r => r.IdEnregistrement == idEnregistrement && r.IsContenu).OrderBy(r => r.Rang))
                            {
                                hasRedactionMonographique = true;
                                int idRedactionTitre = r.Id;
                                var titre = titreNormeDictionary[idRedactionTitre] ?? EMPTY_TITRE;
                                string numerotation = r.Numerotation;
                                var rertla = ertlaLookup[idRedactionTitre];
                                var titreNormeRedaction = titre;
                                // The call passes true here. Forced mentions read from the row's
                                // XML are used only in the native string and in zone 6; sB always
                                // gets the calculated ones.
                                var mentionsCalculees = m_MentionsCalculeesFactory.BuildMentionsCalculees(rertla, ertla => ertla.FormeNominaleAuteur, true);
                                // display forced mentions but fall back on calculated if null
                                var mentionsForcees = EnregistrementUtils.MentionsFromXml(r.Mentions) ?? mentionsCalculees;

                                // A dependent contents title is written into both strings. sB gets
                                // the calculated mentions and snd the forced ones, unless
                                // MentionGlobaleOPP suppresses mentions on this title. The
                                // delimiter is placed before the first forced mention if nothing
                                // was appended after the leading title yet.
                                if (r.TitreDependant)
                                {
                                    hasOppDependantAsTitre = true;
                                    if (sB.Length != 0)
                                        sB.Append(separatorN);
                                    if (snd.Length != 0)
                                    {
                                        if (idxDelim == 0)
                                            idxDelim = snd.Length;
                                        snd.Append(separatorN);
                                    }
                                    sB.Append(titreNormeRedaction);
                                    snd.Append(titreNormeRedaction);
                                    if (r.MentionGlobaleOPP == false)
                                    {
                                        if (mentionsCalculees.Count > 0)
                                            sB.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentionsCalculees));
                                        if (mentionsForcees.Count > 0)
                                        {
                                            if (idxDelim == 0)
                                                idxDelim = snd.Length;
                                            snd.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentionsForcees));
                                        }
                                    }
                                    // separatorN depends on the title just written: ", " after a
                                    // numbered title, ". " otherwise. Example: dependent titles
                                    // "Tome" numbered "1" and then "Suite" give sB "Tome. 1,
                                    // Suite".
                                    if (numerotation.Length != 0)
                                    {
                                        sB.Append(". ").Append(numerotation);
                                        if (idxDelim == 0)
                                            idxDelim = snd.Length;
                                        snd.Append(". ").Append(numerotation);
                                        separatorN = ", ";
                                    }
                                    else
                                        separatorN = ". ";
                                }
                                else
                                {
                                    // A non-dependent contents title feeds zone 6 only, with its
                                    // forced mentions unless MentionGlobaleOPP is set.
                                    if (onlyContenusB.Length > 0)
                                        onlyContenusB.Append(separatorQ);

                                    onlyContenusB.Append(titreNormeRedaction);

                                    if (r.MentionGlobaleOPP == false && mentionsForcees.Count > 0)
                                    {
                                        onlyContenusB.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentionsForcees));
                                    }

                                    // In bracket style the number follows " ; " and entries are
                                    // joined by ") (", as in A ; 1) (B; only these inner joiners
                                    // are written here. Otherwise the number follows ". ", and the
                                    // next joiner is ", " after a numbered title and ". " after an
                                    // unnumbered one.
                                    if (IsbdZone6BracketSeparator)
                                    {
                                        // Il faudrait pouvoir séparer l'auteur du reste du titre
                                        // sur le séparateur " ; " pour le style Calipse.
                                        // Si ça devait arriver un jour, il faudrait créer un nouveau flag d'affichage car "Parenthèses" moins pertinent
                                        if (numerotation.Length != 0)
                                            onlyContenusB.Append(" ; ").Append(numerotation);

                                        separatorQ = ") (";
                                    }
                                    else
                                    {
                                        // Le titre
                                        if (numerotation.Length != 0)
                                        {
                                            onlyContenusB.Append(". ").Append(numerotation);
                                            separatorQ = ", ";
                                        }
                                        else
                                            separatorQ = ". ";
                                    }

                                }
                            }

                            // On calcule les informations de série depuis les PPV si il y a des oeuvres récupérées depuis revues, sinon depuis les contenus
                            if (ISBDZone6 != null || SerieDetails != null)
                            {
                                // With contents titles, zone 6 lists only the PPV series, and the
                                // other series are added to seriesList alone. Without contents
                                // titles, every series goes to zone 6, and the pass below adds
                                // nothing new because the PPV links are a subset of all links.
                                var lookup = hasRedactionMonographique ? idEnregistrementToLiaisonSerieAndIsPpvRevueDictionary : idEnregistrementToLiaisonSerieAndIsPpvDictionary;
                                var idsSeriesInZone6 = new HashSet<int>();
                                foreach (var l in lookup[idEnregistrement])
                                {
                                    idsSeriesInZone6.Add(l.IdSerie);
                                    // The dictionary indexer is used directly, so each IdSerie
                                    // reached here needs an entry.
                                    var serieData = idSerieToLocalSerieDataDictionary[l.IdSerie];

                                    // tomes etc.
                                    var enregistrementSerieData = new EnregistrementSerieData()
                                    {
                                        Serie = serieData,
                                        NumerosParties = l.GetNumerosParties(serieData.Parties)
                                    };

                                    seriesList.Add(enregistrementSerieData);

                                    if (onlyContenusB.Length != 0)
                                        onlyContenusB.Append(separatorQ);

                                    // Zone 6 gets the series title with its part numbers. It is
                                    // joined to the preceding contents titles or series with the
                                    // separator left by the previous entry.
                                    var titleZone6 = enregistrementSerieData.GetTitle(true, includeNumerosParties: true);
                                    onlyContenusB.Append(titleZone6);

                                    if (IsbdZone6BracketSeparator)
                                    {
                                        separatorQ = ") (";
                                    }
                                    else
                                    {
                                        // Outside bracket style, the next joiner is ", " after a
                                        // numbered part and ". " otherwise, as for contents
                                        // titles.
                                        separatorQ = string.IsNullOrEmpty(l.NumeroPartie) ? ". " : ", ";
                                    }


                                }

                                // A second pass over the other lookup adds unseen series to
                                // seriesList in rank order but not to the zone 6 text. For a
                                // record with contents titles, seriesList can therefore list more
                                // series than zone 6 shows.
                                var works = hasRedactionMonographique ? idEnregistrementToLiaisonSerieAndIsPpvDictionary : idEnregistrementToLiaisonSerieAndIsPpvRevueDictionary;
                                foreach (var l in works[idEnregistrement])
                                {
                                    if (!idsSeriesInZone6.Contains(l.IdSerie))
                                    {
                                        idsSeriesInZone6.Add(l.IdSerie);
                                        var serieData = idSerieToLocalSerieDataDictionary[l.IdSerie];

                                        // tomes etc.
                                        var enregistrementSerieData = new EnregistrementSerieData()
                                        {
                                            Serie = serieData,
                                            NumerosParties = l.GetNumerosParties(serieData.Parties)
                                        };

                                        seriesList.Add(enregistrementSerieData);
                                    }
                                }

                            }

                            // Que faire s'il y a des OPPs DEP et pas de redaction pour aider le fallback ?
                            // Test scenario: Rev 13469 with oeuvre J.O./UE in Serie (and mention A JOINDRE ?)
                            var hasOnlyOppDependantAsTitre = hasOppDependantAsTitre && !ertList.Any(r => r.IsContenu);

                            // Get Site > Référencement OPP
                            var redaction = ertList.Where(r => r.IdEnregistrement == idEnregistrement && r.IsContenu == false)
                                .OrderBy(r => r.Rang)
                                .FirstOrDefault();

                            // The first non-contents title by rank acts as the record's main
                            // title, and it may be a set title. A record with no such title gets
                            // no main-title part here.
                            if (redaction != null)
                            {
                                int idRedactionTitre = redaction.Id;
                                var titre = titreNormeDictionary[idRedactionTitre];
                                // hasTitre means the main title has a standardized form; a null
                                // value counts as missing.
                                hasTitre = titre != null;

                                // All this is for un-bracketed
                                if (hasTitre || hasOnlyOppDependantAsTitre || titreDependant == false)
                                {
                                    /* ATTENTION
                                     * Don't attempt to get a title from $redaction if $redaction is invalid.
                                     * Case Site = Biblio
                                     * Case Unimarc with no T010$d (but you can write DIVERS in product field)
                                     * Case Unimarc with T010$a (Revue)
                                     */
                                    if (titre == null && !hasOnlyOppDependantAsTitre && titreDependant == false)
                                    {
                                        // A record with no contents titles always shows a main
                                        // title, so a missing standardized title becomes the empty
                                        // title.
                                        titre = emptyTitre;
                                    }

                                    var redactionErtla = ertlaLookup[idRedactionTitre];
                                    var mentionsCalculees = m_MentionsCalculeesFactory.BuildMentionsCalculees(
                                        redactionErtla, ertla => ertla.FormeNominaleAuteur, true); // Doit obligatoirement appeler la factory ! (les mentions sont modifiées)

                                    var mentionsForcees = EnregistrementUtils.MentionsFromXml(redaction.Mentions) ?? mentionsCalculees;
                                    // When a title is present, it is joined after any dependent
                                    // contents titles already written, using the separator those
                                    // titles left.
                                    if (titre != null)
                                    {
                                        if (sB.Length != 0)
                                            sB.Append(separatorN);
                                        if (snd.Length != 0)
                                        {
                                            if (idxDelim == 0)
                                                idxDelim = snd.Length;
                                            snd.Append(separatorN);
                                        }
                                        sB.Append(titre);
                                        snd.Append(titre);
                                    }

                                    // Mentions follow the main title. Calculated mentions go to
                                    // sB, and forced mentions (or the calculated ones when none
                                    // are stored) go to snd. The delimiter of snd is placed before
                                    // these mentions if it is still unset.
                                    if (mentionsCalculees.Count > 0)
                                        sB.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentionsCalculees));
                                    if (mentionsForcees.Count > 0)
                                    {
                                        if (idxDelim == 0)
                                            idxDelim = snd.Length;
                                        snd.Append(" / ").Append(MentionsCalculeesFactory.MentionsToString(mentionsForcees));
                                    }
                                }
                            }

                            // redaction part of 7_4
                            if (titreDependant && (!(hasTitre || hasOnlyOppDependantAsTitre) || ISBDZone7_4 != null))
                            {
                                // Only the record's contents titles are taken, by rank.
                                // titreDependant guarantees that there is at least one.
                                var redactionGroupe = ertList.Where(r => r.IdEnregistrement == idEnregistrement && r.IsContenu).OrderBy(r => r.Rang).ToList();
                                string only7_4content;
                                // With a usable main title, the contents titles go only to zone
                                // 7.4, as the full list. The list is built natively when the first
                                // title starts a new group, and from the authors otherwise.
                                if (hasTitre || hasOnlyOppDependantAsTitre)
                                {
                                    if (ISBDZone7_4 != null)
                                    {
                                        // redactionGroupe is not empty here: titreDependant
                                        // implies that this record has at least one contents title.
                                        if (redactionGroupe[0].NouveauGroupe)
                                            only7_4content = BuildTitrailleContenuNative(redactionGroupe, 0, redactionGroupe.Count, false, useQuotes: true, titreNormeDictionary: titreNormeDictionary);
                                        else
                                            only7_4content = BuildTitrailleContenuCalculee(redactionGroupe, 0, redactionGroupe.Count, false, true, ertlaLookup, titreNormeDictionary, ertla => ertla.FormeNominaleAuteur);

                                        ISBDZone7_4.Add(idEnregistrement, "Contient : " + only7_4content);
                                    }

                                }
                                else
                                {
                                    // Without a usable main title, up to three contents titles
                                    // stand in for it. maxCount starts as the number of dependent
                                    // contents titles.
                                    int maxCount = redactionGroupe.Count(r => r.TitreDependant);

                                    List<Enregistrement_RedactionTitre> rgToShow;
                                    // With no dependent title, every contents title is a candidate
                                    // and at most the first three are shown.
                                    if (maxCount == 0)
                                    {
                                        rgToShow = redactionGroupe;
                                        maxCount = Math.Min(redactionGroupe.Count, 3);
                                    }
                                    else
                                    {
                                        // The dependent titles come first, then the other contents
                                        // titles, each title once.
                                        rgToShow = redactionGroupe.Where(r => r.TitreDependant || r.IsContenu == false)
                                        .Concat(redactionGroupe.Where(r => r.IsContenu && !r.TitreDependant))
                                        .ToList();
                                        if (maxCount > 3) maxCount = 3;
                                    }
                                    // Example: five contents titles, two of them dependent.
                                    // rgToShow holds the two dependent titles and then the other
                                    // three, maxCount is 2 and hasMore is true, so sB gets the two
                                    // dependent titles and zone 7.4 the remaining three. With two
                                    // titles and none dependent, maxCount is 2 and hasMore is
                                    // false.
                                    var hasMore = rgToShow.Count > maxCount;

                                    var betterOnlyRedaction = BuildTitrailleContenuCalculee(
                                        rgToShow,
                                        0,
                                        maxCount,
                                        false,
                                        false,
                                        ertlaLookup,
                                        titreNormeDictionary,
                                        ertla => ertla.FormeNominaleAuteur);

                                    // The native string uses the native builder only when the
                                    // first shown title starts a new group. Otherwise both strings
                                    // get the same calculated text.
                                    var unsuitedOnlyRedaction = rgToShow[0].NouveauGroupe
                                        ? BuildTitrailleContenuNative(rgToShow, from: 0, to: maxCount, appendDots: false, useQuotes: false, titreNormeDictionary: titreNormeDictionary)
                                        : betterOnlyRedaction;

                                    if (sB.Length != 0)
                                        sB.Append(separatorN);
                                    if (snd.Length != 0)
                                    {
                                        if (idxDelim == 0)
                                            idxDelim = snd.Length;
                                        snd.Append(separatorN);
                                    }
                                    sB.Append(betterOnlyRedaction);
                                    snd.Append(unsuitedOnlyRedaction);

                                    if (ISBDZone7_4 != null)
                                    {
                                        if (hasMore)
                                        {
                                            string maximizedContent;
                                            // The remainder runs from maxCount to the end of
                                            // rgToShow, whose length equals that of
                                            // redactionGroupe. It is prefixed "Contient aussi"
                                            // rather than "Contient".
                                            if (rgToShow[0].NouveauGroupe)
                                                maximizedContent = BuildTitrailleContenuNative(rgToShow, from: maxCount, to: redactionGroupe.Count, appendDots: false, useQuotes: true, titreNormeDictionary: titreNormeDictionary);
                                            else
                                                maximizedContent = BuildTitrailleContenuCalculee(rgToShow, maxCount, redactionGroupe.Count, false, true, ertlaLookup, titreNormeDictionary, ertla => ertla.FormeNominaleAuteur);

                                            ISBDZone7_4.Add(idEnregistrement, "Contient aussi : " + maximizedContent);
                                        }
                                        else
                                        {
                                            // Zone 7.4 gets an empty entry when every contents
                                            // title was already shown. Every path through this
                                            // branch adds exactly one zone 7.4 entry for the
                                            // record when zone 7.4 is requested.
                                            ISBDZone7_4.Add(idEnregistrement, "");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (ISBDZone7_4 != null)
                                {
                                    ISBDZone7_4.Add(idEnregistrement, "");
                                }
                            }

                            if (TitrailleCalculee != null)
                                TitrailleCalculee.Add(idEnregistrement, sB.ToString());

                            // When no separator or mention was written after the leading title,
                            // the delimiter is the full length of snd, so the whole native title
                            // counts as its leading part.
                            if (idxDelim == 0)
                                idxDelim = snd.Length;

                            if (TitrailleNative != null)
                                TitrailleNative.Add(idEnregistrement, Tuple.Create<string, int>(snd.ToString(), idxDelim));

                            if (ISBDZone6 != null)
                                ISBDZone6.Add(idEnregistrement, onlyContenusB.ToString());

                            if (SerieDetails != null)
                                SerieDetails.Add(idEnregistrement, seriesList);

                            // The flag is added without a null check, so HasOppDependantAsTitre
                            // must be allocated whenever this loop runs.
                            HasOppDependantAsTitre.Add(idEnregistrement, hasOnlyOppDependantAsTitre);


                        }
                        else if (isRevue)
                        {
                            // Issues: the contents titles, joined with their numbers, come before
                            // the issue's own title, except in the principal-title case.
                            StringBuilder sB = new StringBuilder();
                            int idxDelim = 0;
                            // "Sn. Sq "
                            string titresContenusRevue = null;
                            string nextSeparator = null;
                            foreach (var r in ertList.Where(r => r.IdEnregistrement == idEnregistrement && r.IsContenu).OrderBy(r => r.Rang))
                            {
                                int idRedactionTitre = r.Id;
                                var titre = titreNormeDictionary[idRedactionTitre];
                                // titresContenusRevue joins the contents titles of the issue, and
                                // nextSeparator holds the separator that the next title needs. A null
                                // standardized title is joined as an empty string.
                                if (titresContenusRevue == null)
                                    titresContenusRevue = titre;
                                else
                                    titresContenusRevue = string.Concat(titresContenusRevue, nextSeparator, titre);

                                string numerotation = r.Numerotation;
                                // The separator depends on the title just joined: ", " after a
                                // numbered title and ". " after an unnumbered one. Example:
                                // "Dossier" numbered "3" and then "Entretien" give "Dossier. 3,
                                // Entretien".
                                if (numerotation.Length == 0)
                                    nextSeparator = ". ";
                                else
                                {
                                    titresContenusRevue = string.Concat(titresContenusRevue, ". ", numerotation);
                                    nextSeparator = ", ";
                                }
                            }
                            // With no contents titles, the joined text stays null and is replaced
                            // by the empty title.
                            titresContenusRevue = titresContenusRevue ?? EMPTY_TITRE;

                            // Single throws unless the issue has exactly one title of the
                            // issue-title nature.
                            var ertTitreRevue =
                                ertList.Single(
                                    r =>
                                        r.IdEnregistrement == idEnregistrement &&
                                        r.IdRedactionTitreNature == RedactionTitreNature.TitleRevue);

                            var titreRevueDetails = TitreCalipseUtils.TitreRevueDetailsFromXml(ertTitreRevue.Titre);
                            // In the principal-title case, the contents titles are left out of the
                            // title string and appear only in zone 7.10, as a special-issue label.
                            if (!titreRevueDetails.IsTitrePrincipalCase)
                                sB.Append(titresContenusRevue);

                            if (ISBDZone7_10 != null)
                            {
                                var isbdZone7_10Builder = new StringBuilder();
                                if (titreRevueDetails.IsTitrePrincipalCase)
                                {
                                    if (isbdZone7_10Builder.Length > 0)
                                        isbdZone7_10Builder.Append(". - ");
                                    isbdZone7_10Builder.AppendFormat("N° spécial: {0}", titresContenusRevue);
                                }
                                // The zone 7_10 loop below skips issues, so this value is kept.
                                ISBDZone7_10[idEnregistrement] = isbdZone7_10Builder.ToString();
                            }

                            // The delimiter falls at the end of the contents text. If that text is
                            // empty, the delimiter stays 0, and TitreNorme can still set it
                            // through ref.
                            if (idxDelim == 0) idxDelim = sB.Length;

                            // On teste cela pour le cas "Nouveau numéro exceptionnel rotatif" qui a un aspect
                            // unique... En fait, le bon contrôle serait sans doute de vérifier s'il y a des TitreDetails rattachés à des numéros
                            // donnés, gérés comme des attributs rattachés à une structure de numéros, au lieu de les gérer comme une liste groupée
                            // sans point d'attachement défini
                            if (!titreRevueDetails.IsTitrePrincipalCase && titreRevueDetails.GroupeDeTitresList.Any()
                                && titreRevueDetails.GroupeDeTitresList.First().TitreDetails.Any()
                                && !titreRevueDetails.GroupeDeTitresList.First().TitreDetails.First().IsEmpty())

                                sB.Append(nextSeparator);

                            // TitreNorme appends the issue title and can set idxDelim through ref.
                            // When there are no contents titles, the null nextSeparator appended
                            // before it adds nothing.
                            sB.Append(titreRevueDetails.TitreNorme(ref idxDelim));

                            if (idxDelim == 0) idxDelim = sB.Length;

                            string titleStr = sB.ToString();
                            // Issues write these two outputs through the indexer instead of Add,
                            // so an existing entry is replaced rather than causing an exception.
                            if (TitrailleCalculee != null)
                            {
                                TitrailleCalculee[idEnregistrement] = titleStr;
                            }

                            if (TitrailleNative != null)
                                TitrailleNative[idEnregistrement] = Tuple.Create<string, int>(titleStr, idxDelim);

                            // Issues have no zone 6, series details or zone 7.4, so they get empty
                            // or null entries and each requested output still holds one entry per
                            // record.
                            if (ISBDZone6 != null)
                                ISBDZone6.Add(idEnregistrement, "");

                            if (SerieDetails != null)
                                SerieDetails.Add(idEnregistrement, null);

                            if (ISBDZone7_4 != null)
                                ISBDZone7_4.Add(idEnregistrement, "");

                            HasOppDependantAsTitre.Add(idEnregistrement, false);
                        }
                        else
                        {
                            // Products: Single throws unless the record has exactly one product
                            // title, and that title's XML gives the title text.
                            var redac = ertList.Single(r => r.IdEnregistrement == idEnregistrement && r.IsProduit);

                            var idx = 0;

                            // The parser sets idx through ref. Unlike the other paths, idx is not
                            // replaced by the title length when it stays 0.
                            var titre = SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers.TitreCalipseUtils.TitreNormeFromTitreDetailsXml(redac.Titre, ref idx)
                                ?? emptyTitre;

                            // Ugly code inspired from above
                            // (cf SynoVex.Welnolia.Refonte.Website.Code.Data.Services.WelnoliaServices.AddCalculTitrailleForRedactionProduit)
                            if (TitrailleCalculee != null)
                                TitrailleCalculee.Add(idEnregistrement, titre);

                            if (TitrailleNative != null)
                                TitrailleNative.Add(idEnregistrement, Tuple.Create<string, int>(titre, idx));

                            if (ISBDZone6 != null)
                                ISBDZone6.Add(idEnregistrement, "");

                            if (SerieDetails != null)
                                SerieDetails.Add(idEnregistrement, null);

                            if (ISBDZone7_4 != null)
                                ISBDZone7_4.Add(idEnregistrement, "");

                            // Add throws if zone 7.10 already holds this record. The value written
                            // here is replaced after the loop, as for every non-issue record.
                            if (ISBDZone7_10 != null)
                                ISBDZone7_10.Add(idEnregistrement, "");

                            HasOppDependantAsTitre.Add(idEnregistrement, false);
                        }
                    }
                }


                // This runs after the main loop and overwrites any zone 7_10 text written by the
                // product branch; issues keep the special-issue text written in their branch.
                if (ISBDZone7_10 != null)
                {
                    // The indexer writes an entry for every non-issue id in idsEnregistrement,
                    // including ids absent from the redaction dictionary, and does not throw on
                    // existing keys.
                    var idsHorsRevue = idsEnregistrement.Where(id => !IdsRevue.Contains(id));
                    if (null == SerieDetails)
                    {
                        foreach (int idEnregistrement in idsHorsRevue)
                        {
                            ISBDZone7_10[idEnregistrement] = "";
                        }
                    }
                    else
                    {
                        foreach (int idEnregistrement in idsHorsRevue)
                        {
                            // GetCollectionsPrincipales is used only when SerieDetails was
                            // requested; otherwise every record but an issue gets "".
                            ISBDZone7_10[idEnregistrement] = GetCollectionsPrincipales(idEnregistrement);
                        }
                    }
                }

                // AccesAuteurs
                {
                    if (AccesAuteurs != null)
                    {
                        foreach (var idEnregistrement in idsEnregistrement)
                        {
                            // The main title's authors (neither a set nor a content title), as the
                            // validated path takes the main work's. A record with no main title gives
                            // 0 and an empty author list.
                            var idRedactionTitre = IdTitrePrincipal(ertList.Where(r => r.IdEnregistrement == idEnregistrement));
                            if (idRedactionTitre == 0)
                            {
                                AccesAuteurs[idEnregistrement] = new List<EnregistrementData.LocalAuteurData>();
                            }
                            else
                            {
                                // GetLocalAuteurData receives the main title's author links in
                                // rank order from the lookup.
                                AccesAuteurs[idEnregistrement] = GetLocalAuteurData(ertlaLookup[idRedactionTitre]);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>The record's main redaction title (neither a set nor a content title, the first by rank), or 0.</summary>
        public static int IdTitrePrincipal(IEnumerable<Enregistrement_RedactionTitre> titres)
        {
            // Titles that are neither set titles nor contents titles are ordered by rank, and the
            // first Id is taken. FirstOrDefault on int yields 0 for an empty sequence, and OrderBy
            // keeps source order for equal ranks.
            return titres.Where(r => !r.IsOpp && !r.IsContenu).OrderBy(r => r.Rang).Select(r => r.Id).FirstOrDefault();
        }
    }
}
