/*
 * Turns a search result made of titre-forme ids and exposition ids into a tree of nodes grouped
 * either per titre-forme or per exposition. Link rows and entities are loaded from the data
 * context in chunks of 512 ids. ConvertTitreFormeResult fills the instance fields for
 * collectivités, personnes, the organising-collectivité lookup and the node dictionaries, plus
 * dummyTitlePrefix, before it calls CreateTitreFormeNode and CreateExpositionNode. The static
 * helpers group œuvre ids under their root master œuvre into summary nodes and rebuild an
 * id-to-node index from a node hierarchy.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		#region Méthodes "ConvertTitreFormeResult"

		public TitreFormeResultTree ConvertTitreFormeResult(TitreFormeResult titreFormeResult, RefonteDataContext rdc)
		{
			// A null set from the caller becomes an empty list. Both lists are copies, so
			// narrowing or widening them later leaves titreFormeResult untouched.
			List<int> idTitreFormeSet;
			if (titreFormeResult.IdTitreFormeSet == null)
			{
				idTitreFormeSet = new List<int>();
			}
			else
			{
				idTitreFormeSet = new List<int>(titreFormeResult.IdTitreFormeSet);
			}

			List<int> idExpositionSet;
			if (titreFormeResult.IdExpositionSet == null)
			{
				idExpositionSet = new List<int>();
			}
			else
			{
				idExpositionSet = new List<int>(titreFormeResult.IdExpositionSet);
			}

			// These queries are deferred and only run when the Intersect or Union below enumerates
			// them. Chunking at 512 keeps each Contains list bounded.
			var idTitreFormeToIdExpositionEnumerable =
				from idTitreFormeChunk in CollectionUtils.AsChunks(idTitreFormeSet, 512)
				from l in rdc.Enregistrement_LiaisonTitreForme.Where(l => idTitreFormeChunk.Contains(l.IdTitreForme) && l.IdExposition != null).ToList()
				select new Tuple<int, int>(l.IdTitreForme, l.IdExposition.Value);

			var idTitreFormeImpliedByIdExpositionEnumerable =
				from idExpositionChunk in CollectionUtils.AsChunks(idExpositionSet, 512)
				from l in rdc.Enregistrement_LiaisonTitreForme.Where(l => l.IdExposition != null && idExpositionChunk.Contains(l.IdExposition.Value)).ToList()
				select new Tuple<int, int>(l.IdTitreForme, l.IdExposition.Value);

			List<Tuple<int, int>> idTitreFormeToIdExpositionList;

			// With both sets given, only link pairs that join a requested titre-forme to a
			// requested exposition are kept, and both sets shrink to those pairs; Tuple equality
			// is by value. Example: titre-formes {1,2}, expositions {10}, links
			// (1,10),(2,11),(3,10): the first query yields (1,10),(2,11), the second yields
			// (1,10),(3,10), and only (1,10) remains, giving {1} and {10}.
			if (idTitreFormeSet.Count > 0 &&
				idExpositionSet.Count > 0)
			{
				idTitreFormeToIdExpositionList = (
					from x in idTitreFormeToIdExpositionEnumerable.Intersect(idTitreFormeImpliedByIdExpositionEnumerable)
					select x).ToList();
				idTitreFormeSet = (
					from x in idTitreFormeToIdExpositionList
					select x.Item1).Distinct().ToList();
				idExpositionSet = (
					from x in idTitreFormeToIdExpositionList
					select x.Item2).Distinct().ToList();
			}
			else
			{
				// With one set empty, all links touching the other set are kept, and the empty
				// side is widened from them. Example: expositions {10} alone with links
				// (1,10),(3,10) gives titre-formes {1,3}.
				idTitreFormeToIdExpositionList = (
					from x in idTitreFormeToIdExpositionEnumerable.Union(idTitreFormeImpliedByIdExpositionEnumerable)
					select x).ToList();
				idTitreFormeSet = (
					from x in idTitreFormeSet.Union(from y in idTitreFormeToIdExpositionList select y.Item1)
					select x).ToList();
				idExpositionSet = (
					from x in idExpositionSet.Union(from y in idTitreFormeToIdExpositionList select y.Item2)
					select x).ToList();
			}

			var tfeens =
				(from idTitreFormeChunk in CollectionUtils.AsChunks(idTitreFormeSet, 512)
				 from tf in rdc.TitreForme_TitreForme.Where(tf => idTitreFormeChunk.Contains(tf.Id)).ToList()
				 select tf).ToList();

			var eens =
				(from idExpositionChunk in CollectionUtils.AsChunks(idExpositionSet, 512)
				 from e in rdc.TitreForme_Exposition.Where(e => idExpositionChunk.Contains(e.Id)).ToList()
				 select e).ToList();

			// Rows are sorted by RangCollectivite within each chunk, so each lookup group lists
			// its collectivités in rank order.
			var iceens =
				from idExpositionChunk in CollectionUtils.AsChunks(idExpositionSet, 512)
				from ie in rdc.TitreForme_LiaisonCollectiviteOrganisatrice.Where(ie => idExpositionChunk.Contains(ie.IdExposition)).OrderBy(ie => ie.RangCollectivite).ToList()
				select new { IdExposition = ie.IdExposition, IdCollectivite = ie.IdCollectivite };
			this.idCollectiviteOrganisatriceLookup = iceens.ToLookup(x => x.IdExposition, x => x.IdCollectivite);

			var idAutoriteSet =
				from tf in tfeens
				where tf.IdCollectiviteAccueil != null
				select tf.IdCollectiviteAccueil.Value;

			// Host collectivités and organising collectivités are merged into one distinct id
			// sequence, which is queried twice below.
			idAutoriteSet =
				idAutoriteSet.Union(
					from g in this.idCollectiviteOrganisatriceLookup
					from x in g select x);

			{
				Dictionary<int, string> formeNominaleDict = CollectiviteDataService.GetFormesAutorite(idAutoriteSet, false, rdc, false);
				Dictionary<int, string> libelleDict = CollectiviteDataService.GetFormesAutorite(idAutoriteSet, true, rdc, false);

				// Keys come from libelleDict. Each of those ids must also be in formeNominaleDict,
				// or the indexer throws.
				this.collectiviteDict =
					(from kv in libelleDict
					 let idCodeLibelle =
					 	IdCodeLibelle.New(kv.Key, formeNominaleDict[kv.Key], kv.Value)
					 select idCodeLibelle)
					.ToDictionary(idCodeLibelle => idCodeLibelle.Id);
			}

			var idPersonneSet =
				from tf in tfeens
				where tf.IdPersonne != null
				select tf.IdPersonne.Value;

			{
				Dictionary<int, string> formeNominaleDict = PersonneDataService.GetFormesAutorite(idPersonneSet, rdc, false, false);
				Dictionary<int, string> libelleDict = PersonneDataService.GetFormesAutorite(idPersonneSet, rdc, true, false, true);

				// Same pairing as for collectivités, applied to the personnes referenced by the
				// loaded titre-formes.
				this.personneDict =
					(from kv in libelleDict
					 let idCodeLibelle =
					 	IdCodeLibelle.New(kv.Key, formeNominaleDict[kv.Key], kv.Value)
					 select idCodeLibelle)
					.ToDictionary(idCodeLibelle => idCodeLibelle.Id);
			}

			// Ids here are distinct because the id sets were made distinct above, so ToDictionary
			// does not hit duplicate keys.
			this.titreFormeNodeDict =
				(from tf in tfeens
				 select CreateTitreFormeNode(tf))
				.ToDictionary(tf => tf.IdTitreForme);
			// The counter is reset after the titre-forme nodes are built and before the exposition
			// nodes are created.
			this.dummyTitlePrefix = 0;
			this.expositionNodeDict =
				(from e in eens
				 select CreateExpositionNode(e))
				.ToDictionary(e => e.IdExposition);

			var treeLabelBuilder = new TitreFormeResultTree();
			{
				// The per-titre-forme list follows the caller's original id order, not the
				// narrowed set. Ids with no loaded node are skipped.
				if (titreFormeResult.IdTitreFormeSet != null)
				{
					treeLabelBuilder.PerTitreFormeList = new List<KeyValuePair<TitreFormeResultTree.TitreFormeNode, IList<TitreFormeResultTree.ExpositionNode>>>();

					var idTitreFormeLookup =
						idTitreFormeToIdExpositionList.ToLookup(kv => kv.Item1, kv => kv.Item2);
					foreach (var idTitreForme in titreFormeResult.IdTitreFormeSet)
					{
						var titreFormeNode = this.titreFormeNodeDict.ItemOrDefault(idTitreForme);
						if (titreFormeNode != null)
						{
							List<TitreFormeResultTree.ExpositionNode> idExpositionList;
							// Only exposition-category titre-formes get their linked exposition
							// nodes. A lookup miss yields an empty sequence rather than an error.
							if (titreFormeNode.Categorie == Categorie.Exposition)
							{
								idExpositionList =
									(from idExposition in idTitreFormeLookup[idTitreForme]
									 let expositionNode = this.expositionNodeDict.ItemOrDefault(idExposition)
									 where expositionNode != null
									 select expositionNode)
									 .ToList();
							}
							else
							{
								idExpositionList = new List<TitreFormeResultTree.ExpositionNode>();
							}
							treeLabelBuilder.PerTitreFormeList.Add(
								new KeyValuePair<TitreFormeResultTree.TitreFormeNode, IList<TitreFormeResultTree.ExpositionNode>>(
									titreFormeNode,
									idExpositionList));
						}
					}
				}
			}

			{
				// The per-exposition list is built only when the caller gave expositions without
				// titre-formes. Otherwise the grouping above already covers the links.
				if (titreFormeResult.IdExpositionSet != null &&
					titreFormeResult.IdTitreFormeSet == null)
				{
					treeLabelBuilder.PerExpositionList = new List<KeyValuePair<TitreFormeResultTree.ExpositionNode, IList<TitreFormeResultTree.TitreFormeNode>>>();

					var idExpositionLookup =
						idTitreFormeToIdExpositionList.ToLookup(kv => kv.Item2, kv => kv.Item1);
					foreach (var idExposition in titreFormeResult.IdExpositionSet)
					{
						var expositionNode = this.expositionNodeDict.ItemOrDefault(idExposition);
						if (expositionNode != null)
						{
							List<TitreFormeResultTree.TitreFormeNode> titreFormeNodeList =
								(from idTitreForme in idExpositionLookup[idExposition].ToList()
								 let tfn = this.titreFormeNodeDict.ItemOrDefault(idTitreForme)
								 where tfn != null
								 select tfn)
								.ToList();
							treeLabelBuilder.PerExpositionList.Add(
								new KeyValuePair<TitreFormeResultTree.ExpositionNode, IList<TitreFormeResultTree.TitreFormeNode>>(
									expositionNode,
									titreFormeNodeList));
						}
					}
				}
			}

			return treeLabelBuilder;
		}
		#endregion


		#region Méthodes "CreateSummaryNodes"
		/// <summary>
		/// Walks the node hierarchy depth-first and maps every id of each node to that node,
		/// overwriting any existing entry.
		/// </summary>
		private static void RebuildIdOeuvreToNode(Dictionary<int, RechercheControleResultTree.OeuvreNode> idOeuvreToNode, IList<RechercheControleResultTree.OeuvreNode> oeuvreNodes)
		{
			foreach (var node in oeuvreNodes)
			{
				foreach (var idOeuvre in node.IdsOeuvre)
				{
					idOeuvreToNode[idOeuvre] = node;
				}
				RebuildIdOeuvreToNode(idOeuvreToNode, node.Oeuvres);
			}
		}

		/// <summary>
		/// Builds one primary node per root master œuvre. Every input id and every id along its
		/// master chain is added to idOeuvreToNode, so the dictionary must not already hold them or
		/// Add throws.
		/// </summary>
		private static List<RechercheControleResultTree.OeuvreNode> CreateSummaryNodes(Dictionary<int, RechercheControleResultTree.OeuvreNode> idOeuvreToNode, IEnumerable<int> idsOeuvre, RefonteDataContext rdc)
		{
			var primaryNodes = new List<RechercheControleResultTree.OeuvreNode>();

			var idOeuvreToIdMaitre = GetIdOeuvreToIdMaitreDictionary(idsOeuvre, rdc);

			// Masters are added first, then every id that has its own master is removed, which
			// leaves only roots. Example: ids {5,7} with 5→7 and 7→9 become {5,7,9}, then {9}.
			var idOeuvreHashSet = new HashSet<int>(idsOeuvre);
			// include master ouvrages
			foreach (var idMaitre in idOeuvreToIdMaitre.Values)
			{
				idOeuvreHashSet.Add(idMaitre);
			}
			foreach (var idMaitre in idOeuvreToIdMaitre.Keys)
			{
				idOeuvreHashSet.Remove(idMaitre);
			}

			foreach (var idOeuvre in idOeuvreHashSet)
			{
				var nocalipse = Constants.Oeuvre.Oeuvre.NoCalipse(idOeuvre);
				var node = new RechercheControleResultTree.OeuvreNode(idOeuvre, nocalipse);
				primaryNodes.Add(node);
				idOeuvreToNode.Add(idOeuvre, node);
			}

			// Each id with a master follows the chain up to its root, so 5→7→9 ends at 9. The id
			// is then appended to that root's node and indexed to it.
			foreach (var idOeuvre in idOeuvreToIdMaitre.Keys)
			{
				var idMaitre = idOeuvre;
				int localidMaitre;
				while (idOeuvreToIdMaitre.TryGetValue(idMaitre, out localidMaitre))
				{
					idMaitre = localidMaitre;
				}
				// The root was created in the loop above, because it is a master value that has no
				// master of its own.
				var primaryNode = idOeuvreToNode[idMaitre];
				primaryNode.IdsOeuvre.Add(idOeuvre);
				primaryNode.NosCalipse.Add(Constants.Oeuvre.Oeuvre.NoCalipse(idOeuvre));

				idOeuvreToNode.Add(idOeuvre, primaryNode);
			}
			return primaryNodes;
		}

		#endregion
	}
}
