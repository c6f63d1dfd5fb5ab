/*
 * Builds titraille strings from lists of contained oeuvre ids and separates out enregistrements
 * whose fiche has a revue editorial root. The three builders resolve each title the same way:
 * first the title XML in the per-oeuvre Enregistrement_TitreMentionNumerotation, then the caller's
 * lookup function, then EMPTY_TITRE. Each builder passes the titles to a grouper and returns its
 * BuildTitraille output. TryGenerateForRevues finds the revue enregistrements, adds them to
 * IdsRevue, hands them to GenerateForRevues and returns the rest. GenerateAuteursForRevues fills
 * AccesAuteurs and SearchIdAuteurs, for each collection that is set, from the authors ranked on
 * each revue's editorial root.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using System;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        /// <summary>
        /// Formats the half-open range [from, to) of idsOc as calculated contents, where each title
        /// carries its author liaisons. Every liaison found in olasPerIdOeuvre must have an entry
        /// in formeNominalePerIdLiaisonAuteur, or the grouper's key lookup throws.
        /// </summary>
        private string BuildTitrailleContenuCalculee(List<int> idsOc, int from, int to, bool appendDots, bool useQuotes,
            ILookup<int, Oeuvre_LiaisonAuteur> olasPerIdOeuvre, Dictionary<int, string> formeNominalePerIdLiaisonAuteur,
            Func<int, string> idOeuvreToTitreNorme,
            Dictionary<int, Enregistrement_TitreMentionNumerotation> etmnPerIdOeuvre)
        {
            TitreContenuCalculéGrouper<Oeuvre_LiaisonAuteur> grouper = new TitreContenuCalculéGrouper<Oeuvre_LiaisonAuteur>
                (m_MentionsCalculeesFactory,
                    ola => formeNominalePerIdLiaisonAuteur[ola.Id]
                    , true, useQuotes);
            // With from equal to to, nothing is added and the result is whatever the grouper
            // builds when empty.
            for (int i = from; i < to; i++)
            {
                var idOeuvre = idsOc[i];
                // An ILookup indexer returns an empty sequence for an oeuvre with no liaison, so a
                // missing id never throws here.
                var prenoms = olasPerIdOeuvre[idOeuvre];
                string titreNorme = null;
                byte idTypeTitre = 0;
                Enregistrement_TitreMentionNumerotation etmn;
                // fromMentions is a required ref argument whose value is discarded; the stored
                // title wins over the lookup function only when it parses to a non-null title.
                if (etmnPerIdOeuvre.TryGetValue(idOeuvre, out etmn))
                {
                    int fromMentions = 0;
                    titreNorme = TitreCalipseUtils.TitreNormeFromTitreDetailsXml(etmn.Titre, ref fromMentions);
                    idTypeTitre = etmn.IdTypeTitre;
                }

                if ( titreNorme == null )
                    titreNorme = idOeuvreToTitreNorme(idOeuvre) ?? EMPTY_TITRE;
                grouper.AddTitreContenu(titreNorme, prenoms, idTypeTitre);
            }

            return grouper.BuildTitraille(appendDots);
        }


        /// <summary>
        /// Unlike the calculated variant, this walks from index 0 even when from is greater than 0,
        /// so that the native mention of the last new group opened before the range is carried into
        /// it.
        /// </summary>
        private string BuildTitrailleContenuNative(List<int> idsOc, int from, int to, bool appendDots,
            bool useQuotes,
            Func<int, string> idOeuvreToTitreNorme,
            Dictionary<int, Enregistrement_TitreMentionNumerotation> etmnPerIdOeuvre
            )
        {
            var titreContenuNativeGrouper = new TitreContenuNativeGrouper(useQuotes);
            for (int i = 0; i < to; i++)
            {
                var idOeuvre = idsOc[i];
                // For a skipped index, only entries flagged NouveauGroupe change state. Each one
                // overwrites the grouper's current native mention, so the last such entry before
                // from wins. For example, if indexes 1 and 3 start groups and from is 5, index 3's
                // mentions are used.
                if (i < from)
                {
                    Enregistrement_TitreMentionNumerotation etmn;
                    if (etmnPerIdOeuvre.TryGetValue(idOeuvre, out etmn) && etmn.NouveauGroupe)
                    {
                        string mentionNative = MentionsCalculeesFactory.MentionsToString(EnregistrementUtils.MentionsFromXml(etmn.Mentions)) ?? "";
                        titreContenuNativeGrouper.SetMentionsNatives(mentionNative);
                    }

                    continue;
                }

                string titreNorme = null;

                // The first title of the whole list always opens a group, and so does any entry
                // flagged NouveauGroupe.
                var useMentionNative = i == 0;

                string mentionNativeInit = null;
                byte idTypeTitre = 0;
                Enregistrement_TitreMentionNumerotation etmn2;
                if (etmnPerIdOeuvre.TryGetValue(idOeuvre, out etmn2))
                {
                    int fromMentions = 0;
                    titreNorme = TitreCalipseUtils.TitreNormeFromTitreDetailsXml(etmn2.Titre, ref fromMentions);
                    // The mention text is computed only for a group start. A null result from
                    // MentionsToString becomes an empty string.
                    useMentionNative |= etmn2.NouveauGroupe;
                    idTypeTitre = etmn2.IdTypeTitre;
                    if (useMentionNative)
                        mentionNativeInit = MentionsCalculeesFactory.MentionsToString(EnregistrementUtils.MentionsFromXml(etmn2.Mentions)) ?? "";
                }

                if (titreNorme == null)
                    titreNorme = idOeuvreToTitreNorme(idOeuvre) ?? EMPTY_TITRE;

                // Index 0 with no stored entry still opens a group, so it gets an empty mention
                // instead of null.
                if (i == 0 && mentionNativeInit == null)
                {
                    mentionNativeInit = "";
                }

                titreContenuNativeGrouper.AddTitreContenu(titreNorme, idTypeTitre, useMentionNative, mentionNativeInit);
            }
            return titreContenuNativeGrouper.BuildTitraille(appendDots);
        }

        /// <summary>
        /// Produces three results. The returned titraille and sortTitresContenus cover only indexes
        /// below to, but searchTitresContenus gathers search forms for every id in idsOc.
        /// </summary>
        private string BuildTitresContenus(List<int> idsOc, int to, bool appendDots, 
            Func<int, XElement> idOeuvreToTitreXml,
            Dictionary<int, Enregistrement_TitreMentionNumerotation> etmnPerIdOeuvre,
            out List<string> sortTitresContenus, out List<string> searchTitresContenus)
        {
            TitreContenuNativeGrouper titreContenuNativeGrouper = new TitreContenuNativeGrouper(false);

            // The capacities are only size hints. If to exceeds idsOc.Count, the loop below still
            // stops at the list's end, because the loop bound is idsOc.Count.
            sortTitresContenus = new List<string>(to);
            searchTitresContenus = new List<string>(idsOc.Count);

            for (int i = 0; i < idsOc.Count; i++) //Chaque titre
            {
                var idOeuvre = idsOc[i];

                XElement titreModel = null; 
                bool useMentionNative = false;

                byte idTypeTitre = 0;
                Enregistrement_TitreMentionNumerotation etmn;
                if (etmnPerIdOeuvre.TryGetValue(idOeuvre, out etmn))
                {
                    titreModel = etmn.Titre;
                    useMentionNative = etmn.NouveauGroupe;
                    idTypeTitre = etmn.IdTypeTitre;
                }

                if (titreModel == null)
                    titreModel = idOeuvreToTitreXml(idOeuvre);
                string titreDisplay;

                int noEditionInTitre = 0;
                List<string> sortTitresContenusForCeTitre, searchTitresContenusForCeTitre;
                // When the title XML yields no title, the display falls back to EMPTY_TITRE and
                // that oeuvre adds nothing to either sort or search lists.
                bool titreExists = TitreCalipseUtils.TitresFromTitreDetailsXml(titreModel, out titreDisplay, ref noEditionInTitre, out searchTitresContenusForCeTitre,
                    out sortTitresContenusForCeTitre);
                if (titreExists)
                {
                    searchTitresContenus.AddRange(searchTitresContenusForCeTitre);
                    if (i < to)
                        sortTitresContenus.AddRange(sortTitresContenusForCeTitre);
                }
                else
                    titreDisplay = EMPTY_TITRE;

                if (i < to)
                {
                    // Every entry is added with an empty native mention; only the NouveauGroupe
                    // flag decides where groups start.
                    titreContenuNativeGrouper.AddTitreContenu(titreDisplay, idTypeTitre, useMentionNative, "");
                }
            }

            return titreContenuNativeGrouper.BuildTitraille(appendDots);
        }

        /// <summary>
        /// Returns the enregistrement ids that still need general handling. If the input is empty
        /// or has no revue, the same list instance comes back unchanged.
        /// </summary>
        private List<int> TryGenerateForRevues(List<int> idsEnregistrement)
        {
            if (idsEnregistrement.Count == 0)
                return idsEnregistrement;

            // Keeps only fiches whose editorial root has a revue record. ToDictionary throws if
            // the query yields the same IdEnregistrement twice.
            var fiches = from ef in m_RefonteDataContext.Enregistrement_Fiche
                where idsEnregistrement.Contains(ef.IdEnregistrement)
                      && ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeRevue != null
                select new
                {
                    ef.IdEnregistrement,
                    Enregistrement_RacineEditorialeRevue = ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeRevue,
                };
            
            var idEnregistrementToRevueDictionary = fiches.ToDictionary(x => x.IdEnregistrement, x => x.Enregistrement_RacineEditorialeRevue);
            if (idEnregistrementToRevueDictionary.Count == 0)
                return idsEnregistrement;

            var idsRevue = idEnregistrementToRevueDictionary.Keys.ToList();
            // Because UnionWith is used, ids already held in IdsRevue are not repeated.
            IdsRevue.UnionWith(idsRevue);
            GenerateForRevues(idsRevue, idEnregistrementToRevueDictionary);

            // Enumerable.Except also drops duplicate ids from the remaining list, and always
            // returns a new list.
            return idsEnregistrement.Except(idsRevue).ToList();
        }
        
        /// <summary>
        /// Each key is an enregistrement id and each value is its revue record. Several
        /// enregistrements may share one editorial root, so authors are fetched once per distinct
        /// root.
        /// </summary>
        private void GenerateAuteursForRevues(Dictionary<int, Enregistrement_RacineEditorialeRevue>  idEnregistrementToRevueDictionary)
        {
            var idsRacineEditoriale = idEnregistrementToRevueDictionary.Values.Select(erer => erer.IdRacineEditoriale).Distinct().ToList();
            // Ordering by root and then Rang means that each group of the lookup built below lists
            // that root's authors in rank order.
            var ererlaQuery = from ererla in m_RefonteDataContext.Enregistrement_RacineEditorialeRevueLiaisonAuteur where idsRacineEditoriale.Contains(ererla.IdRacineEditoriale) 
                orderby ererla.IdRacineEditoriale, ererla.Rang select new
                {
                    ererla.IdRacineEditoriale,
                    AuteurInfo = new OeuvreTitrailleFactory.AuteurDataInfo { IdAuteur = ererla.IdAuteur, IdCodeContribution = ererla.IdCodeContribution, IdLangueTraductionList = ererla.IdLanguesTraductionList, Privilege = (bool?)ererla.Privilege },
                };
            var auteurDataInfoLookup = ererlaQuery.ToLookup(x=> x.IdRacineEditoriale, x => x.AuteurInfo);
            Dictionary<int, List<EnregistrementData.LocalAuteurData>> localAuteurDataListPerIdRacineEditoriale = null;
            // Author details are built only when AccesAuteurs is set. Otherwise the dictionary
            // stays null and is never read, because the loop checks the same property first.
            if ( this.AccesAuteurs != null)
                localAuteurDataListPerIdRacineEditoriale = OeuvreTitrailleFactory.BuildListAuteurs(auteurDataInfoLookup, m_RefonteDataContext, m_SkipCache);
            foreach (var kvForRevue in idEnregistrementToRevueDictionary)
            {
                int idEnregistrement = kvForRevue.Key;
                var revue = kvForRevue.Value;
                if (AccesAuteurs != null)
                {
                    List<EnregistrementData.LocalAuteurData> localAuteurDataList;
                    // A root with no built author list gets a fresh empty list. Enregistrements
                    // sharing a root are given the same list instance from the dictionary.
                    if (!localAuteurDataListPerIdRacineEditoriale.TryGetValue(revue.IdRacineEditoriale, out localAuteurDataList))
                    {
                        localAuteurDataList = new List<EnregistrementData.LocalAuteurData>();
                    }


                    this.AccesAuteurs[idEnregistrement] = localAuteurDataList;
                }
                if (this.SearchIdAuteurs != null)
                {
                    // A root with no liaison gives an empty author id list rather than a missing
                    // entry.
                    List<int> idAuteurs = auteurDataInfoLookup[revue.IdRacineEditoriale].Select(adi => adi.IdAuteur).ToList();
                    this.SearchIdAuteurs.Add(idEnregistrement, idAuteurs);
                }
            }
            
        }
    }
}
