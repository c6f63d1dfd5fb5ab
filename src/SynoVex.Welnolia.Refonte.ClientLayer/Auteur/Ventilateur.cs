/*
 * Turns a chain of selected facet values into author query filters, and builds the facet tree
 * shown for a result set. The selected chain lives in m_Path and is shared by every method.
 * ConstructVentilator first rebuilds that chain as nested breadcrumb nodes, then hangs one group
 * per non-empty facet of an AuteurVentilator under the deepest breadcrumb. When a node is passed
 * to Apply, breadcrumb nodes (which carry a PathIndex) cut the chain back and facet value nodes
 * (which do not) extend it. The whole chain is then replayed onto a copy of the base query. All
 * labels come from lookups on ClientLayer.InstanceData.Instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Auteur{
	/// <summary>
	/// Holds drill-down state across calls, so one instance must be kept for the life of a browsing
	/// session and reset with Clear.
	/// </summary>
	public class Ventilateur{
		/// <summary>
		/// Selected facet values in selection order; entry i is shown as the breadcrumb node with
		/// PathIndex i + 1, because PathIndex 0 is taken by the "Liste complète" node.
		/// </summary>
		private readonly List<VentilateurNodeId<VentilationType>> m_Path = new List<VentilateurNodeId<VentilationType>>();
		/// <summary>
		/// Builds the breadcrumb chain under root and returns the node that facet groups should
		/// hang from. With an empty path nothing is added and root itself is returned.
		/// </summary>
		private VentilateurNode<VentilationType> AddExistingVentilationPath(VentilateurNode<VentilationType> root){
			if (m_Path.Count > 0){
				int pathIndex = 0;
				// The "Liste complète" node gets PathIndex 0, so applying it later truncates
				// m_Path to nothing and removes every filter.
				VentilateurNode<VentilationType> node = new VentilateurNode<VentilationType>{Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++};
				root.Children.Add(node);
				// root is reused as a moving cursor: each new node becomes the parent of the next,
				// so the chain nests one level deeper per selection instead of listing them side
				// by side.
				root = node;
				foreach (var path in m_Path){
					// With two selections the tree becomes Liste complète(0) > first(1) >
					// second(2), and the second node is the one returned.
					node = new VentilateurNode<VentilationType>{
							NodeId = path, 
							IsExpanded = true,
							PathIndex = pathIndex++,
					};
					// The label lookup mirrors the cast used for the same type in
					// Apply(AuteurQuery), so a breadcrumb shows the same id that is filtering the
					// query.
					switch (path.VentilationType){
						case VentilationType.IdCategorie:
							node.Text = $"Catégorie: {ClientLayer.InstanceData.Instance.Auteur.GetCategorie((byte)path.Id)}";
							break;
						case VentilationType.IdCodeContribution:
							node.Text = $"Contribution: {ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetCodeLibelle((Int16)path.Id)}";
							break;
						case VentilationType.IdGenreCollectivite:
							node.Text = $"Genre de collectivité: {ClientLayer.InstanceData.Instance.Collectivite.GetGenre((byte)path.Id)}";
							break;
						case VentilationType.IdGenreCongres:
							node.Text = $"Genre de congrès: {ClientLayer.InstanceData.Instance.Congres.GetGenre((byte)path.Id)}";
							break;
						case VentilationType.IdLangueEcriture:
							node.Text = $"Langue d’expression: {ClientLayer.InstanceData.Instance.Global.GetLangue((Int16)path.Id)}";
							break;
						case VentilationType.IdLangueTraduite:
							node.Text = $"Langue traduite: {ClientLayer.InstanceData.Instance.Global.GetLangue((Int16)path.Id)}";
							break;
						case VentilationType.IdNationalite:
							node.Text = $"Nationalité: {ClientLayer.InstanceData.Instance.Global.GetLocalite((Int32)path.Id)}";
							break;
						case VentilationType.IdSexe:
							node.Text = $"Sexe: {ClientLayer.InstanceData.Instance.Global.GetSexe((byte)path.Id)}";
							break;
						case VentilationType.IdSource:
							node.Text = $"Source: {ClientLayer.InstanceData.Instance.Global.GetSource((byte)path.Id)}";
							break;
						case VentilationType.Rapprochement:
							node.Text = $"Rapprochement: {ClientLayer.InstanceData.Instance.Global.GetRapprochement((byte)path.Id)}";
							break;
						default:
							// Any type added to VentilationType must also be handled here, in
							// Apply(AuteurQuery) and in ConstructVentilator, or rebuilding the
							// tree throws.
							throw new Exception($"Unknown ventilationtype {path.VentilationType} {path.Id}");
					}
					root.Children.Add(node);
					// HasEffect is set on each parent once it gains a child, so every breadcrumb
					// except the deepest is marked as changing the result when applied.
					root.HasEffect = true;
					root = node;
				}
			}
			// Either the original root (empty path) or the last breadcrumb, never a node from an
			// earlier call, since all nodes here are new.
			return root;
		}

		/// <summary>
		/// Updates m_Path from the chosen node and returns a filtered copy of auteurQuery; the
		/// argument itself is not changed by this class.
		/// </summary>
		public AuteurQuery Apply(AuteurQuery auteurQuery, VentilateurNode<VentilationType> node){
			if (node.PathIndex != null){
				// Keeps the first PathIndex entries. With three selections, applying the
				// breadcrumb with PathIndex 1 removes 3 - 1 = 2 entries and keeps only the first
				// selection; PathIndex 3 removes 0 entries and changes nothing.
				m_Path.RemoveRange(node.PathIndex.Value, m_Path.Count - node.PathIndex.Value);
			}
			else{
				// A node without PathIndex is taken as a new facet value and appended, so the next
				// Apply narrows the query further.
				m_Path.Add(node.NodeId);
			}
			// The query is rebuilt from the full path every time rather than adjusted step by
			// step, which is what lets a truncation drop filters again.
			return Apply(auteurQuery);
		}

		/// <summary>
		/// Resets the drill-down; the next tree has no breadcrumbs and the next Apply(AuteurQuery)
		/// returns an unfiltered copy.
		/// </summary>
		public void Clear(){
			m_Path.Clear();
		}

		/// <summary>
		/// Replays m_Path in order onto a copy of auteurQuery; with an empty path the result is a
		/// plain copy.
		/// </summary>
		public AuteurQuery Apply(AuteurQuery auteurQuery){
			var result = new AuteurQuery(auteurQuery);
			foreach (var path in m_Path){
				switch (path.VentilationType){
					case VentilationType.IdCategorie:
						// Clearing before adding makes each facet a single-value filter: if the
						// path holds the same type twice, the later entry replaces the earlier
						// one, and any values already in the base query for that facet are
						// replaced too.
						result.IdCategorie.Clear();
						result.IdCategorie.Add((byte)path.Id);
						break;
					case VentilationType.IdCodeContribution:
						result.IdCodeContribution.Clear();
						result.IdCodeContribution.Add((Int16)path.Id);
						break;
					case VentilationType.IdGenreCollectivite:
						result.IdGenreCollectivite.Clear();
						result.IdGenreCollectivite.Add((byte)path.Id);
						break;
					case VentilationType.IdGenreCongres:
						result.IdGenreCongres.Clear();
						result.IdGenreCongres.Add((byte)path.Id);
						break;
					case VentilationType.IdLangueEcriture:
						result.IdLangueEcriture.Clear();
						result.IdLangueEcriture.Add((Int16)path.Id);
						break;
					case VentilationType.IdLangueTraduite:
						// The IdLangueTraduite facet fills the query's IdLangueTraduction list;
						// the names differ between the two types.
						result.IdLangueTraduction.Clear();
						result.IdLangueTraduction.Add((Int16)path.Id);
						break;
					case VentilationType.IdNationalite:
						result.IdNationalite.Clear();
						result.IdNationalite.Add((Int32)path.Id);
						break;
					case VentilationType.IdSexe:
						result.IdSexe.Clear();
						result.IdSexe.Add((byte)path.Id);
						break;
					case VentilationType.IdSource:
						result.IdSource.Clear();
						result.IdSource.Add((byte)path.Id);
						break;
					case VentilationType.Rapprochement:
						// Rapprochement is applied as two flags, not a list. An id equal to
						// IdRapproche sets Rapproche true and NonRapproche false, and an id equal
						// to IdNonRapproche does the reverse; any other id sets both false.
						result.Rapproche = (byte)path.Id == Constants.Global.Rapprochement.IdRapproche;
						result.NonRapproche = (byte)path.Id == Constants.Global.Rapprochement.IdNonRapproche;
						break;
					default:
						throw new Exception($"Unknown ventilationtype {path.VentilationType} {path.Id}");
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the display tree for one result breakdown and returns the top-level nodes. With a
		/// null ventilator no nodes are added, so the returned children are those of a fresh root.
		/// </summary>
		public IList<VentilateurNodeBase> ConstructVentilator(AuteurVentilator ventilator){
			var root = new VentilateurNode<VentilationType>();
			if (ventilator != null){
				// Called first so the facet groups below attach to the deepest breadcrumb; with no
				// selection this is the invisible root, and the groups become the returned top
				// level.
				var existingIdLangueRoot = AddExistingVentilationPath(root);
				VentilateurNode<VentilationType> idCategorieRoot;
				if (ventilator.IdCategorie.Count > 0){
					// The group node carries only a VentilationType and no Id. Its label counts
					// distinct values, not records: three categories give "3 Catégories", one
					// gives "1 Catégorie".
					idCategorieRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdCategorie.Count > 1 ? $"{ventilator.IdCategorie.Count} Catégories" : "1 Catégorie", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdCategorie}};
					existingIdLangueRoot.Add(idCategorieRoot);
					foreach (var categorie in ventilator.IdCategorie){
						// HasEffect is true only when picking this value would shrink the result.
						// With TotalCount 120, a category counting 45 gets true, while one
						// counting 120 gets false because it already covers every record.
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdCategorie, Id = categorie.Id}, Count = categorie.Count, Text = $"{ClientLayer.InstanceData.Instance.Auteur.GetCategorie(categorie.Id)} ({categorie.Count})", HasEffect = categorie.Count < ventilator.TotalCount};
						idCategorieRoot.Add(node);
					}
				}
				if (ventilator.IdCodeContribution.Count > 0){
					var codeContributionRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdCodeContribution.Count>1 ? $"{ventilator.IdCodeContribution.Count} Contributions" : "1 Contribution", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdCodeContribution}};
					existingIdLangueRoot.Add(codeContributionRoot);
					foreach (var codeContribution in ventilator.IdCodeContribution){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdCodeContribution, Id = codeContribution.Id}, Count = codeContribution.Count, Text = $"{ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetCodeLibelle(codeContribution.Id)} ({codeContribution.Count})", HasEffect = codeContribution.Count < ventilator.TotalCount};
						codeContributionRoot.Add(node);
					}
				}
				if (ventilator.IdGenreCollectivite.Count > 0){
					var genreCollectiviteRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdGenreCollectivite.Count>1 ? $"{ventilator.IdGenreCollectivite.Count} Genres de collectivité" : "1 Genre de collectivité", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdGenreCollectivite}};
					existingIdLangueRoot.Add(genreCollectiviteRoot);
					foreach (var genreCollectivite in ventilator.IdGenreCollectivite){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdGenreCollectivite, Id = genreCollectivite.Id}, Count = genreCollectivite.Count, Text = $"{ClientLayer.InstanceData.Instance.Collectivite.GetGenre(genreCollectivite.Id)} ({genreCollectivite.Count})", HasEffect = genreCollectivite.Count < ventilator.TotalCount};
						genreCollectiviteRoot.Add(node);
					}
				}
				if (ventilator.IdGenreCongres.Count > 0){
					var genreCongresRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdGenreCongres.Count>1 ? $"{ventilator.IdGenreCongres.Count} Genres de congrès" : "1 Genre de congrès", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdGenreCongres}};
					existingIdLangueRoot.Add(genreCongresRoot);
					foreach (var genreCongres in ventilator.IdGenreCongres){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdGenreCongres, Id = genreCongres.Id}, Count = genreCongres.Count, Text = $"{ClientLayer.InstanceData.Instance.Congres.GetGenre(genreCongres.Id)} ({genreCongres.Count})", HasEffect = genreCongres.Count < ventilator.TotalCount};
						genreCongresRoot.Add(node);
					}
				}
				if (ventilator.IdLangueEcriture.Count > 0){
					var langueEcritureRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdLangueEcriture.Count>1 ? $"{ventilator.IdLangueEcriture.Count} Langues d'écriture" : "1 Langue d’expression", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdLangueEcriture}};
					existingIdLangueRoot.Add(langueEcritureRoot);
					foreach (var langueEcriture in ventilator.IdLangueEcriture){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdLangueEcriture, Id = langueEcriture.Id}, Count = langueEcriture.Count, Text = $"{ClientLayer.InstanceData.Instance.Global.GetLangue(langueEcriture.Id)} ({langueEcriture.Count})", HasEffect = langueEcriture.Count < ventilator.TotalCount};
						langueEcritureRoot.Add(node);
					}
				}
				if (ventilator.IdLangueTraduite.Count > 0){
					var langueTraduiteRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdLangueTraduite.Count>1 ? $"{ventilator.IdLangueTraduite.Count} Langues traduites" : "1 Langue traduite", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdLangueTraduite}};
					existingIdLangueRoot.Add(langueTraduiteRoot);
					foreach (var langueTraduite in ventilator.IdLangueTraduite){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdLangueTraduite, Id = langueTraduite.Id}, Count = langueTraduite.Count, Text = $"{ClientLayer.InstanceData.Instance.Global.GetLangue(langueTraduite.Id)} ({langueTraduite.Count})", HasEffect = langueTraduite.Count < ventilator.TotalCount};
						langueTraduiteRoot.Add(node);
					}
				}
				if (ventilator.IdNationalite.Count > 0){
					var nationaliteRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdNationalite.Count>1 ? $"{ventilator.IdNationalite.Count} Nationalités" : "1 Nationalité", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdNationalite}};
					existingIdLangueRoot.Add(nationaliteRoot);
					foreach (var nationalite in ventilator.IdNationalite){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdNationalite, Id = nationalite.Id}, Count = nationalite.Count, HasEffect = nationalite.Count < ventilator.TotalCount, Text = $"{ClientLayer.InstanceData.Instance.Global.GetLocalite(nationalite.Id)} ({nationalite.Count})"};
						nationaliteRoot.Add(node);
					}
				}
				if (ventilator.IdSexe.Count > 0){
					var sexeRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdSexe.Count>1 ? $"{ventilator.IdSexe.Count} Sexes" : "1 Sexe", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdSexe}};
					existingIdLangueRoot.Add(sexeRoot);
					foreach (var sexe in ventilator.IdSexe){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.IdSexe, Id = sexe.Id}, Count = sexe.Count, HasEffect = sexe.Count < ventilator.TotalCount, Text = $"{ClientLayer.InstanceData.Instance.Global.GetSexe(sexe.Id)} ({sexe.Count})"};
						sexeRoot.Add(node);
					}
				}
				// Groups are added in a fixed order ending with Rapprochement and then Source,
				// which is the order they appear under the parent node.
				if (ventilator.IdRapprochement.Count > 0){
					var rapprochementRoot = new VentilateurNode<VentilationType>{Text = ventilator.IdRapprochement.Count>1 ? $"{ventilator.IdRapprochement.Count} Rapprochements" : "1 Rapprochement", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.Rapprochement}};
					existingIdLangueRoot.Add(rapprochementRoot);
					foreach (var rapprochement in ventilator.IdRapprochement){
						var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = VentilationType.Rapprochement, Id = rapprochement.Id}, Count = rapprochement.Count, HasEffect = rapprochement.Count < ventilator.TotalCount, Text = $"{ClientLayer.InstanceData.Instance.Global.GetRapprochement(rapprochement.Id)} ({rapprochement.Count})"};
						rapprochementRoot.Add(node);
					}
				}
				// Source goes through the shared helper with its own ventilator.Source collection,
				// producing the same group-and-values shape as the inline blocks above.
				AddSourceNode(VentilationType.IdSource, existingIdLangueRoot, ventilator.Source, ventilator.TotalCount);
			}
			// When a path exists this list holds just the "Liste complète" node, with the
			// breadcrumbs and groups below it; otherwise it holds the facet groups directly.
			return root.Children;
		}

		/// <summary>
		/// Adds one facet group of byte-keyed counts under root. It is static and does not read
		/// m_Path, so it depends only on its arguments and the label lookup.
		/// </summary>
		private static void AddSourceNode(VentilationType ventilationType, VentilateurNode<VentilationType> root, ICollection<CountedId<byte>> source, int totalCount){
			// An empty collection adds no group at all, so facets without values never appear as
			// empty headers.
			if (source.Count > 0){
				var sourceRoot = new VentilateurNode<VentilationType>{Text = source.Count > 1 ? $"{source.Count} Sources" : "1 Source", NodeId = new VentilateurNodeId<VentilationType> {VentilationType = ventilationType}};
				root.Add(sourceRoot);
				foreach (var sourceNode in source){
					// Same HasEffect rule as the other facets: a source counting fewer records
					// than totalCount narrows the result, and one equal to it does not.
					var node = new VentilateurNode<VentilationType>{NodeId = new VentilateurNodeId<VentilationType> {VentilationType = ventilationType, Id = sourceNode.Id}, Count = sourceNode.Count, HasEffect = sourceNode.Count < totalCount, Text = $"{ClientLayer.InstanceData.Instance.Global.GetSource(sourceNode.Id)} ({sourceNode.Count})"};
					sourceRoot.Add(node);
				}
			}
		}
	}
}
