/*
 * Builds master-work trees for a set of work ids. GetIdOeuvreToIdMaitreDictionary walks the master
 * links up from the requested works, then down from every work reached. GetOeuvreMaitreTrees turns
 * those child-to-master pairs into linked nodes, with the works that have no master as roots. It
 * then fills each node, in batches of ChunkSize ids, with titles, category, type, genres,
 * publication dates, identical-work links and ranked author contributions. SetAuteurFormes runs
 * last over all nodes to replace the empty author labels, and the same data context is passed
 * through every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		/// <summary>
		/// Author ids from both contribution lists are deduplicated by Union and fetched in
		/// batches. For each batch, every contribution of every node is checked, and ids outside
		/// the batch simply miss both dictionaries and are left unchanged.
		/// </summary>
		static void SetAuteurFormes(HashSet<RechercheControleResultTree.OeuvreNode> oeuvreNodes, RefonteDataContext rdc)
		{
			int[][] idAuteurChunks = oeuvreNodes.SelectMany(node => node.ContributionsAuteur.Select(ca => ca.Auteur.Id))
				.Union(oeuvreNodes.SelectMany(node => node.ContributionsAuteur2.Select(ca => ca.Auteur.Id)))
				.AsChunks(ChunkSize).ToArray();

			foreach (int[] idAuteurChunk in idAuteurChunks)
			{
				Dictionary<int, AuteurDataService.FormeAutorite> formesAutorites
					= AuteurDataService.GetFormesAutorites(idAuteurChunk.ToList(), formeNormee: true, rdc: rdc, skipCache: false);
				Dictionary<int, AuteurDataService.FormeAutorite> formesNominales
					= AuteurDataService.GetFormesAutorites(idAuteurChunk.ToList(), formeNormee: false, rdc: rdc, skipCache: false);

				foreach (RechercheControleResultTree.OeuvreNode oeuvreNode in oeuvreNodes)
				{
					foreach (ContributionAuteurData ca in oeuvreNode.ContributionsAuteur)
					{
						int idAuteur = ca.Auteur.Id;
						AuteurDataService.FormeAutorite formeAutorite;

						if (formesAutorites.TryGetValue(idAuteur, out formeAutorite))
						{
							ca.Auteur = IdLibelle.New(idAuteur, formeAutorite.Libelle);
							ca.IdCategorie = formeAutorite.IdCategorie;
						}

						// Runs after the authority lookup, so when an author has both forms,
						// IdCategorie ends up holding the nominal form's value.
						if (formesNominales.TryGetValue(idAuteur, out formeAutorite))
						{
							ca.FormeNominaleAuteur = formeAutorite.Libelle;
							ca.IdCategorie = formeAutorite.IdCategorie;
						}
					}

					foreach (ContributionAuteurData ca in oeuvreNode.ContributionsAuteur2)
					{
						int idAuteur = ca.Auteur.Id;
						AuteurDataService.FormeAutorite formeAutorite;

						if (formesAutorites.TryGetValue(idAuteur, out formeAutorite))
						{
							ca.Auteur = IdLibelle.New(idAuteur, formeAutorite.Libelle);
							ca.IdCategorie = formeAutorite.IdCategorie;
						}

						if (formesNominales.TryGetValue(idAuteur, out formeAutorite))
						{
							ca.FormeNominaleAuteur = formeAutorite.Libelle;
							ca.IdCategorie = formeAutorite.IdCategorie;
						}
					}
				}
			}
		}

		#region Zone de texte oeuvres

		/// <summary>
		/// Throws unless the batch call yields exactly one root, for example when the master links
		/// of this work loop back on themselves so that no work in the map lacks a master.
		/// </summary>
		public RechercheControleResultTree.OeuvreNode GetOeuvreMaitreTree(int idOeuvre, RefonteDataContext rdc)
		{
			List<RechercheControleResultTree.OeuvreNode> nodes = GetOeuvreMaitreTrees(new[] { idOeuvre }, rdc);
			if (nodes.Count != 1) throw new InvalidOperationException();
			return nodes[0];
		}

		public List<RechercheControleResultTree.OeuvreNode> GetOeuvreMaitreTrees(ICollection<int> idsOeuvre,
			RefonteDataContext rdc)
		{
			var rootNodes = new List<RechercheControleResultTree.OeuvreNode>();
			Dictionary<int, int> idOeuvreToIdMaitre = GetIdOeuvreToIdMaitreDictionary(idsOeuvre, rdc);

			// Roots are the requested ids plus every master, minus every id that has a master.
			// With B master of C, A master of B and a request for C, the map is {C:B, B:A, plus
			// any other children}, and only A remains.
			var idsOeuvreRootMaitre = new HashSet<int>(idsOeuvre);
			foreach (int idOeuvreMaitre in idOeuvreToIdMaitre.Values)
			{
				idsOeuvreRootMaitre.Add(idOeuvreMaitre);
			}

			foreach (int idOeuvre in idOeuvreToIdMaitre.Keys)
			{
				idsOeuvreRootMaitre.Remove(idOeuvre);
			}

			// Création des rootNodes.
			var idsOeuvreToNodes = new Dictionary<int, RechercheControleResultTree.OeuvreNode>();
			foreach (int idOeuvreRoot in idsOeuvreRootMaitre)
			{
				string noCalipse = Oeuvre.NoCalipse(idOeuvreRoot);
				var rootNode = new RechercheControleResultTree.OeuvreNode(idOeuvreRoot, noCalipse)
				{
					IsMatch = idsOeuvre.Contains(idOeuvreRoot)
				};
				idsOeuvreToNodes.Add(idOeuvreRoot, rootNode);
				rootNodes.Add(rootNode);
			}

			// Création des noeuds "fils".
			foreach (int idOeuvre in idOeuvreToIdMaitre.Keys)
			{
				string noCalipse = Oeuvre.NoCalipse(idOeuvre);
				var node = new RechercheControleResultTree.OeuvreNode(idOeuvre, noCalipse)
				{
					IsMatch = idsOeuvre.Contains(idOeuvre)
				};
				// Ids that are keys were removed from the root set, so roots and children are
				// disjoint and Add never meets a duplicate here.
				idsOeuvreToNodes.Add(idOeuvre, node);
			}

			// Création de la hiérarchie.
			foreach (var oeuvreRelation in idOeuvreToIdMaitre)
			{
				int idOeuvre = oeuvreRelation.Key, idOeuvreMaitre = oeuvreRelation.Value;
				RechercheControleResultTree.OeuvreNode eachNode = idsOeuvreToNodes[idOeuvre];
				// Every master was added to the root set and dropped only if it has a master
				// itself, in which case it got a child node, so this lookup always finds a node.
				idsOeuvreToNodes[idOeuvreMaitre].Oeuvres.Add(eachNode);
			}

			// Data is loaded by each node's first IdsOeuvre entry, deduplicated and split into
			// batches so each query's Contains list stays within ChunkSize ids.
			var allNodes = new HashSet<RechercheControleResultTree.OeuvreNode>(idsOeuvreToNodes.Values);
			// Pour que pour chaque noeud, il ne doit avoir qu'un seul IdOeuvre de ce noeud.
			foreach (int[] idsOeuvreChunk in allNodes.Select(node => node.IdsOeuvre[0])
				.Distinct().ToList().AsChunks(ChunkSize))
			{
				var oeuvreTitrailleFactory = new OeuvreTitrailleFactory(idsOeuvreChunk, m_MentionsCalculeesFactory, rdc, false)
				{
					NeedListTitre = true
				};
				oeuvreTitrailleFactory.Generate();

				IQueryable<Oeuvre_LiaisonGenreOeuvre> oeuvre_LiaisonsGenreOeuvre = rdc.Oeuvre_LiaisonGenreOeuvre
					.Where(olgo => idsOeuvreChunk.Contains(olgo.IdOeuvre));
				// ToLookup runs the query once for the batch, and the lookup returns an empty
				// sequence for a work with no genre, so IdGenre becomes an empty list.
				ILookup<int, short> olgoIdOeuvreToOlgoIdGenre
					= oeuvre_LiaisonsGenreOeuvre.Select(olgo => new { olgo.IdOeuvre, olgo.IdGenre }).ToLookup(olgo => olgo.IdOeuvre, olgo => olgo.IdGenre);

				foreach (var oeuvreListTitre in oeuvreTitrailleFactory.ListTitre)
				{
					int idOeuvre = oeuvreListTitre.Key;
					string listTitre = oeuvreListTitre.Value;

					idsOeuvreToNodes[idOeuvre].ListTitre = listTitre;
				}

				IQueryable<Oeuvre_Oeuvre> oeuvres = rdc.Oeuvre_Oeuvre.Where(oo => idsOeuvreChunk.Contains(oo.Id));
				foreach (var oo in oeuvres.Select(oo => new { oo.Id, oo.IdCategorie, oo.IdType, oo.Date1erePublication, oo.DateFinPublication }))
				{
					RechercheControleResultTree.OeuvreNode eachNode = idsOeuvreToNodes[oo.Id];
					eachNode.IdCategorie = oo.IdCategorie;
					eachNode.IdType = oo.IdType;
					eachNode.IdGenre = olgoIdOeuvreToOlgoIdGenre[oo.Id].ToList();
					eachNode.Date1erePublication = oo.Date1erePublication;
					eachNode.DateFinPublication = oo.DateFinPublication;
				}

				// Charger les liaisons identiques.
				var idOeuvreToIdOeuvreIdentique = new Dictionary<int, int>();

				// Links are read from both sides, so a work is found whether it is stored as
				// IdOeuvre or IdOeuvreLie. Only one identical work is kept per id, and the second
				// pass overwrites the first for a work present in both.
				foreach (var oli in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvreChunk.Contains(oli.IdOeuvre)))
				{
					idOeuvreToIdOeuvreIdentique[oli.IdOeuvre] = oli.IdOeuvreLie;
				}

				foreach (var oli in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvreChunk.Contains(oli.IdOeuvreLie)))
				{
					idOeuvreToIdOeuvreIdentique[oli.IdOeuvreLie] = oli.IdOeuvre;
				}

				foreach (var idOeuvreRelation in idOeuvreToIdOeuvreIdentique)
				{
					idsOeuvreToNodes[idOeuvreRelation.Key].IdOeuvreIdentique = idOeuvreRelation.Value;
				}

				// Charger les auteurs.
				foreach (var ola in rdc.Oeuvre_LiaisonAuteur.Where(ola => idsOeuvreChunk.Contains(ola.IdOeuvre))
					.OrderBy(ola => ola.IdOeuvre).ThenBy(ola => ola.Rang)
					.Select(ola => new { ola.IdOeuvre, ola.IdCodeContribution, ola.IdLanguesTraductionList, ola.IdAuteur }))
				{
					// The query is ordered by IdOeuvre then Rang, so each node's list follows rank
					// order. The empty labels are placeholders that SetAuteurFormes fills once all
					// batches are done.
					idsOeuvreToNodes[ola.IdOeuvre].ContributionsAuteur.Add(new ContributionAuteurData
					{
						IdContribution = ola.IdCodeContribution,
						IdLanguesTraductionList = ola.IdLanguesTraductionList,
						Auteur = IdLibelle.New(ola.IdAuteur, ""),
						FormeNominaleAuteur = ""
					});
				}
			}

			SetAuteurFormes(allNodes, rdc);
			return rootNodes;
		}

		/// <summary>
		/// Makes two breadth-first passes. The first follows IdOeuvreMaitre upward from the
		/// requested ids until no new master appears, and the explored set stops a loop of links
		/// from running forever. The second restarts from every id seen and, level by level,
		/// collects all works whose master is among them, so siblings and cousins join the map.
		/// Requesting C with chain A←B←C and D also under B gives {C:B, B:A, D:B}.
		/// </summary>
		static Dictionary<int, int> GetIdOeuvreToIdMaitreDictionary(IEnumerable<int> idsOeuvre, RefonteDataContext rdc)
		{
			var idOeuvreToIdMaitre = new Dictionary<int, int>();

			var idsOeuvreExplores = new HashSet<int>(idsOeuvre);
			HashSet<int> idsOeuvreToExplore = new HashSet<int>(idsOeuvreExplores);
			while (idsOeuvreToExplore.Count != 0)
			{
				var idOeuvreMaitreToExploreInNextStep = new HashSet<int>();
				// Explorer les oeuvres pour trouver leur maitres.
				foreach (int[] chunk in idsOeuvreToExplore.AsChunks(ChunkSize))
				{
					IQueryable<Oeuvre_Oeuvre> oeuvres = rdc.Oeuvre_Oeuvre.Where(oo => chunk.Contains(oo.Id) && oo.IdOeuvreMaitre.HasValue);

					foreach (var oo in oeuvres.Select(oo => new { oo.Id, IdOeuvreMaitre = oo.IdOeuvreMaitre.Value }))
					{
						// Indexer assignment is used because the downward pass meets these works
						// again as children of their masters.
						idOeuvreToIdMaitre[oo.Id] = oo.IdOeuvreMaitre;
						if (!idsOeuvreExplores.Contains(oo.IdOeuvreMaitre))
						{
							idsOeuvreExplores.Add(oo.IdOeuvreMaitre);
							idOeuvreMaitreToExploreInNextStep.Add(oo.IdOeuvreMaitre);
						}
					}
				}

				idsOeuvreToExplore = idOeuvreMaitreToExploreInNextStep;
			}

			// Explorer pour trouver les oeuvres propres.
			idsOeuvreToExplore = new HashSet<int>(idsOeuvreExplores);
			while (idsOeuvreToExplore.Count != 0)
			{
				var idsOeuvreToExploreInNextStep = new HashSet<int>();
				foreach (int[] chunk in idsOeuvreToExplore.AsChunks(ChunkSize))
				{
					IQueryable<Oeuvre_Oeuvre> oeuvres = rdc.Oeuvre_Oeuvre.Where(oo => chunk.Contains(oo.IdOeuvreMaitre.Value));
					foreach (var oo in oeuvres.Select(oo => new { oo.Id, IdOeuvreMaitre = oo.IdOeuvreMaitre.Value }))
					{
						// Works already found upward reappear here, so the explored check keeps
						// them from being queued a second time.
						idOeuvreToIdMaitre[oo.Id] = oo.IdOeuvreMaitre;
						if (!idsOeuvreExplores.Contains(oo.Id))
						{
							idsOeuvreExplores.Add(oo.Id);
							idsOeuvreToExploreInNextStep.Add(oo.Id);
						}
					}
				}

				idsOeuvreToExplore = idsOeuvreToExploreInNextStep;
			}

			return idOeuvreToIdMaitre;
		}

		#endregion
	}
}
