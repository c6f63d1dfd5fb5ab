/*
 * Builds the network of legal actors related to a given entity, and exposes the reference lists
 * inherited from SocieteTableData. GetSocieteConstellation first resolves the requested entity to
 * a starting acteur juridique. It then follows relational links breadth-first through the
 * RefonteDataContext until no new actor appears. For every actor reached, it loads actor,
 * commercial-department, editorial-department and, optionally, brand nodes, with labels fetched
 * through ActeurJuridiqueDataService and MarqueDataService. Finally it flags the node that
 * corresponds to the request.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
    public partial class SocieteDataService : SocieteTableData {
        /// <summary>
        /// Assigns the five reference lists exposed by the base class, as they are, to a new
        /// TableData.
        /// </summary>
        public DataContracts.Societe.TableData GetTableData() {
            return new DataContracts.Societe.TableData {
                ProduitList = ProduitList,
                SpecialiteList = SpecialiteList,
                TypeAnnonceurLHList = TypeAnnonceurLHList,
                TypeIdentifiantNationalList = TypeIdentifiantNationalList,
                TypeLibelleList = TypeLibelleList
            };
        }

        /// <summary>
        /// Internal, so instances can only be created inside this assembly.
        /// </summary>
        internal SocieteDataService() {
        }

        /// <summary>
        /// Static and stateless: every query goes through the caller's rdc. An unsupported
        /// IdTypeEntite throws. So does an editorial-department or brand id with no row, because
        /// Single requires exactly one match.
        /// </summary>
        public static SocieteConstellation GetSocieteConstellation(EntiteReference entiteReference, bool onlyHierarchique, bool includeMarques, RefonteDataContext rdc) {
            int idActeurJuridiqueConstellation;
            // A commercial department is identified by its actor's id, so the first two cases use
            // the id directly, while the other two read the owning actor from the database.
            switch(entiteReference.IdTypeEntite) {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    idActeurJuridiqueConstellation = entiteReference.Id;
                break;

                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    idActeurJuridiqueConstellation = entiteReference.Id;
                break;

                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    idActeurJuridiqueConstellation = rdc.Societe_DepartementEditorial.Single(sde => sde.Id == entiteReference.Id).IdActeurJuridique;
                break;

                case Constants.Global.TypeEntite.IdMarque:
                    idActeurJuridiqueConstellation = rdc.Societe_Marque.Single(sm => sm.Id == entiteReference.Id).IdActeurJuridiqueProprietaire;
                break;

                default:
                    throw new InvalidOperationException("Can only get Société constellation for acteur juridique, département commercial, éditorial or marque");
            }

            var result = new SocieteConstellation();
           
            // Récupération de tous les acteurJuridique et leurs liens relationnels
            var liensRelationnelDict = new Dictionary<int, Societe_LienRelationnel>();
            // The visited set is seeded with the start so it is never queued again. The second set
            // is the frontier queried in the next round.
            var actJurIdDejaVisiteSet = new HashSet<int>(){ idActeurJuridiqueConstellation };
            var actJurIdAParcourirSet = new HashSet<int>(){ idActeurJuridiqueConstellation };
            // Each round fetches links touching any frontier actor as parent or child. For a start
            // of 5 with links 5→8 and 8→12: round 1 finds 5→8 and queues 8; round 2 finds 5→8
            // again (skipped) plus 8→12 and queues 12; round 3 adds nothing, and the loop ends. It
            // terminates because an actor enters the frontier only once.
            while(actJurIdAParcourirSet.Count > 0) {
                // Snapshot the frontier before clearing it, since the query captures ids and is
                // only run when enumerated below.
                var ids = actJurIdAParcourirSet.ToList();
                actJurIdAParcourirSet.Clear();

                IQueryable<Societe_LienRelationnel> lrList = from slr in rdc.Societe_LienRelationnel 
                                                             where ids.Contains(slr.IdActeurJuridiqueParent) || ids.Contains(slr.IdActeurJuridiqueEnfant) select slr;
                // With onlyHierarchique, non-hierarchical links are neither returned nor followed,
                // so actors reachable only through them are left out.
                if(onlyHierarchique)
                    lrList = lrList.Where(slr => slr.Hierarchique != 0);

                foreach(var lr in lrList) {
                    // A link can come back in several rounds or through both of its ends, so links
                    // are deduplicated by Id. Only a new link can add neighbours.
                    if(!liensRelationnelDict.ContainsKey(lr.Id)) {
                        liensRelationnelDict.Add(lr.Id, lr);

                        var adjList = new int[] { lr.IdActeurJuridiqueParent, lr.IdActeurJuridiqueEnfant };
                        foreach(var adj in adjList) {
                            if(actJurIdDejaVisiteSet.Add(adj))
                                actJurIdAParcourirSet.Add(adj);
                        }
                    }
                }
            }

            // Récupération des acteurs juridiques
            var idActeurJuridiqueList = actJurIdDejaVisiteSet.ToList();

            // récupération des libellés des acteurs juridique
            var libelles = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(idActeurJuridiqueList, rdc);

            // Holds every visited actor, including the start even when it has no links.
            IQueryable<Societe_ActeurJuridique> actJurList = from saj in rdc.Societe_ActeurJuridique where idActeurJuridiqueList.Contains(saj.Id) select saj;
            // Only three columns are projected and materialised, because NoCalipse and the label
            // lookup run in memory. The label is the first entry of the actor's list, so every
            // loaded actor needs an entry in libelles.
            result.ActeurJuridiqueNodeList = actJurList.Select(saj => new { saj.Id, saj.IdCategorieJuridique, saj.IdFormeJuridique }).ToList().Select(saj => {
                return new SocieteConstellation.ActeurJuridiqueNode {
                    IdActeurJuridique = saj.Id,
                    NoCalipse = Constants.Societe.ActeurJuridique.NoCalipse(saj.Id),
                    Libelle = libelles[saj.Id][0],
                    IdCategorieJuridique = saj.IdCategorieJuridique,
                    IdFormeJuridique = saj.IdFormeJuridique
                };
            }).ToList();
            
            // Built from the deduplicated links. The Hierarchique and Capitalistique columns are
            // integers, where any nonzero value means true.
            result.LienRelationnelList = liensRelationnelDict.Values.Select(slr => new LienRelationnel(slr.IdActeurJuridiqueParent, slr.IdActeurJuridiqueEnfant) {
                IsHierarchique = slr.Hierarchique != 0,
                IsCapitalistique = slr.Capitalistique != 0,
                Taux = slr.Taux,
                DateDebut = slr.DateDebut
            }).ToList();
            // Department and brand nodes below share these same actor node instances instead of
            // creating their own.
            var acteurJuridiqueNodeDict = result.ActeurJuridiqueNodeList.ToDictionary((ajn) => ajn.IdActeurJuridique);

            // Récupération de tous les départements commerciaux
            IQueryable<Societe_DepartementCommercial> dcList = from sdc in rdc.Societe_DepartementCommercial 
                                                               where idActeurJuridiqueList.Contains(sdc.IdActeurJuridique) && sdc.Visible != 0 select sdc;
            // Only visible commercial departments are kept. Libelle is filled in a second pass,
            // after all node ids are known.
            result.DepartementCommercialNodeList = dcList.Select(sdc => new { sdc.IdActeurJuridique }).ToList().Select(sdc => {
                return new SocieteConstellation.DepartementCommercialNode {
                    ActeurJuridiqueNode = acteurJuridiqueNodeDict[sdc.IdActeurJuridique],
                    NoCalipse = Constants.Societe.DepartementCommercial.NoCalipse(sdc.IdActeurJuridique),
                };
            }).ToList();

            // récupération des libellés des départements commerciaux
            var libellesDC = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(result.DepartementCommercialNodeList.Select(dcn => dcn.ActeurJuridiqueNode.IdActeurJuridique).ToList(), rdc);
            // Commercial-department labels are keyed by actor id, matching how these departments
            // are identified.
            foreach(var dcn in result.DepartementCommercialNodeList)
                dcn.Libelle = libellesDC[dcn.ActeurJuridiqueNode.IdActeurJuridique][0];

            // Récupération de tous les départements Editoriales
            IQueryable<Societe_DepartementEditorial> deList = from sde in rdc.Societe_DepartementEditorial 
                                                              where idActeurJuridiqueList.Contains(sde.IdActeurJuridique) select sde;
            // Editorial departments have their own id, which serves both for NoCalipse and as the
            // key for their labels.
            result.DepartementEditorialNodeList = deList.Select(sde => new { sde.Id, sde.IdActeurJuridique }).ToList().Select(sde => {
                return new SocieteConstellation.DepartementEditorialNode {
                    ActeurJuridiqueNode = acteurJuridiqueNodeDict[sde.IdActeurJuridique],
                    NoCalipse = Constants.Societe.DepartementEditorial.NoCalipse(sde.Id),
                    IdDepartementEditorial = sde.Id
                };
            }).ToList();

            // récupération des libellés des départements éditoriaux
            var libellesDE = ActeurJuridiqueDataService.GetDELibelleReferenceActive(result.DepartementEditorialNodeList.Select(den => den.IdDepartementEditorial).ToList(), rdc);
            // Takes the first label of each editorial department from the batch fetched just
            // above.
            foreach(var den in result.DepartementEditorialNodeList)
                den.Libelle = libellesDE[den.IdDepartementEditorial][0];

            // Brands are loaded only when requested. Without them, MarqueNodeList is not assigned
            // here.
            if(includeMarques) {
                // Lets each brand point to the same editorial node instance already built above.
                var departementEditorialeDict = result.DepartementEditorialNodeList.ToDictionary(den => den.IdDepartementEditorial);

                // Récupération de tous les marques
                IQueryable<Societe_Marque> mkList = from sm in rdc.Societe_Marque where idActeurJuridiqueList.Contains(sm.IdActeurJuridiqueProprietaire) select sm;
                // A brand with no IdDepartementEditorial gets a null DepartementEditorialNode.
                result.MarqueNodeList = mkList.Select(sm => new { sm.Id, sm.IdActeurJuridiqueProprietaire, sm.IdDepartementEditorial }).ToList().Select(sm => {
                    return new SocieteConstellation.MarqueNode {
                        IdMarque = sm.Id,
                        NoCalipse = Constants.Societe.Marque.NoCalipse(sm.Id),
                        ActeurJuridiqueNode = acteurJuridiqueNodeDict[sm.IdActeurJuridiqueProprietaire],
                        DepartementEditorialNode = sm.IdDepartementEditorial == null ? null : departementEditorialeDict[(int)sm.IdDepartementEditorial]
                    };
                }).ToList();

                // récupération des libellés des marques
                var libellesMarque = MarqueDataService.GetFormeLongueReferenceActive(result.MarqueNodeList.Select(mn => mn.IdMarque).ToList(), rdc);
                // Brand labels are used as returned, not indexed like the other label collections.
                foreach(var mn in result.MarqueNodeList)
                    mn.Libelle = libellesMarque[mn.IdMarque];
            }

            // activation du isMatch sur le noeud recherché
            switch(entiteReference.IdTypeEntite) {
                // Single requires exactly one node with the requested id.
                case Constants.Global.TypeEntite.IdActeurJuridique: result.ActeurJuridiqueNodeList.Single(ajn => ajn.IdActeurJuridique == entiteReference.Id).IsMatch = true; break;
                // Matches on actor id, so the actor must have exactly one visible commercial
                // department among the loaded nodes.
                case Constants.Global.TypeEntite.IdDepartementCommercial: result.DepartementCommercialNodeList.Single(dcn => dcn.ActeurJuridiqueNode.IdActeurJuridique == entiteReference.Id).IsMatch = true; break;
                case Constants.Global.TypeEntite.IdDepartementEditorial: result.DepartementEditorialNodeList.Single(den => den.IdDepartementEditorial == entiteReference.Id).IsMatch = true; break;
                // When brands were not loaded, no node is flagged for a brand request.
                case Constants.Global.TypeEntite.IdMarque: if(includeMarques) result.MarqueNodeList.Single(mn => mn.IdMarque == entiteReference.Id).IsMatch = true; break;
                // Unreachable for the values accepted by the first switch, which already rejects
                // every other type.
                default: throw new InvalidOperationException();
            }

            // The caller receives all node lists and links, with at most one node marked IsMatch.
            return result;
        }
    }
}
