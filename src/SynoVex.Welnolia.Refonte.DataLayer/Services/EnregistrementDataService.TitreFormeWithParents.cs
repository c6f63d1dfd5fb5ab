/*
 * Turns the outcome of a titre-forme search into a tree of exposition nodes and titre-forme nodes,
 * and holds helpers that fill a UniqueDistribution. Both GetTitreFormeWithParents overloads
 * convert request options into enum sets and hand them through CollectionUtils.EvaluateInOrder to
 * a delegate. The delegate runs TitreFormeSearch.SearchTitreFormeWithParents, capped by
 * TERSE_SEARCH_EXPOSITION_RESULT_LIMIT, and passes the result to AfterLoadTitreFormeTree. That
 * method loads labels, organising collectivités, exposition rows and titre-forme rows through one
 * data context, then orders the nodes by the search result's id sets. The Distribution helpers
 * copy a first actor or publisher onto a UniqueDistribution, and express a price in euros.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.InformationsCommerciales;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region titreForme

        /// <summary>
        /// Overload for the terse search request: the fusion category, stringent fusion category
        /// and stade arrays come straight from the request, along with its Terms and Aspect, and no
        /// range filter is passed.
        /// </summary>
        public TitreFormeResultTree GetTitreFormeWithParents(TerseOeuvreSearchRequest tfSearchRequest)
        {
            return CollectionUtils.EvaluateInOrder(
                OptionsUtils.GetEnumArray<TitreFormeCategorieFusion>(tfSearchRequest.IdCategorieFusionArray),
                OptionsUtils.GetEnumArray<TitreFormeCategorieStringentFusion>(tfSearchRequest.IdCategorieStringentFusionArray),
                OptionsUtils.GetEnumArray<Stade>(tfSearchRequest.StadeArray),
                delegate (HashSet<TitreFormeCategorieFusion> categoriesFusion, HashSet<TitreFormeCategorieStringentFusion> categoriesStringent, HashSet<Stade> stades)
                {
                    // D'abord lancer la recherche titre forme pour récupérer la liste des titres formes
                    TitreFormeResult titreFormeResult = TitreFormeSearch.SearchTitreFormeWithParents(tfSearchRequest.Terms, null, categoriesFusion, categoriesStringent, stades, tfSearchRequest.Aspect, null, expositionLimit: TERSE_SEARCH_EXPOSITION_RESULT_LIMIT);
                    return AfterLoadTitreFormeTree(titreFormeResult);
                });
        }
        /// <summary>
        /// Overload for a ranged request: every value is looked up in RequestOptions by IdOption,
        /// and an absent option gives null through ?.Value. Stringent categories are passed as
        /// null. The range filter is built from RangedRequestOptions, with a default option on
        /// TitreForme covering TitrePartie.Titre and TitrePartie.ReprisActiv.
        /// </summary>
        public TitreFormeResultTree GetTitreFormeWithParents(RangedRequest tfSearchRequest)
        {
            return CollectionUtils.EvaluateInOrder(
                OptionsUtils.GetEnumArray<TitreFormeCategorieFusion>(tfSearchRequest.RequestOptions.FirstOrDefault(ro => ro.IdOption == TitreFormeRequestOptions.IdCategorieFusionArray)?.Value),
                OptionsUtils.GetEnumArray<Stade>(tfSearchRequest.RequestOptions.FirstOrDefault(ro => ro.IdOption == TitreFormeRequestOptions.IdStadeArray)?.Value),
                OptionsUtils.GetEnumArray<Aspect>(tfSearchRequest.RequestOptions.FirstOrDefault(ro => ro.IdOption == RequestOptions.Aspect)?.Value),
                delegate (HashSet<TitreFormeCategorieFusion> categoriesFusion, HashSet<Stade> stades, HashSet<Aspect> aspects)
                {
                    // D'abord lancer la recherche titre forme pour récupérer la liste des titres formes
                    TitreFormeResult titreFormeResult = TitreFormeSearch.SearchTitreFormeWithParents(
                        tfSearchRequest.RequestOptions.FirstOrDefault(ro => ro.IdOption == RequestOptions.TerseSearchTerms)?.Value,
                        RangedRequest.GetFilter(tfSearchRequest.RangedRequestOptions, new RangedRequestOption(RequestOptions.TitreForme, TitrePartie.Titre, TitrePartie.ReprisActiv)),
                        categoriesFusion, null, stades, aspects, null, expositionLimit: TERSE_SEARCH_EXPOSITION_RESULT_LIMIT);
                    return AfterLoadTitreFormeTree(titreFormeResult);
                });
        }

        /// <summary>
        /// Expositions are loaded from IdExpositionSet, and titre-formes from TitreFormeIdSet. A
        /// titre-forme node's IsMatch tests the separate IdTitreFormeSet, so loaded nodes outside
        /// that set come back with IsMatch false.
        /// </summary>
        private TitreFormeResultTree AfterLoadTitreFormeTree(TitreFormeResult titreFormeResult)
        {
            // Every query below is materialised with ToLookup or ToDictionary before the context
            // is disposed, so the returned tree holds no pending query on it.
            using (RefonteDataContext rdc = RefonteMapper.CreateRefonteDataContext())
            {
                // The collectivité dictionary serves both the host collectivité of titre-formes
                // and the organising collectivités of expositions, so CollectiviteAccueilIdSet
                // must already cover the ids each of them needs.
                var collectiviteDict = GetIdCodeLibelleForLibelleTable(Tables.Collectivite, titreFormeResult.CollectiviteAccueilIdSet, rdc);
                var personneDict = GetIdCodeLibelleForLibelleTable(Tables.Libelle, titreFormeResult.IdPersonneSet, rdc);
                // dummyTitlePrefix is passed by ref to TitreNorme for every exposition title, so
                // each call sees the value left by the previous one. The organiser lookup below
                // runs one query per chunk of DataHelpers.ChunkSize ids. For example, 45 ids with
                // a chunk size of 20 give queries of 20, 20 and 5 ids. Rows are ordered by
                // RangCollectivite, and each lookup group keeps that order. An exposition with no
                // rows gets an empty list, because indexing an ILookup with a missing key returns
                // an empty sequence.
                int dummyTitlePrefix = WelnoliaDataLoadService.GetDummyTitlePrefix(rdc);

                // Collectivité Organisatrice
                var idCollectiviteOrganisatriceLookup = titreFormeResult.IdExpositionSet
                // L'idée de tout charger en mémoire est un peu aberrant.
                // En fait il y aura beaucoup de doublons dans la liste des id exposition et la liste des id oeuvre :
                // Une requete par vingtaine de doublons semble raisonable.
                .Chunk(DataHelpers.ChunkSize)
                .Select(idExpositionChunk =>
                    rdc.TitreForme_LiaisonCollectiviteOrganisatrice
                    .Where(tflco => idExpositionChunk.Contains(tflco.IdExposition))
                    .OrderBy(tflco => tflco.IdExposition)
                    .ThenBy(tflco => tflco.RangCollectivite)
                    .Select(tflco => new
                    {
                        tflco.IdExposition,
                        tflco.IdCollectivite
                    })
                )
                .SelectMany(a => a)
                .ToLookup(a => a.IdExposition, a => a.IdCollectivite);

                // Exposition Node
                var expositionNodeDict = rdc.TitreForme_RechercheExposition.ByIdSet(titreFormeResult.IdExpositionSet)
                .Select(e => new { e.Id, e.Titre, e.Etat })
                .AsEnumerable()
                .Select(e => new TitreFormeResultTree.ExpositionNode
                {
                    IdExposition = e.Id,
                    IsMatch = titreFormeResult.IdExpositionSet != null && titreFormeResult.IdExpositionSet.Contains(e.Id),
                    Titre = TitreCalipseUtils.TitreDetailsFromXml(e.Titre, false).TitreNorme(ref dummyTitlePrefix),
                    CollectiviteOrganisatriceList = 
                        idCollectiviteOrganisatriceLookup[e.Id]                        
                        .Select(idCollectivite => collectiviteDict.ItemOrDefault(idCollectivite))
                        .Where(c_ => c_ != null)
                        .ToList(),
                    Etat = e.Etat
                }).ToDictionary(a => a.IdExposition);

                // Tite Forme Node
                var titreFormeNodeDict = rdc.TitreForme_RechercheTf.ByIdSet(titreFormeResult.TitreFormeIdSet)
                .Select(tf => new { tf.Id, tf.Categorie, tf.IdCollectiviteAccueil, tf.Ville, tf.Date, tf.IdPersonne, tf.Etat })
                .AsEnumerable()
                .Select(tf => new TitreFormeResultTree.TitreFormeNode
                {
                    IdTitreForme = tf.Id,
                    IsMatch = titreFormeResult.IdTitreFormeSet != null && titreFormeResult.IdTitreFormeSet.Contains(tf.Id),
                    Categorie = tf.Categorie,
                    CollectiviteAccueil = collectiviteDict.ItemOrDefault(tf.IdCollectiviteAccueil),
                    Ville = tf.Ville,
                    Date = tf.Date,
                    Personne = personneDict.ItemOrDefault(tf.IdPersonne),
                    Etat = tf.Etat
                }).ToDictionary(a => a.IdTitreForme);

                // Both lists follow the iteration order of the search result's id sets. An id
                // whose row was not loaded is dropped by the null filter.
                return new TitreFormeResultTree
                {
                    Expositions =
                        titreFormeResult.IdExpositionSet.Select(idE => expositionNodeDict.ItemOrDefault(idE)).Where(o_ => o_ != null).ToList(),
                    TitresFormes = titreFormeResult.TitreFormeIdSet.Select(idTf => titreFormeNodeDict.ItemOrDefault(idTf)).Where(o_ => o_ != null).ToList()
                };
            }
        }

        #endregion

        #region Distribution

        /// <summary>
        /// The overloads sharing this name are chosen by the static type of the first argument, and
        /// each sets one First* property of the UniqueDistribution.
        /// </summary>
        private static void SetUniqueDistributionProperties(Individu individu, UniqueDistribution unique)
        {
            unique.FirstIndividu = individu;
        }

        private static void SetUniqueDistributionProperties(Collectivite collectivite, UniqueDistribution unique)
        {
            unique.FirstCollectivite = collectivite;
        }

        /// <summary>
        /// Builds a new ActeurJuridique_Joomla_Bis from the société's fields, and nests its contact
        /// person as an ActeurJuridique_Personne. IdPersonne is cast to int and IdCivilite to
        /// byte?.
        /// </summary>
        private static void SetUniqueDistributionProperties(ActeurJuridique_Joomla societe, UniqueDistribution unique)
        {
            unique.FirstSociete = new ActeurJuridique_Joomla_Bis(
                        societe.IdActeur,
                        societe.NomEntreprise,
                        societe.Blocage,
                        societe.Point,
                        societe.Virgule,
                        societe.Reference,
                        new ActeurJuridique_Personne()
                        {
                            Id = (int)societe.IdPersonne,
                            Nom = societe.NomPersonne,
                            Prenom = societe.PrenomPersonne,
                            Civilite = (byte?)societe.IdCivilite
                        });

        }

        /// <summary>
        /// A new DistributionEditeur is made from only the distributor id and company name, so the
        /// caller's instance is not stored.
        /// </summary>
        private static void SetUniqueDistributionProperties(DistributionEditeur distributionEditeur, UniqueDistribution unique)
        {
            unique.FirstDistribtionEditeur = new DistributionEditeur(distributionEditeur.IdDistributeur, distributionEditeur.NomSociete);
        }

        /// <summary>
        /// When IdMonnaie is euro or null, Prix.Value is used as it stands. Any other currency is
        /// converted to euro, with a null Prix taken as 0. The amount is then localised for SQL
        /// with a precision argument of 2. For example, a price of 10 in euro with IdMonnaie null
        /// goes straight to LocalizeDecimalToSql(10, 2).
        /// </summary>
        private static string GetPrixCeFromDistribution(Enregistrement_Prix firstPrix) => 
                DataHelpers.LocalizeDecimalToSql(
                    firstPrix.IdMonnaie == Monnaie.EURO || firstPrix.IdMonnaie == null ? firstPrix.Prix.Value :
                    ConvertUtils.ConvertMonnaie(firstPrix.Prix.GetValueOrDefault(), firstPrix.IdMonnaie.GetValueOrDefault(), Monnaie.EURO)
                    , 2);

        #endregion
    }
}
