/*
 * Builds titles, sort and search keys, author lists, series text and title-block entries for
 * "produit" records, mostly from the records they contain. GenerateForProduits loads the contents
 * of every record in one query through GetElementContenuList. It runs a second
 * EnregistrementTitrailleFactory over the distinct content ids and, when series output is
 * requested, loads the series links. It then walks the produits and fills each output dictionary
 * of this factory that is non-null, reading the contents' results from the nested factory. That
 * nested factory must have finished Generate before the loop reads its dictionaries.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        /// <summary>
        /// Fills the outputs for each key of the dictionary. The title comes from the produit's own
        /// title XML when the produit is Significatif and that XML parses; otherwise it is built
        /// from the first three contents in Rang order. Contents and series are loaded for
        /// idsEnregistrement, so a key absent from that list gets no contents and no series.
        /// </summary>
        private void GenerateForProduits(
            List<int> idsEnregistrement,
            Dictionary<int, Enregistrement_RacineEditorialeProduit> idEnregistrementToProduitDictionary)
        {
            // Stays null when no record has a content id. Every later use sits inside a loop or
            // projection over one produit's content ids, which are then empty, so it is not
            // dereferenced in that case.
            EnregistrementTitrailleFactory enregistrementsContenusSameFamilleTitrailleFactory = null;
            var elementContenuList = GetElementContenuList(idsEnregistrement, m_RefonteDataContext);

            // ToLookup keeps the list order, so each produit's contents come out in Rang order. A
            // produit without contents gets an empty sequence rather than a missing key.
            var groupedElementContenus = elementContenuList.ToLookup(x => x.IdEnregistrement);

            #region Contenus

            // Contents are kept whatever their IsSameFamille flag. Distinct makes an id shared by
            // several produits go through the nested factory once.
            List<int> idsContenus = elementContenuList.Where(ec => ec.IdIsuContenu.HasValue).Select(ec => ec.IdIsuContenu.Value).Distinct().ToList();
            if (idsContenus.Count > 0)
            {
                enregistrementsContenusSameFamilleTitrailleFactory = new EnregistrementTitrailleFactory(idsContenus, m_PreferRedaction, m_MentionsCalculeesFactory, m_RefonteDataContext, m_SkipCache);
                // The nested factory always produces native titraille; its other needs copy this
                // factory's own.
                enregistrementsContenusSameFamilleTitrailleFactory.NeedTitrailleNative = true;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedTitrailleDetails = NeedTitrailleDetails;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedListTitre = NeedListTitre;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedSortTitres = NeedSortTitres;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedAccesAuteurs = NeedAccesAuteurs;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedSearchIdAuteurs = NeedSearchIdAuteurs;
                enregistrementsContenusSameFamilleTitrailleFactory.NeedSearchTitres = NeedSearchTitres;
                // Must complete before the loop, which reads the nested factory's ListTitre,
                // SortTitres, SearchTitres, TitrailleDetails, AccesAuteurs and SearchIdAuteurs.
                enregistrementsContenusSameFamilleTitrailleFactory.Generate();
            }

            #endregion Contenus

            #region Produits Liaisons Series

            ILookup<int, Enregistrement_LiaisonSerie> liaisonsSerie = null;
            IDictionary<int, SynoVex.Welnolia.Refonte.DataContracts.Data.Serie.LocalSerieData> localSeriesData = null;
            // Both stay null unless zone 6 or series details are requested; the per-produit series
            // section tests the same condition before reading them.
            if (ISBDZone6 != null || SerieDetails != null)
            {
                // Ordering by Rang makes zone 6 and SerieDetails list each produit's series in
                // link order.
                var liaisonsSerieList = m_RefonteDataContext.Enregistrement_LiaisonSerie
                    .Where(els => idsEnregistrement.Contains(els.IdEnregistrement))
                        .OrderBy(els => els.IdEnregistrement)
                        .ThenBy(els => els.Rang).ToList();
                liaisonsSerie = liaisonsSerieList.ToLookup(els => els.IdEnregistrement);

                List<int> seriesIds = liaisonsSerieList.Select(els => els.IdSerie).Distinct().ToList();
                // One call for all distinct series of the batch; the loop then looks each series
                // up by IdSerie.
                localSeriesData = SerieDataService.GetLocalSerieData(seriesIds, m_RefonteDataContext, NeedsSerieDetails);
            }

            #endregion Produits Liaisons Series

            foreach (var produitKvp in idEnregistrementToProduitDictionary)
            {
                var idEnregistrement = produitKvp.Key;
                var produit = produitKvp.Value;

                #region Titraille Calculée

                string titre = null;
                string titraille;
                int titrailleMentionLength = 0;

                List<string> searchTitres;
                List<string> sortTitres = null;
                TitrailleDetails titrailleDetails = null;

                if (TitrailleDetails != null)
                {
                    titrailleDetails = new TitrailleDetails { Categorie = CategorieEnregistrement.Produit };
                }

                string titrailleContenusGrouped;

                var idsContenu = groupedElementContenus[idEnregistrement]
                    .Where(ec => ec.IdIsuContenu.HasValue)
                    .Select(ec => ec.IdIsuContenu.Value).ToList();

                // Starts at 0 and is passed by ref. It only reaches titrailleMentionLength in the
                // Significatif branch.
                int titreMentionLength = titrailleMentionLength;
                // Also yields the produit's own search and sort keys. When the XML is invalid,
                // searchTitres is replaced just below by an empty list because later code appends
                // to it.
                bool titreIsValide = TitreCalipseUtils.TitresFromTitreDetailsXml(produit.Titre, out titre, ref titreMentionLength, out searchTitres, out sortTitres);

                if (!titreIsValide)
                {
                    searchTitres = new List<string>();
                }


                // Example: a Significatif produit with a valid title and five contents keeps its
                // own title and lists all five under "Contient : ". Any other produit takes
                // contents one to three as titraille and puts four and five under "Contient aussi
                // : ".
                if (produit.Significatif && titreIsValide)
                {
                    //Titre et mention du produit
                    titraille = titre;
                    titrailleMentionLength = titreMentionLength;

                    //Titre et mention des contenus
                    titrailleContenusGrouped = GroupTitresContenus(idsContenu, enregistrementsContenusSameFamilleTitrailleFactory, "Contient : ", 0, Int32.MaxValue);
                }
                else
                {
                    //====================
                    //Titraille Calculée
                    //====================
                    if (ListTitre != null)
                    {
                        //Si je n'ai pas de génération calculée pour mes contenus, titraille vide
                        if (enregistrementsContenusSameFamilleTitrailleFactory == null)
                            titre = "";
                        else
                        {
                            // titre is only replaced when ListTitre is requested. Otherwise it
                            // keeps the value parsed from the produit XML, which also ends up in
                            // BlocTitreDetails.TitreLocal. The limit passed is 3, matching the
                            // three contents taken for sort keys below.
                            titre = StringUtils.IdsToString(idsContenu, enregistrementsContenusSameFamilleTitrailleFactory.ListTitre, ". ", 3);
                        }
                    }

                    //=================
                    //Titraille du Tri
                    //=================
                    if (SortTitres != null)
                    {
                        sortTitres = new List<string>();

                        foreach (var idIsuContenu in idsContenu.Take(3))
                        {
                            // An empty string separates one content's sort keys from the next.
                            // Example: A gives [a1, a2] and B gives [b1], producing [a1, a2, "",
                            // b1].
                            if (sortTitres.Count != 0)
                                sortTitres.Add("");

                            sortTitres.AddRange(enregistrementsContenusSameFamilleTitrailleFactory.SortTitres[idIsuContenu]);
                        }
                    }

                    //Titre et mention des contenus
                    titraille = GroupTitresContenus(idsContenu, enregistrementsContenusSameFamilleTitrailleFactory, "", 0, 3);
                    // Index 3 onward to Int32.MaxValue covers every content after the first three;
                    // this text goes to ISBDZone7_4.
                    titrailleContenusGrouped = GroupTitresContenus(idsContenu, enregistrementsContenusSameFamilleTitrailleFactory, "Contient aussi : ", 3, Int32.MaxValue);
                }

                if (titrailleDetails != null)
                {
                    titrailleDetails.Significatif = produit.Significatif;
                    titrailleDetails.TitreCourant = TitreCalipseUtils.TitreDetailsFromXml(produit.Titre, true);
                    // One detail entry per content, in the same Rang order as idsContenu.
                    titrailleDetails.ElementContenuList = idsContenu.Select(idIsu => enregistrementsContenusSameFamilleTitrailleFactory.TitrailleDetails[idIsu]).ToList();
                }

                if (ListTitre != null) ListTitre[idEnregistrement] = titre;
                if (SortTitres != null) SortTitres[idEnregistrement] = sortTitres;
                if (SearchTitres != null)
                {
                    // Content search titles follow the produit's own. The list is stored by
                    // reference, so series titles appended later in this iteration also appear in
                    // the stored entry.
                    searchTitres.AddRange(idsContenu.SelectMany(idIsu => enregistrementsContenusSameFamilleTitrailleFactory.SearchTitres[idIsu]));

                    SearchTitres[idEnregistrement] = searchTitres;
                }
                if (TitrailleDetails != null) TitrailleDetails[idEnregistrement] = titrailleDetails;

                #endregion Titraille Calculée

                #region AccesAuteurs

                if (AccesAuteurs != null)
                {
                    var auteurs = new List<EnregistrementData.LocalAuteurData>();

                    foreach (var idContenuOeuvre in idsContenu)
                    {
                        foreach (var localAuteurData in enregistrementsContenusSameFamilleTitrailleFactory.AccesAuteurs[idContenuOeuvre])
                        {
                            // Authors are keyed by IdAuteur and IdCodeContribution. A duplicate
                            // never gets added, so SingleOrDefault sees at most one match. The
                            // first occurrence is kept and only gains Privilege if a later
                            // duplicate has it.
                            var existingLAD = auteurs.SingleOrDefault(x => x.IdAuteur == localAuteurData.IdAuteur && x.IdCodeContribution == localAuteurData.IdCodeContribution);

                            if (existingLAD == null)
                            {
                                auteurs.Add(localAuteurData);
                            }
                            else if (localAuteurData.Privilege.GetValueOrDefault())
                            {
                                existingLAD.Privilege = true;
                            }
                        }
                    }

                    const int maximumOfVedettes = 3;
                    // More than three privileged authors clears the flag on all of them. Example:
                    // four privileged gives none privileged; exactly three stay privileged.
                    if (auteurs.Count(lad => lad.Privilege.GetValueOrDefault()) > maximumOfVedettes)
                    {
                        foreach (var lad in auteurs)
                        {
                            lad.Privilege = false;
                        }
                    }

                    // Privileged authors come first, then by contribution rank. OrderBy is stable,
                    // so ties keep content order.
                    var orderedAuteurs = auteurs
                        .OrderByDescending(lad => lad.Privilege.GetValueOrDefault())
                        .ThenBy(lad => m_CodeContributionToRangDict.ItemOrDefault(lad.IdCodeContribution));

                    AccesAuteurs[idEnregistrement] = orderedAuteurs.ToList();
                }

                #endregion AccesAuteurs

                #region SearchIdAuteurs

                if (SearchIdAuteurs != null)
                {
                    var idAuteursResults = new List<int>();
                    // HashSet.Add returns false for an id already seen, so each author id appears
                    // once, in first-seen order across contents.
                    var foundIdAuteurs = new HashSet<int>();

                    foreach (var idContenuOeuvre in idsContenu)
                    {

                        foreach (var idAuteur in enregistrementsContenusSameFamilleTitrailleFactory.SearchIdAuteurs[idContenuOeuvre])
                        {
                            if (foundIdAuteurs.Add(idAuteur))
                            {
                                idAuteursResults.Add(idAuteur);
                            }
                        }
                    }

                    SearchIdAuteurs[idEnregistrement] = idAuteursResults;
                }

                #endregion SearchIdAuteurs

                #region Serie

                // Each delimiter is chosen after a series is appended and is written before the
                // next one. The previous link therefore decides the separator.
                string delimitator = ". ";
                StringBuilder zone6 = new StringBuilder();
                List<EnregistrementSerieData> enregistrementSerieDatas = new List<EnregistrementSerieData>();
                if (ISBDZone6 != null || SerieDetails != null)
                {
                    // The lookup yields an empty sequence for a produit without series links,
                    // leaving zone 6 empty.
                    foreach (var liaison in liaisonsSerie[idEnregistrement])
                    {
                        var serieData = localSeriesData[liaison.IdSerie];
                        var enregistrementSerieData = new SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementSerieData
                        {
                            Serie = serieData,
                            NumerosParties = liaison.GetNumerosParties(serieData.Parties)
                        };
                        enregistrementSerieDatas.Add(enregistrementSerieData);


                        var serieTitle = enregistrementSerieData.GetTitle(true, true, true);
                        // Series titles are added to searchTitres even when SearchTitres is not
                        // requested.
                        searchTitres.Add(serieTitle);
                        if (zone6.Length > 0)
                        {
                            zone6.Append(delimitator);

                        }
                        zone6.Append(serieTitle);


                        // Example: A with a NumeroPartie, then B without, then C gives "A, B. C".
                        // With IsbdZone6BracketSeparator it gives "A) (B) (C"; no outer
                        // parentheses are added here.
                        if (IsbdZone6BracketSeparator)
                        {
                            delimitator = ") (";
                        }
                        else if (!string.IsNullOrEmpty(liaison.NumeroPartie))
                        {
                            delimitator = ", ";
                        }
                        else
                        {
                            delimitator = ". ";
                        }
                    }
                }

                #endregion Serie

                #region Null titraille pallier

                if (TitrailleCalculee != null) TitrailleCalculee[idEnregistrement] = titraille;

                //=================
                //Titraille Native
                //=================
                if (titrailleMentionLength == 0) titrailleMentionLength = titraille.Length;
                // The mention length is still 0 in the non-Significatif branch, or when the parsed
                // title has a zero mention length. In those cases the whole titraille length is
                // used.
                if (TitrailleNative != null) TitrailleNative[idEnregistrement] = Tuple.Create(titraille, titrailleMentionLength);

                //====================
                //Titraille Détaillées
                //====================
                if (TitrailleDetails != null) TitrailleDetails[idEnregistrement] = titrailleDetails;


                #endregion Null titraille pallier

                if (ISBDZone6 != null) ISBDZone6[idEnregistrement] = zone6.ToString();
                if (SerieDetails != null) SerieDetails[idEnregistrement] = enregistrementSerieDatas;

                // Zone 7.4 receives the grouped contents text, prefixed "Contient : " or "Contient
                // aussi : " depending on the branch taken.
                if (ISBDZone7_4 != null) ISBDZone7_4[idEnregistrement] = titrailleContenusGrouped;
                if (ISBDZone7_10 != null) ISBDZone7_10[idEnregistrement] = ""; //Rien pour le moment

                // Each produit gets a single block flagged IsProduit. Its title is the same titre
                // value stored in ListTitre.
                if (BlocTitreDetails != null) BlocTitreDetails[idEnregistrement] = new List<BlocTitreDetailData>
                {
                    new BlocTitreDetailData
                    {
                        // The block id combines TypeBlocTitre.Produit with the record id.
                        IdBlocTitre = EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Produit, idEnregistrement),
                        IsTitreEnsemble = false,
                        IsTitreDependant = false,
                        IsTitreContenu = false,
                        IsNouveauGroupe = false,
                        IdTypeTitre = 0,
                        IdOeuvre = null,
                        IsSerieRevue = false,
                        IsRevue = false,
                        IsProduit = true,
                        TitreLocal = titre,
                        MentionsLocales = null,
                        IdNiveauCompletudeTitre = Constants.Enregistrement.NiveauCompletudeTitre.IdComplet,
                        Prioritaire = false
                    }
                };
            }
        }

        #region ElementContenuList

        /// <summary>
        /// Retrieves the element contenus of the given enregistrements, flagging the contenus of the same famille
        /// </summary>
        public static List<ElementContenu> GetElementContenuList(List<int> idsEnregistrement, RefonteDataContext rdc)
        {
            // The query runs in the data context and stays unexecuted until the first ToList
            // below.
            var startingQueryList = rdc.Enregistrement_ElementContenu
                        .Where(ec => idsEnregistrement.Contains(ec.IdEnregistrement))
                        .OrderBy(ec => ec.IdEnregistrement)
                        .ThenBy(ec => ec.Rang);

            // The container's family defaults to IdLivres. The content's family comes from
            // Fiche_Enregistrement, then Enregistrement_Fiche, then IdLivres. IsSameFamille holds
            // only for Enregistrement-type elements whose family equals the container's. Example:
            // a container without a category holding an Enregistrement content without categories
            // compares IdLivres with IdLivres, giving true.
            return startingQueryList.Select(ec => new { Enregistrement_ElementContenu = ec, IdFamille = (byte?)ec.Enregistrement_Fiche.DescriptionPhysique_Categorie.IdFamille ?? Constants.DescriptionPhysique.Famille.IdLivres, IdFamilleContenu = (byte?)ec.Enregistrement_Enregistrement.Fiche_Enregistrement.DescriptionPhysique_Categorie.IdFamille, IdFamilleContenuLie = (byte?)ec.Enregistrement_Enregistrement.Enregistrement_Fiche.DescriptionPhysique_Categorie.IdFamille })
                                             .ToList()
                                             .Select(x => new { x, idFamilleOrFamilleContenu = x.IdFamilleContenu ?? x.IdFamilleContenuLie ?? Constants.DescriptionPhysique.Famille.IdLivres })
                                             .Select(a => new { a, IsSameFamille = a.x.Enregistrement_ElementContenu.IdTypeElement == TypeElement.Enregistrement.GetId() && a.x.IdFamille == a.idFamilleOrFamilleContenu })
                                             .Select(a => new ElementContenu
                                             {
                                                 IdEnregistrement = a.a.x.Enregistrement_ElementContenu.IdEnregistrement,
                                                 IdIsuContenu = a.a.x.Enregistrement_ElementContenu.IdEnregistrementContenu,
                                                 IsSameFamille = a.IsSameFamille
                                             })
                                             .ToList();
        }

        #endregion
    }
}
