/*
 * Fills the per-record title, titraille, author and series tables of the partial factory, keyed by
 * record id, with helpers that the rest of the class calls. Series entries are joined into a
 * main-collection string, and title ranges are turned into computed or native titraille text by
 * grouper objects that are fed one title at a time and then asked for the final string. Author
 * liaisons become LocalAuteurData, with their authority and name forms loaded in one batch per
 * kind of id before the per-liaison loop. Records with no redaction titles get placeholder data
 * built from their guillemet-wrapped number, so that every optional output table still holds an
 * entry for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Lot;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    /// <remarks>This class is designed as a container for temporary data used
    /// to build Titraille values for an array of Enregistrements. </remarks>
    public partial class EnregistrementTitrailleFactory
    {
        /// <remarks>
        /// As opposed to CollectionPrincipale... and Titre.PrincipalMention,
        /// this string excludes "title" of section 2 entries.
        /// </remarks>
        private string GetCollectionsPrincipales(int idEnregistrement)
        {

            // A null entry means the record has no series; SetDummyData stores exactly this null
            // for placeholder records.
            var listSerieData = SerieDetails[idEnregistrement];
            if (listSerieData == null)
                return string.Empty;
            var sb = new StringBuilder();
            foreach (var serieData in listSerieData)
            {
                var title = serieData.GetTitle(true, false, true);
                if (!string.IsNullOrEmpty(title))
                {
                    // The separator goes only between non-empty titles, so series titles "A", ""
                    // and "B" give "Coll. principale : A. - Coll. principale : B".
                    if (sb.Length > 0)
                        sb.Append(". - ");
                    sb.AppendFormat("Coll. principale : {0}", title);
                }
            }
            return sb.ToString();
        }

        /// <remarks>Subset identifiers [from..to)</remarks>
        private string BuildTitrailleContenuCalculee(List<Enregistrement_RedactionTitre> titres, int from, int to, bool appendDots, bool useQuotes, ILookup<int, Enregistrement_RedactionTitreLiaisonAuteur> liaisonAuteurLookup, Dictionary<int, string> titreNormeDictionary, Func<Enregistrement_RedactionTitreLiaisonAuteur, String> contributionAuteurToAuteurString)
        {
            // The grouper gathers each title with its author liaisons and produces the whole
            // computed titraille once every title in the range has been added.
            var grouper = new TitreContenuCalculéGrouper<Enregistrement_RedactionTitreLiaisonAuteur>(m_MentionsCalculeesFactory, contributionAuteurToAuteurString, true, useQuotes);
            for (var i = from; i < to; i++)
            {
                var titre = titres[i];
                var id = titre.Id;
                // An ILookup gives an empty sequence for a title id that has no author liaison, so
                // such titles are still added, just without authors.
                var ertlaList = liaisonAuteurLookup[id];
                // Every title id in the range must be a key of the dictionary; a key whose value
                // is null falls back to EMPTY_TITRE.
                var titreNormee = titreNormeDictionary[id] ?? EMPTY_TITRE;
                grouper.AddTitreContenu(titreNormee, ertlaList, titre.IdTypeTitre);
            }
            return grouper.BuildTitraille(appendDots);
        }

        /// <remarks>Subset identifiers [from..to)</remarks>
        private string BuildTitrailleContenuNative(List<Enregistrement_RedactionTitre> titres, int from, int to, bool appendDots, bool useQuotes, Dictionary<int, string> titreNormeDictionary)
        {
            var grouper = new TitreContenuNativeGrouper(useQuotes);
            // The loop starts at zero rather than at from so that the group mentions already in
            // force when the range begins are known. With from = 3, if title 1 starts a group and
            // title 2 does not, title 1's mentions are set and titles 3 and 4 are then added under
            // them.
            for (var i = 0; i < to; i++)
            {
                var titre = titres[i];
                var id = titre.Id;
                if (i < from)
                {
                    // Titles before the range only matter when they open a new group, because only
                    // those carry mentions that replace the current ones.
                    if (!titre.NouveauGroupe) continue;
                    var mention = MentionsCalculeesFactory.MentionsToString(EnregistrementUtils.MentionsFromXml(titre.Mentions)) ?? "";
                    grouper.SetMentionsNatives(mention);
                }
                else
                {
                    var titreNormee = titreNormeDictionary[id] ?? EMPTY_TITRE;
                    // Only a title that opens a group passes its mentions as text, with "" when
                    // none can be built; for the other titles null is passed.
                    var mentionsNatives = titre.NouveauGroupe ? MentionsCalculeesFactory.MentionsToString(EnregistrementUtils.MentionsFromXml(titre.Mentions)) ?? "" : null;
                    grouper.AddTitreContenu(titreNormee, titre.IdTypeTitre, titre.NouveauGroupe, mentionsNatives);
                }
            }
            return grouper.BuildTitraille(appendDots);
        }

        private List<EnregistrementData.LocalAuteurData> GetLocalAuteurData(IEnumerable<Enregistrement_RedactionTitreLiaisonAuteur> ertlaList)
        {
            var retVal = new List<EnregistrementData.LocalAuteurData>();
            // The authority, person and collectivité forms are each fetched in a single call over
            // the distinct ids, so the loop below only reads dictionaries instead of querying once
            // per liaison.
            var idAuteur2FormeAutoriteDictionary =
                    AuteurDataService.GetFormesAutoritesForLocalAuteurData(
                        ertlaList
                            .Where(ertla => ertla.IdAuteur.HasValue)
                            .Select(ertla => ertla.IdAuteur.Value)
                            .Distinct()
                            .ToList(), m_RefonteDataContext, false
                            );
            var idPersonne2PersonneFormeXmlDictionary = PersonneDataService.GetFormesXml(
                        ertlaList.Where(
                                ertla => ertla.IdPersonne.HasValue
                            ).Select(ertla => ertla.IdPersonne.Value).Distinct().ToList(), m_RefonteDataContext, false);
            var idCollectivite2CollectiviteFormeXmlDictionary = CollectiviteDataService.GetFormesXml(
                        ertlaList
                            .Where(ertla => ertla.IdCollectivite.HasValue)
                            .Select(ertla => ertla.IdCollectivite.Value)
                            .Distinct()
                            .ToList(), m_RefonteDataContext, false);
            foreach (var ertla in ertlaList)
            {
                // IdAuteur becomes 0 when the liaison has no authority record; it is passed as the
                // first constructor argument.
                var idAuteur = ertla.IdAuteur.GetValueOrDefault();
                var localAuteurData = new EnregistrementData.LocalAuteurData(
                        idAuteur,//must be zero as set in sp_ER_NEW_Enregistrement or AjoutContribution
                        0
                    );
                //Local (not well normalized for the moment)
                if (ertla.IdAuteur.HasValue)
                {
                    // The branches take the first id present, in this order: authority, person,
                    // collectivité, congress. A liaison that has both an IdAuteur and an
                    // IdPersonne therefore takes its data from the authority form.
                    var formeAutorite = idAuteur2FormeAutoriteDictionary[idAuteur];
                    localAuteurData.IdCategorie = formeAutorite.IdCategorie;
                    localAuteurData.FormeAutorite = formeAutorite.Libelle;
                    localAuteurData.FormeNormeeLH = formeAutorite.FormeLH;
                    localAuteurData.NormalizedCompareString = formeAutorite.NormalizedCompareString;
                }
                else if (ertla.IdPersonne.HasValue)
                {
                    //Ne marche pas pour les anonymes.
                    var formeXml = idPersonne2PersonneFormeXmlDictionary[ertla.IdPersonne.Value];
                    localAuteurData.IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
                    localAuteurData.FormeAutorite = formeXml.GetFormeNormee(false);
                    localAuteurData.FormeNormeeLH = formeXml.GetFormeNormeeLivresHebdo();
                    localAuteurData.NormalizedCompareString = Shared.FrenchCulture.NormalizeCompareString(formeXml.GetSortFormes(false));
                }
                else if (ertla.IdCollectivite.HasValue)
                {
                    var formeXml = idCollectivite2CollectiviteFormeXmlDictionary[ertla.IdCollectivite.Value];
                    localAuteurData.IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
                    localAuteurData.FormeAutorite = formeXml.GetFormeNormee(false);
                    // For a collectivité the LH form is the same normalised form that is stored as
                    // FormeAutorite.
                    localAuteurData.FormeNormeeLH = formeXml.GetFormeNormee(false);
                    localAuteurData.NormalizedCompareString = Shared.FrenchCulture.NormalizeCompareString(formeXml.GetSortFormes(false));
                }
                else if (ertla.IdCongres.HasValue)
                    throw new InvalidServerDataException("pure congres not supported");
                else
                {
                    var propositionAuteur = ertla.PropositionAuteur;
                    if (propositionAuteur == null)
                        throw new InvalidServerDataException("missing PropositionAuteur data");
                    // Single throws unless the proposition element has exactly one child element;
                    // that child holds the name data handed to the FormeXml formatter.
                    var contentElement = propositionAuteur.Elements().Single();
                    // The local name of the proposition root chooses the category and the
                    // formatter. These branches set only IdCategorie and FormeAutorite, so
                    // FormeNormeeLH and NormalizedCompareString keep whatever the constructor gave
                    // them.
                    switch (propositionAuteur.Name.LocalName)
                    {
                        case "pp":
                            localAuteurData.IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
                            localAuteurData.FormeAutorite = FormeXml.FormeNormeePersonne(contentElement, null, null, false);
                            break;
                        case "cl":
                            localAuteurData.IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
                            localAuteurData.FormeAutorite = FormeXml.FormeNormeeCollectivite(contentElement, null, false, false);
                            break;
                        case "cg":
                            localAuteurData.IdCategorie = Constants.Auteur.Categorie.IdCongres;
                            localAuteurData.FormeAutorite = FormeXml.FormeNormeeCongres(contentElement, false);
                            break;
                        default:
                            throw new InvalidServerDataException($"Unknown PropositionAuteur categorie \"{propositionAuteur.Name.LocalName}\"");
                    }
                }
                // The contribution code, translation languages and privilege are copied in every
                // branch that does not throw.
                localAuteurData.IdCodeContribution = ertla.IdCodeContribution;
                localAuteurData.IdLangueTraductionList = ertla.IdLanguesTraductionList;
                localAuteurData.Privilege = ertla.Privilege;
                retVal.Add(localAuteurData);
            }
            return retVal;
        }
        

        private List<int> TryGenerateForNewIsu(List<int> idsEnregistrement)
        {
            // An empty input list is returned as the same instance, and so is the full list when
            // none of the records needs placeholder data.
            if (idsEnregistrement.Count == 0)
                return idsEnregistrement;
            // Titre.IdEnregistrement is unique
            var idEnregistrementToRedactionDictionary = m_RefonteDataContext.Enregistrement_Redaction
                .Where(er => idsEnregistrement.Contains(er.IdEnregistrement) && !er.Enregistrement_RedactionTitre.Any()).ToDictionary(er => er.IdEnregistrement);
            // Only records that have a redaction row without any RedactionTitre are treated here;
            // records with titles, or with no redaction row at all, are left for the caller.
            if (idEnregistrementToRedactionDictionary.Count == 0)
                return idsEnregistrement;
            var newIsuEnregistrementIdList = idEnregistrementToRedactionDictionary.Keys.ToList();
            GenerateForNewIsu(newIsuEnregistrementIdList, idEnregistrementToRedactionDictionary);
            // The handled ids are removed from the result. With input [5, 7, 9] where only 7 lacks
            // titles, 7 gets placeholder data and [5, 9] is returned. Except also drops repeated
            // ids.
            return idsEnregistrement.Except(newIsuEnregistrementIdList).ToList();
        }

        private void GenerateForNewIsu(List<int> idsEnregistrement, Dictionary<int, Enregistrement_Redaction> idEnregistrementToRedactionDictionary)
        {
            foreach (var redaction in idEnregistrementToRedactionDictionary)
            {
                var idEnregistrement = redaction.Key;
                var titreTransforme = redaction.Value;
                // The placeholder text is the number given by Isu.NoCalipse for the record id,
                // wrapped in «». It is used both as the normalised title and as the sort title.
                var noCalipse = Isu.NoCalipse(idEnregistrement);
                var titreText = "«" + noCalipse + "»";
                SetDummyData(idEnregistrement, titreText, titreText);
            }
        }

        private void GenerateDummies(IEnumerable<int> idsEnregistrement)
        {
            foreach (var idEnregistrement in idsEnregistrement)
            {
                // The number here comes from Enregistrement.NoCalipse with false, not from the Isu
                // variant used for records that lack titles.
                var noCalipse = Enregistrement.NoCalipse(idEnregistrement, false);
                var titreText = "«" + noCalipse + "»";
                SetDummyData(idEnregistrement, titreText, titreText);
            }
        }

        private void SetDummyData(int idEnregistrement, string titreNormee, string titreSort)
        {
            // Each output table is filled only when it has been allocated, so one factory instance
            // can compute just the tables a caller asked for.
            if(ListTitre != null)
                ListTitre[idEnregistrement] = titreNormee;
            if(SortTitres != null)
                SortTitres[idEnregistrement] = new[] { titreSort };
            if(SearchTitres != null)
                SearchTitres[idEnregistrement] = new List<string> { titreNormee };
            if(TitrailleCalculee != null)
                TitrailleCalculee[idEnregistrement] = titreNormee;
            // The native titraille is stored with the length of its text, which covers the whole
            // placeholder string.
            if(TitrailleNative != null)
                TitrailleNative[idEnregistrement] = Tuple.Create(titreNormee, titreNormee.Length);
            if(TitrailleDetails != null)
                TitrailleDetails[idEnregistrement] = new TitrailleDetails();
            if(AccesAuteurs != null)
                AccesAuteurs[idEnregistrement] = new List<EnregistrementData.LocalAuteurData>();
            if (SearchIdAuteurs != null)
                SearchIdAuteurs[idEnregistrement] = new List<int>();
            if (ISBDZone6 != null)
                ISBDZone6[idEnregistrement] = "";
            // The null entry is what makes GetCollectionsPrincipales return an empty string for
            // this record.
            if (SerieDetails != null)
                SerieDetails[idEnregistrement] = null;
            if (ISBDZone7_4 != null)
                ISBDZone7_4[idEnregistrement] = "";
            if (ISBDZone7_10 != null)
                ISBDZone7_10[idEnregistrement] = "";
            if (BlocTitreDetails != null)
                BlocTitreDetails[idEnregistrement] = new List<BlocTitreDetailData>();
            // This table is written without a null check, so it must be allocated before any
            // placeholder data is set.
            HasOppDependantAsTitre[idEnregistrement] = false;
        }

        #region

        /// <summary>
        /// Holds the display title of a series together with its sort and search forms.
        /// </summary>
        private class SerieTitres
        {
            public string Titre { get; set; }

            public List<string> SortTitreList { get; set; }

            public List<string> SearchTitreList { get; set; }
        }

        /// <summary>
        /// Pairs a work's author liaison with the privilege flag that applies to it for each
        /// record.
        /// </summary>
        private class OeuvreDataInfo
        {
            public Oeuvre_LiaisonAuteur ola;

            /// <remarks>
            /// When privileges of distinct manifestations are the same,
            /// we don't need to distinguish them and store manifestation ids.
            /// </remarks>
            public IList<EnregistrementPrivilege> Privileges;

            /// <summary>
            /// Gives the privilege flag that applies for a single record id.
            /// </summary>
            public class EnregistrementPrivilege
            {
                public int IdEnregistrement;
                public bool Privilege;
            }
        }

        #endregion

        /// <summary>
        /// Gives a content link: the owning record id, the content ISU id when there is one, and
        /// whether both are in the same family.
        /// </summary>
        public class ElementContenu
        {
            public int IdEnregistrement { get; set; }
            public int? IdIsuContenu { get; set; }
            public bool IsSameFamille { get; set; }
        }
    }
}
