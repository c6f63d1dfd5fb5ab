/*
 * Builds the title strings for recordings whose root is a journal, one pass per entry of the
 * recording-to-revue dictionary. It first loads the revue series links and their titles and, only
 * when zone 6 or series details are asked for, the collection and catalogue-section links with
 * their local series data. For each recording, the revue series names and part numbers form a
 * leading title, then the "g", "t" and "m" elements of the revue XML title are appended, and the
 * collections are joined into zone 6. Each result is stored only in those output dictionaries that
 * are non-null.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using Enregistrement_LiaisonSerie = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_LiaisonSerie;
using Enregistrement_RacineEditorialeRevue = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_RacineEditorialeRevue;
using SingleTitre = SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails.SingleTitre;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        private void GenerateForRevues(List<int> idsEnregistrement, Dictionary<int, Enregistrement_RacineEditorialeRevue> idEnregistrementToRevueDictionary)
        {
            // Authors are computed only when one of the two author outputs is wanted.
            if (AccesAuteurs != null || SearchIdAuteurs != null)
            {
                GenerateAuteursForRevues(idEnregistrementToRevueDictionary);
            }
            // A series counts as a revue when its own category is the revue category or, when that
            // category is null, when the linked ObvoLio series has the revue category. Ordering by
            // IdEnregistrement then Rang keeps each lookup group in rank order, which sets the
            // order of the joined series titles below.
            var liaisons = m_RefonteDataContext.Enregistrement_LiaisonSerie
                .Where(els => idsEnregistrement.Contains(els.IdEnregistrement) && (els.Serie_Serie.Serie_Fiche.IdCategorie == Constants.Serie.Categorie.IdRevue || !els.Serie_Serie.Serie_Fiche.IdCategorie.HasValue && els.Serie_Serie.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie == Constants.Serie.Categorie.IdRevue))
                .OrderBy(els => els.IdEnregistrement)
                .ThenBy(els => els.Rang)
                .ToLookup(els => els.IdEnregistrement);
            // Titles are fetched once for all distinct series across every recording, not per
            // recording.
            var idsSeries = liaisons.SelectMany(g => g.Select(els => els.IdSerie)).Distinct().ToList();
            var serieDetails = GetSerieRevueTitresDict(idsSeries);
            ILookup<int, Enregistrement_LiaisonSerie> detailsLookup = null;
            IDictionary<int, LocalSerieData> serieLocalDetails = null;
            // This query and lookup are built only under this condition, and details is read only
            // under the same condition, so detailsLookup is never dereferenced while null.
            if (ISBDZone6 != null || SerieDetails != null)
            {
                // Same category fallback as above, but keeping collection and catalogue-section
                // series for zone 6 and the series details.
                var liaisonsCollections = (from els in m_RefonteDataContext.Enregistrement_LiaisonSerie
                                 let idCategorie = els.Serie_Serie.Serie_Fiche.IdCategorie.HasValue
                                     ? els.Serie_Serie.Serie_Fiche.IdCategorie
                                     : (byte?)els.Serie_Serie.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie
                                 where idsEnregistrement.Contains(els.IdEnregistrement) && (idCategorie == Constants.Serie.Categorie.IdCollection || idCategorie == Constants.Serie.Categorie.IdSectionCatalogue)
                                 orderby els.IdEnregistrement, els.Rang
                                 select els).ToList();
                detailsLookup = liaisonsCollections.ToLookup(x => x.IdEnregistrement);
                serieLocalDetails = SerieDataService.GetLocalSerieData(liaisonsCollections.Select(x => x.IdSerie).Distinct().ToList(), m_RefonteDataContext, NeedsSerieDetails);
            }
            foreach (var kvp in idEnregistrementToRevueDictionary)
            {
                var isbdSb = new StringBuilder();
                var sortTitres = new List<string>();
                var searchTitres = new List<string>();
                var normSb = new StringBuilder();
                // Records the first non-zero length of normSb, taken before any "m" mention is
                // appended, and falls back to the full length at the end.
                int normParenthesisLength = 0; //longueur de la partie entre parenthèses (normées ou mesures) pour calque
                var zone6Sb = new StringBuilder();
                const string zone6SeparatorFirst = ". ";
                var serieDataForSerieDetails = new List<EnregistrementSerieData>();
                var zone6Separator = zone6SeparatorFirst;
                var idEnregistrement = kvp.Key;
                var revue = kvp.Value;
                string zone1Separator = null;
                string zone7Separator1_10 = null;
                // Stays null unless BlocTitreDetails is requested, so every later Add on it is
                // guarded.
                var blocTitreDataList = BlocTitreDetails == null ? null : new List<BlocTitreDetailData>();
                // Only the first "g" group decides the special-issue case. A Titre with no "g"
                // element, or whose first one has no "tg" attribute, is not a special issue.
                bool isSpecialEdition =
                    revue.Titre != null &&
                    revue.Titre.Elements("g").FirstOrDefault()?.Attribute("tg")?.Value.StartsWith("TP") == true;
                // The lookup indexer returns an empty sequence for a recording with no collection
                // links.
                var details = ISBDZone6 != null || SerieDetails != null ? detailsLookup[idEnregistrement] : null;
                var detailsDetailed = TitrailleDetails == null
                    ? null
                    : new TitrailleDetails { Categorie = CategorieEnregistrement.Revue };
                SerieTitres serieTitre;
                foreach (var liaison in liaisons[idEnregistrement])
                {
                    // Expects serieDetails to hold an entry for every series id collected above.
                    serieTitre = serieDetails[liaison.IdSerie];
                    string tomaison = liaison.NumeroPartie;

                    // zone7Separator1_10 holds the separator chosen after the previous series: ".
                    // " when it had no part number, ", " when it had one. Trace: series A with
                    // NumeroPartie "12", then B with none, gives "A. 12, B", and leaves ". " for
                    // whatever follows.
                    if (zone1Separator == null)
                    {
                        zone1Separator = serieTitre.Titre;
                        sortTitres.AddRange(serieTitre.SortTitreList);
                        searchTitres.AddRange(serieTitre.SearchTitreList);
                    }
                    else
                    {
                        zone1Separator += zone7Separator1_10 + serieTitre.Titre;
                        sortTitres.AddRange(serieTitre.SortTitreList);
                        searchTitres.AddRange(serieTitre.SearchTitreList);
                    }

                    // An empty or null NumeroPartie leaves only the title.
                    if (string.IsNullOrEmpty(tomaison))
                        zone7Separator1_10 = zone6SeparatorFirst;
                    else
                    {
                        zone1Separator += zone6SeparatorFirst + tomaison;
                        sortTitres.Add(tomaison);
                        searchTitres.Add(tomaison);
                        zone7Separator1_10 = ", ";
                    }
                    if (blocTitreDataList != null)
                    {
                        // One block per revue series, flagged IsSerieRevue, carrying the series
                        // title without its part number.
                        blocTitreDataList.Add(new BlocTitreDetailData
                        {
                            IdBlocTitre = EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Serie, liaison.IdSerie),
                            IsTitreEnsemble = false,
                            IsTitreDependant = false,
                            IsTitreContenu = false,
                            IsNouveauGroupe = false,
                            IdTypeTitre = 0,
                            IdOeuvre = null,
                            IsSerieRevue = true,
                            IsRevue = false,
                            IsProduit = false,
                            TitreLocal = serieTitre.Titre,
                            MentionsLocales = null,
                            IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet
                        });
                    }
                }
                // With no revue series link, the leading title is EMPTY_TITRE and
                // zone7Separator1_10 is still null.
                zone1Separator = zone1Separator ?? EMPTY_TITRE;
                // For a special issue the series string is kept out of the ISBD and normed titles
                // and goes only to zone 7-10, and the first group starts with no separator.
                if (isSpecialEdition)
                {
                    zone6Separator = "";
                }
                else
                {
                    isbdSb.Append(zone1Separator);
                    normSb.Append(zone1Separator);
                    // The separator left by the last series joins it to the first group title;
                    // when there was no series it is null, and StringBuilder appends nothing for a
                    // null string.
                    zone6Separator = zone7Separator1_10;
                }

                if (ISBDZone7_10 != null)
                {
                    // Non-special issues get an empty zone 7-10 entry, and the indexer overwrites
                    // any existing value instead of throwing.
                    ISBDZone7_10[idEnregistrement] =
                        isSpecialEdition ? "N° spécial: " + zone1Separator : "";
                }

                // une revue peut ne pas déclarer de titre associé ex:idEnregistrement 102020 (sans doute une erreur de saisie)
                if (revue.Titre != null)
                {
                    if (detailsDetailed != null)
                    {
                        // Without a Titre, the details object carries only its Categorie.
                        detailsDetailed.TitreRevueDetails = TitreCalipseUtils.TitreRevueDetailsFromXml(revue.Titre);
                    }
                    foreach (XElement gEl in revue.Titre.Elements("g"))
                    {
                        var isbdIsbdSbG = new StringBuilder();
                        var isbdNormSbG = new StringBuilder();
                        // Reset per group: the first non-empty title gets no prefix, later ones ".
                        // ", while parallel titles marked by a "tpa" attribute always get " = ".
                        string titleIsbdSeparator = "";
                        bool gIsSet = false;
                        bool gHasCachedValueForNorm = false;
                        //Boucle sur les titres du groups
                        foreach (var tEl in gEl.Elements("t"))
                        {
                            SingleTitre singleTitre = TitreCalipseUtils.SingleTitreFromXml(tEl);
                            var isTitreParallel = tEl.Attribute("tpa") != null;
                            // Empty titles are skipped entirely, so they add no separator and do
                            // not mark the group as set.
                            if (!singleTitre.IsEmpty())
                            {
                                gIsSet = true;
                                // True when any title of the group has a non-blank TermeCache,
                                // meaning its normed form differs from the ISBD one.
                                gHasCachedValueForNorm |= !string.IsNullOrWhiteSpace(singleTitre.TermeCache);
                                if (isTitreParallel)
                                {
                                    isbdIsbdSbG.Append(" = ");
                                    isbdNormSbG.Append(" = ");
                                }
                                else
                                {
                                    isbdIsbdSbG.Append(titleIsbdSeparator);
                                    isbdNormSbG.Append(titleIsbdSeparator);
                                }
                                // The length returned through the ref parameter is discarded.
                                int dummy = 0;
                                singleTitre.TitreNorme(isbdIsbdSbG, ref dummy, false);
                                singleTitre.TitreNorme(isbdNormSbG, ref dummy, true);
                                singleTitre.SortTitres(sortTitres);
                                titleIsbdSeparator = ". ";
                            }
                        }
                        if (gIsSet)
                        {
                            var isbdIsbdS = isbdIsbdSbG.ToString();
                            isbdSb.Append(zone6Separator).Append(isbdIsbdS);
                            // normSb receives the ISBD form of the group; the normed form is used
                            // only as an extra search title.
                            normSb.Append(zone6Separator).Append(isbdIsbdS);
                            // ajoute le titre au searchTitres
                            searchTitres.Add(isbdIsbdS); //isbd
                            if (gHasCachedValueForNorm) //la valeur mise à jour est différente de celle de isbd qu'on y a déjà ajouté
                            {
                                searchTitres.Add(isbdNormSbG.ToString()); //norm
                            }
                        }
                        // The first time normSb is non-empty after a group's titles, its length is
                        // frozen here, so later groups and mentions fall outside it.
                        if (normParenthesisLength == 0) normParenthesisLength = normSb.Length;
                        // After the first group, every later group is joined with ". ".
                        zone6Separator = ". ";

                        //Boucle sur les "m" du groups
                        titleIsbdSeparator = " / ";
                        foreach (var mEl in gEl.Elements("m"))
                        {
                            if (normParenthesisLength == 0) normParenthesisLength = normSb.Length;
                            normSb.Append(titleIsbdSeparator).Append(mEl.Value);
                            titleIsbdSeparator = " ; ";
                        }
                    }
                }

                if (blocTitreDataList != null)
                {
                    // The revue's own block comes after its series blocks and holds the full
                    // normed title, mentions included.
                    blocTitreDataList.Add(new BlocTitreDetailData
                    {
                        IdBlocTitre = EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Revue, idEnregistrement),
                        IsTitreEnsemble = false,
                        IsTitreDependant = false,
                        IsTitreContenu = false,
                        IsNouveauGroupe = false,
                        IdTypeTitre = 0,
                        IdOeuvre = null,
                        IsSerieRevue = false,
                        IsRevue = true,
                        IsProduit = false,
                        TitreLocal = normSb.ToString(),
                        MentionsLocales = null,
                        IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet
                    });
                }
                if (ListTitre != null)
                {
                    // Dictionary.Add throws on a key already present, so each recording must be
                    // absent from these outputs before the call.
                    ListTitre.Add(idEnregistrement, isbdSb.ToString());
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
                    TitrailleCalculee.Add(idEnregistrement, normSb.ToString());
                }
                // A recording whose normSb never became non-empty earlier gets the final length,
                // which may be 0.
                if (normParenthesisLength == 0) normParenthesisLength = normSb.Length;
                if (TitrailleNative != null)
                {
                    TitrailleNative.Add(idEnregistrement, new Tuple<string, int>(normSb.ToString(), normParenthesisLength));
                }
                if (TitrailleDetails != null)
                {
                    TitrailleDetails.Add(idEnregistrement, detailsDetailed);
                }
                if (ISBDZone6 != null || SerieDetails != null)
                {
                    var doneSeries = new HashSet<int>();
                    // Iterates collections in rank order because the query ordered them by Rang.
                    foreach (var serie in details)
                    {
                        // Expects GetLocalSerieData to return an entry for every collection id
                        // passed to it.
                        var localData = serieLocalDetails[serie.IdSerie];
                        // When ForLH is set, catalogue sections are left out of zone 6 and the
                        // series details.
                        if (ForLH && localData.IdCategorie == Constants.Serie.Categorie.IdSectionCatalogue)
                        {
                            continue;
                        }

                        doneSeries.Add(serie.IdSerie);

                        var serieData = new EnregistrementSerieData
                        {
                            Serie = localData,
                            NumerosParties = serie.GetNumerosParties(localData.Parties)
                        };
                        serieDataForSerieDetails.Add(serieData);

                        var title = serieData.GetTitle(true, true, true);
                        searchTitres.Add(title);

                        // The separator is written only between entries, so the value left from
                        // the title loop is never written here.
                        if (zone6Sb.Length > 0)
                        {
                            zone6Sb.Append(zone6Separator);
                        }
                        zone6Sb.Append(title);

                        // The separator is chosen after each collection for the one that follows:
                        // ") (" in bracket mode, otherwise ", " after a collection with a part
                        // number and ". " after one without.
                        if (IsbdZone6BracketSeparator)
                        {
                            zone6Separator = ") (";
                        }
                        else if (!string.IsNullOrEmpty(serie.NumeroPartie))
                        {
                            zone6Separator = ", ";
                        }
                        else
                        {
                            zone6Separator = ". ";
                        }
                    }
                }
                if (ISBDZone6 != null)
                {
                    ISBDZone6.Add(idEnregistrement, zone6Sb.ToString());
                }
                if (SerieDetails != null)
                {
                    SerieDetails.Add(idEnregistrement, serieDataForSerieDetails);
                }

                if (ISBDZone7_4 != null)
                {
                    // Revues always get an empty zone 7-4 entry.
                    ISBDZone7_4.Add(idEnregistrement, ""); // attribut non utilisé pour l'instant par les revue
                }
                if (BlocTitreDetails != null)
                {
                    BlocTitreDetails.Add(idEnregistrement, blocTitreDataList);
                }
            }
        }
    }
}
