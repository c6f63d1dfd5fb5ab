using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using Serie = SynoVex.Welnolia.Refonte.Constants.Serie;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
	internal partial class HierarchyGraphFactory<TNodePayload, TEdgePayload>
	{
		public enum Depth
		{
			Marque,
			Serie,
			Enregistrement
		}

		protected HierarchyGraph<TNodePayload, TEdgePayload> m_HierarchyGraph;
		protected readonly EntiteDataService m_EntiteDataService;
		protected readonly RefonteDataContext m_RefonteDataContext;
		protected readonly EntiteReference m_EntiteReference;

		protected Depth DownTo
		{
			get; private set;
		}

		protected bool ExcludeDepartementsCommerciaux { get; set; }
		protected bool ExcludeDepartementsEditoriaux { get; set; }
		protected bool IncludeRedundantProprietaireEdges { get; set; }
		protected bool IncludeEntitiesFromOtherProprietaire { get; set; }

		/// <summary>
		/// Both enumerations are lazy, so they reflect the graph as it is when enumerated. Nodes
		/// with a null payload are left out.
		/// </summary>
		protected IEnumerable<HierarchyGraphNode<TNodePayload>> GetAllNodesWithPayload()
		{
			return m_HierarchyGraph.AJNodeDictionary.Values.Where(n => n.Payload != null)
				.Concat(m_HierarchyGraph.DCNodeDictionary.Values.Where(n => n.Payload != null))
				.Concat(m_HierarchyGraph.DENodeDictionary.Values.Where(n => n.Payload != null))
				.Concat(m_HierarchyGraph.MNodeDictionary.Values.Where(n => n.Payload != null))
				.Concat(m_HierarchyGraph.SNodeDictionary.Values.Where(n => n.Payload != null))
				.Concat(m_HierarchyGraph.ENodeDictionary.Values.Where(n => n.Payload != null));
		}

		protected IEnumerable<TNodePayload> GetAllNodePayloads()
		{
			return m_HierarchyGraph.AJNodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload)
				.Concat(m_HierarchyGraph.DCNodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload))
				.Concat(m_HierarchyGraph.DENodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload))
				.Concat(m_HierarchyGraph.MNodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload))
				.Concat(m_HierarchyGraph.SNodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload))
				.Concat(m_HierarchyGraph.ENodeDictionary.Values.Where(n => n.Payload != null).Select(n => n.Payload));
		}

		public HierarchyGraphFactory(EntiteDataService entiteDataService, RefonteDataContext refonteDataContext, EntiteReference entiteReference, Depth downTo)
		{
			m_RefonteDataContext = refonteDataContext;
			m_EntiteReference = entiteReference;
			m_EntiteDataService = entiteDataService;
			DownTo = downTo;
		}

		/// <summary>
		///     <para>
		///         - A payload should be instantiate for every node inserted in the hierarchy graph.
		///     </para>
		///     <para>
		///         - If an entiteReference couple already exists, the new one won't be inserted and will not overwrite the existing one.
		///     </para>
		///     <para>
		///         - If an entiteReference of the wrong TypeEntite is passed to the method, the results will be unpredicted.
		///     </para>
		///     <para>
		///         - If an entiteReference with an Id that doesn't correspond to any entity is passed to the method, the
		///         results will be unpredicted.
		///     </para>
		/// </summary>
		protected void GenerateHierarchyGraph()
		{
			m_HierarchyGraph = new HierarchyGraph<TNodePayload, TEdgePayload>();

			// Each root type starts its own mix of downward and upward walks. Any other
			// IdTypeEntite throws InvalidOperationException.
			switch (m_EntiteReference.IdTypeEntite)
			{
				case Constants.Global.TypeEntite.IdActeurJuridique:
					GenerateForActeurJuridique(m_EntiteReference);
					break;
				case Constants.Global.TypeEntite.IdDepartementCommercial:
					GenerateForDepartementCommercial(m_EntiteReference);
					break;
				case Constants.Global.TypeEntite.IdDepartementEditorial:
					GenerateForDepartementEditorial(m_EntiteReference);
					break;
				case Constants.Global.TypeEntite.IdMarque:
					GenerateForMarque(m_EntiteReference);
					break;
				case Constants.Global.TypeEntite.IdSerie:
					GenerateForSerie(m_EntiteReference);
					break;
				case Constants.Global.TypeEntite.IdEnregistrement:
					GenerateForEnregistrement(m_EntiteReference);
					break;
				default:
					throw new InvalidOperationException("Invalid type entite");
			}
		}

		private void GenerateForActeurJuridique(EntiteReference acteurJuridiqueEntiteReference)
		{
			// The root node is added with both ancestor and offspring flags false, so it can be
			// told apart from the nodes reached by the walks.
			var node = NewNode(acteurJuridiqueEntiteReference);
			m_HierarchyGraph.AJNodeDictionary.Add(acteurJuridiqueEntiteReference.Id, node);

			AddActeurJuridiquesAndLower();

			AddParentsFromAJ(acteurJuridiqueEntiteReference);
		}

		private void GenerateForDepartementCommercial(EntiteReference departementCommercialEntiteReference)
		{
			var node = NewNode(departementCommercialEntiteReference);
			m_HierarchyGraph.DCNodeDictionary.Add(departementCommercialEntiteReference.Id, node);

			AddParentsFromDC(departementCommercialEntiteReference);
		}

		private void GenerateForDepartementEditorial(EntiteReference departementEditorialEntiteReference)
		{
			var node = NewNode(departementEditorialEntiteReference);
			m_HierarchyGraph.DENodeDictionary.Add(departementEditorialEntiteReference.Id, node);

			AddMarquesAndLower();

			AddParentsFromDE(departementEditorialEntiteReference);
		}

		private void GenerateForMarque(EntiteReference marqueEntiteReference)
		{
			var node = NewNode(marqueEntiteReference);
			m_HierarchyGraph.MNodeDictionary.Add(marqueEntiteReference.Id, node);

			AddSeriesAndLower();

			AddParentsFromM(marqueEntiteReference);
		}

		private void GenerateForSerie(EntiteReference serieEntiteReference)
		{
			var node = NewNode(serieEntiteReference);
			m_HierarchyGraph.SNodeDictionary.Add(serieEntiteReference.Id, node);

			// A serie root collects its descendants, then its ancestors.
			AddSeriesAndLower();

			AddParentsFromS(serieEntiteReference);
		}

		private void GenerateForEnregistrement(EntiteReference enregistrementEntiteReference)
		{
			var node = NewNode(enregistrementEntiteReference);
			m_HierarchyGraph.ENodeDictionary.Add(enregistrementEntiteReference.Id, node);

			AddParentsFromE(enregistrementEntiteReference);
		}

		/// <summary>
		///     <para>Precondition: The AconteurJuridiqueNodeDictionary should not be empty.</para>
		/// </summary>
		private void AddActeurJuridiquesAndLower()
		{
			// Seeds the walk with the acteur juridique already in the graph, which is why that
			// dictionary must not be empty.
			var idsToDo = new HashSet<int>(m_HierarchyGraph.AJNodeDictionary.Keys);

			while (idsToDo.Count != 0)
			{
				var idsToDoList = idsToDo.ToList();

				idsToDo.Clear();
				// This is a breadth-first walk of hierarchical ownership links. Only children that
				// are new nodes are queued, so a cycle or a shared child is expanded just once.
				foreach (var slr in m_RefonteDataContext.Societe_LienRelationnel.Where(slr => slr.Hierarchique != 0 && idsToDoList.Contains(slr.IdActeurJuridiqueParent)).Select(slr => new { slr.IdActeurJuridiqueParent, slr.IdActeurJuridiqueEnfant }))
				{
					var parentEntiteReference = EntiteReference.NewForActeurJuridique(slr.IdActeurJuridiqueParent);
					var childEntiteReference = EntiteReference.NewForActeurJuridique(slr.IdActeurJuridiqueEnfant);

					if (AddOffspringNode(childEntiteReference))
						idsToDo.Add(childEntiteReference.Id);

					AddEdge(parentEntiteReference, childEntiteReference, true);
				}
			}

			AddDepartementsAndLower();
		}

		/// <summary>
		///     <para>Precondition: The AconteurJuridiqueNodeDictionary should not be empty.</para>
		/// </summary>
		private void AddDepartementsAndLower()
		{
			var idsList = m_HierarchyGraph.AJNodeDictionary.Keys.ToList();

			if (!ExcludeDepartementsCommerciaux)
			{
				var qDepartementCommerciaux = m_RefonteDataContext.Societe_DepartementCommercial.Where(sdc => idsList.Contains(sdc.IdActeurJuridique) && sdc.Visible != 0).Select(sdc => sdc.IdActeurJuridique);
				foreach (var idActeurJuridique in qDepartementCommerciaux)
				{
					var aj = EntiteReference.NewForActeurJuridique(idActeurJuridique);
					// The departement commercial node reuses the acteur juridique id as its own
					// id. AddParentsFromDC relies on this to find its parent.
					var dc = EntiteReference.NewForDepartementCommercial(idActeurJuridique);

					AddOffspringNode(dc);
					AddEdge(aj, dc, true);
				}
			}

			if (!ExcludeDepartementsEditoriaux)
			{
				var qDepartementEditoriaux = m_RefonteDataContext.Societe_DepartementEditorial.Where(sde => idsList.Contains(sde.IdActeurJuridique)).Select(sde => new { sde.IdActeurJuridique, sde.Id });
				foreach (var departementEditorial in qDepartementEditoriaux)
				{
					var aj = EntiteReference.NewForActeurJuridique(departementEditorial.IdActeurJuridique);
					var de = EntiteReference.NewForDepartementEditorial(departementEditorial.Id);

					AddOffspringNode(de);
					AddEdge(aj, de, true);
				}
			}

			AddMarquesAndLower();
		}

		/// <summary>
		///     <para>
		///         Precondition: The AconteurJuridiqueNodeDictionary or the DepartementEditorialNodeDictionary should not be
		///         empty.
		///     </para>
		/// </summary>
		private void AddMarquesAndLower()
		{
			// When acteur juridique nodes exist, marques are found through their proprietaire.
			// Otherwise the graph is rooted at a departement editorial and marques are found
			// through it.
			if (m_HierarchyGraph.AJNodeDictionary.Count != 0)
			{
				var idsAJList = m_HierarchyGraph.AJNodeDictionary.Keys.ToList();
				var qMarques = m_RefonteDataContext.Societe_Marque.Where(sm => idsAJList.Contains(sm.IdActeurJuridiqueProprietaire)).Select(sm => new { sm.Id, sm.IdDepartementEditorial, sm.IdActeurJuridiqueProprietaire });
				foreach (var marque in qMarques)
				{
					var aj = EntiteReference.NewForActeurJuridique(marque.IdActeurJuridiqueProprietaire);
					var m = EntiteReference.NewForMarque(marque.Id);

					AddOffspringNode(m);

					if (marque.IdDepartementEditorial != null)
					{
						var de = new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, marque.IdDepartementEditorial.Value);

						// A marque under a departement editorial hangs from that department
						// through a non-ownership edge. The direct ownership edge from the acteur
						// juridique is added only when redundant edges are requested.
						AddEdge(de, m, false);

						if (IncludeRedundantProprietaireEdges)
							AddEdge(aj, m, true);
					}
					else
					{
						AddEdge(aj, m, true);
					}
				}
			}
			else
			{
				var idsDEList = m_HierarchyGraph.DENodeDictionary.Keys.ToList();
				var qMarques = m_RefonteDataContext.Societe_Marque.Where(sm => sm.IdDepartementEditorial != null && idsDEList.Contains(sm.IdDepartementEditorial.Value)).Select(sm => new { sm.Id, sm.IdDepartementEditorial });
				foreach (var marque in qMarques)
				{
					var de = EntiteReference.NewForDepartementEditorial(marque.IdDepartementEditorial.Value);
					var m = EntiteReference.NewForMarque(marque.Id);

					AddOffspringNode(m);
					AddEdge(de, m, false);
				}
			}

			AddSeriesAndLower();
		}

		/// <summary>
		///     <para>
		///         Series can be related to other series in many way, but only those series needs to be included in
		///         the HierarchyGraph :
		///     </para>
		///     <list type="bullet">
		///         <item>
		///             - Series linked by a TYPETIEN liaison (TypesTiens hierarchy)
		///             because a number of associated marques must transfer their direction to them
		///         </item>
		///         <item>- Series descending from series already contained in the HierarchyGraph.</item>
		///         <item>- Series where a lien marque exists with a marque already contained in the HierarchyGraph.</item>
		///     </list>
		///     <para>
		///         Besides , not all series descending from series already contained in the HierarchyGraph must be
		///         included.
		///         Only the
		///         ones from another proprietaire will be added, as well as those of the same proprietaire having their own serie
		///         in the HierarchyGraph.
		///     </para>
		/// </summary>
		private void AddSeriesAndLower()
		{
			// At Marque depth the walk stops here, so neither series nor enregistrements are
			// added.
			if (DownTo < Depth.Serie)
				return;

			var localSeriePerIdSerie = new Dictionary<int, LocalSerieData>();
			var idsSerieParent = new HashSet<int>(m_HierarchyGraph.SNodeDictionary.Keys);
			IQueryable<int> qIdsSerieEnfant;

			if (m_HierarchyGraph.MNodeDictionary.Count != 0)
			{
				var idsMarqueList = m_HierarchyGraph.MNodeDictionary.Keys.ToList();
				var qIdsSerieEnfantViaMarque = m_RefonteDataContext.Serie_LiaisonMarque.Where(slm => idsMarqueList.Contains(slm.IdMarque)).Select(slm => slm.IdSerie);

				// Series linked to a marque in the graph become starting points for the TYPETIEN
				// walk below. Distinct runs in the database query before the union.
				idsSerieParent.UnionWith(qIdsSerieEnfantViaMarque.Distinct());
			}

			if (m_HierarchyGraph.AJNodeDictionary.Count != 0)
			{
				var idsAJList = m_HierarchyGraph.AJNodeDictionary.Keys.ToList();
				qIdsSerieEnfant = m_RefonteDataContext.Serie_Serie.Where(ss => ss.IdActeurJuridiqueProprietaire != null && idsAJList.Contains(ss.IdActeurJuridiqueProprietaire.Value)).Select(ss => ss.Id);

				idsSerieParent.UnionWith(qIdsSerieEnfant);
			}

			// add idsSerieParent :
			var serieParentLinks = new List<KeyValuePair<int, int>>();
			var idsSerieToDoParent = new HashSet<int>(idsSerieParent);
			while (idsSerieToDoParent.Count != 0)
			{
				var idsSerieList = idsSerieToDoParent.ToList();

				idsSerieToDoParent.Clear();
				// Chunks of 256 keep each Contains list, sent as SQL parameters, within the
				// server's parameter limits.
				foreach (var idsSerieListChunk in idsSerieList.AsChunks(256))
				{
					var qSerieLiaison =
						from sl in m_RefonteDataContext.Serie_Liaison
						where idsSerieListChunk.Contains(sl.IdSerie) && sl.IdTypeLiaison == Serie.TypeLiaison.SousCollection.GetId()
						select new { sl.IdSerie, sl.IdSerieLie };

					foreach (var idSerieEnfant in qSerieLiaison.Select(x => new { x.IdSerie, x.IdSerieLie }))
					{
						// The pair is stored as (IdSerie, IdSerieLie), so Key is the linking serie
						// and Value is the linked one. The ordering loop below relies on this
						// direction.
						serieParentLinks.Add(new KeyValuePair<int, int>(idSerieEnfant.IdSerie, idSerieEnfant.IdSerieLie));

						// Only ids the walk has not yet reached are queued again, because
						// idsSerieParent.Add returns false for repeats. A TYPETIEN cycle therefore
						// stops this walk; the ordering loop further down loads its series together.
						if (idsSerieParent.Add(idSerieEnfant.IdSerieLie))
							idsSerieToDoParent.Add(idSerieEnfant.IdSerieLie);
					}
				}
			}

			// Maps each serie to the series that point to it through a TYPETIEN liaison. A key
			// absent from the lookup yields an empty sequence, so series with no such link get an
			// empty IdsSerieParent list.
			var idsParentPerIdSerie = serieParentLinks.ToLookup(kv => kv.Value, kv => kv.Key);
			while (idsSerieParent.Count != 0)
			{
				// Takes only series that are no longer the target of a pending TYPETIEN link. For
				// example, with links 5->9 and 9->12, the first pass loads 5, the second loads 9,
				// and the third loads 12, so a serie is loaded only after every serie pointing to
				// it. If the links form a cycle, no member ever qualifies: the series still
				// waiting are then loaded together in one last pass.
				var idsSerieList = idsSerieParent.Except(serieParentLinks.Select(x => x.Value)).ToList();
				if (idsSerieList.Count == 0)
					idsSerieList = idsSerieParent.ToList();

				idsSerieParent.ExceptWith(idsSerieList);
				// Drops the links that start from the series just loaded, which frees their
				// targets for the next pass. This must come after the Except above, so the current
				// pass still sees those links.
				serieParentLinks.RemoveAll(kv => idsSerieList.Contains(kv.Key));

				foreach (var idsSerieListChunk in idsSerieList.AsChunks(256))
				{
					var qSerie = m_RefonteDataContext.Serie_Serie.Where(ss => idsSerieListChunk.Contains(ss.Id)).Select(ss => new LocalSerieData { IdSerie = ss.Id, IdActeurJuridiqueProprietaire = ss.IdActeurJuridiqueProprietaire, HasSameProprietaireAsMarque = false, IdsSerieParent = idsParentPerIdSerie[ss.Id].ToList() });
					foreach (var localSerie in qSerie)
					{
						localSerie.IdsMarque = new List<int>();
						localSeriePerIdSerie.Add(localSerie.IdSerie, localSerie);
					}

					var qMarqueLinks = m_RefonteDataContext.Serie_LiaisonMarque.Where(slm => idsSerieListChunk.Contains(slm.IdSerie)).OrderBy(slm => slm.IdSerie).ThenBy(slm => slm.Rang).Select(slm => new { IdSerie = slm.IdSerie, IdMarque = slm.IdMarque, IdActeurJuridiqueProprietaire = slm.Societe_Marque.IdActeurJuridiqueProprietaire });
					foreach (var marqueLink in qMarqueLinks)
					{
						// local serie should alway exists
						var localSerie = localSeriePerIdSerie[marqueLink.IdSerie];
						// Only the first marque link counts, since the query orders by IdSerie and
						// then Rang. That lowest-ranked marque decides HasSameProprietaireAsMarque
						// and supplies the proprietaire when the serie has none of its own.
						if (localSerie.IdsMarque.Count == 0)
						{
							if (localSerie.IdActeurJuridiqueProprietaire != null)
							{
								localSerie.HasSameProprietaireAsMarque = localSerie.IdActeurJuridiqueProprietaire == marqueLink.IdActeurJuridiqueProprietaire;
							}
							else
							{
								localSerie.IdActeurJuridiqueProprietaire = marqueLink.IdActeurJuridiqueProprietaire;
								localSerie.HasSameProprietaireAsMarque = true;
							}
						}

						localSerie.IdsMarque.Add(marqueLink.IdMarque);
					}
				}

				// add series to graph while local is complete regardless of the original context :
				foreach (var localSerie in localSeriePerIdSerie.Values.Where(ls => idsSerieList.Contains(ls.IdSerie)))
				{
					if (!IncludeEntitiesFromOtherProprietaire)
					{
						if (!localSerie.HasSameProprietaireAsMarque)
							continue;

						// A serie is also skipped when any serie pointing to it through TYPETIEN
						// has a different proprietaire. Those series were loaded in earlier
						// passes, so the dictionary lookup below finds them.
						var idsProprietaireEqual = true;
						foreach (var idSerieEnfant in localSerie.IdsSerieParent)
						{
							var localSerieEnfant = localSeriePerIdSerie[idSerieEnfant];

							if (localSerie.IdActeurJuridiqueProprietaire != localSerieEnfant.IdActeurJuridiqueProprietaire)
							{
								idsProprietaireEqual = false;
								break;
							}
						}

						if (!idsProprietaireEqual)
							continue;
					}

					var serieEntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdSerie, localSerie.IdSerie);
					var nodeAdded = false;

					// Add edges to parents :
					foreach (var idSerieParent in localSerie.IdsSerieParent)
					{
						var localSerieParent = localSeriePerIdSerie[idSerieParent]; // same here, will always exists
						HierarchyGraphNode<TNodePayload> nodeParent;
						if (m_HierarchyGraph.SNodeDictionary.TryGetValue(idSerieParent, out nodeParent))
						{
							AddOffspringNode(serieEntiteReference);
							AddEdge(nodeParent.EntiteReference, serieEntiteReference, false);
							nodeAdded = true;
						}
					}

					// Add edges to marques :
					foreach (var idMarque in localSerie.IdsMarque)
					{
						HierarchyGraphNode<TNodePayload> nodeMarque;
						if (m_HierarchyGraph.MNodeDictionary.TryGetValue(idMarque, out nodeMarque))
						{
							AddOffspringNode(serieEntiteReference);
							AddEdge(nodeMarque.EntiteReference, serieEntiteReference, false);
							nodeAdded = true;
						}
					}

					// Add edges to proprietaire
					if (localSerie.IdActeurJuridiqueProprietaire != null && !(!IncludeRedundantProprietaireEdges && localSerie.HasSameProprietaireAsMarque && nodeAdded))
					{
						HierarchyGraphNode<TNodePayload> nodeAj;
						if (m_HierarchyGraph.AJNodeDictionary.TryGetValue(localSerie.IdActeurJuridiqueProprietaire.Value, out nodeAj))
						{
							AddOffspringNode(serieEntiteReference);
							AddEdge(nodeAj.EntiteReference, serieEntiteReference, true);
						}
					}
				}
			}

			AddEnregistrements();
		}

		/// <summary>
		///     <para>
		///         Add all the levels of parents from an AJ.
		///         If the AJ itself was a parent the element will not be added and no parents from the AJ will be searched.
		///     </para>
		/// </summary>
		private void AddParentsFromAJ(EntiteReference acteurJuridiqueEntiteReference)
		{
			// SingleOrDefault throws when an acteur juridique has more than one hierarchical
			// parent. With no parent, the default 0 ends the climb, so 0 is never treated as a
			// real id.
			var acteurJuridiqueIdParent = m_RefonteDataContext.Societe_LienRelationnel.Where(slr => slr.Hierarchique != 0 && slr.IdActeurJuridiqueEnfant == acteurJuridiqueEntiteReference.Id).Select(slr => slr.IdActeurJuridiqueParent).SingleOrDefault();
			if (acteurJuridiqueIdParent == 0)
				return;

			var parentEntiteReference = EntiteReference.NewForActeurJuridique(acteurJuridiqueIdParent);
			// Recursion continues only when the parent is a new node. This stops at a node already
			// in the graph and so ends cycles, but the edge below is still added.
			if (AddAncestorNode(parentEntiteReference))
				AddParentsFromAJ(parentEntiteReference);

			AddEdge(parentEntiteReference, acteurJuridiqueEntiteReference, true);
		}

		/// <summary>
		///     Add all the level of parents from a DC.
		/// </summary>
		private void AddParentsFromDC(EntiteReference departementCommercialEntiteReference)
		{
			var parentEntiteReference = EntiteReference.NewForActeurJuridique(departementCommercialEntiteReference.Id);
			if (AddAncestorNode(parentEntiteReference))
				AddParentsFromAJ(parentEntiteReference);

			AddEdge(parentEntiteReference, departementCommercialEntiteReference, true);
		}

		/// <summary>
		///     Add all the level of parents from a DE.
		/// </summary>
		private void AddParentsFromDE(EntiteReference departementEditorialEntiteReference)
		{
			var parentEntiteReference = EntiteReference.NewForActeurJuridique(m_RefonteDataContext.Societe_DepartementEditorial.Where(sde => sde.Id == departementEditorialEntiteReference.Id).Select(sde => sde.IdActeurJuridique).Single());
			if (AddAncestorNode(parentEntiteReference))
				AddParentsFromAJ(parentEntiteReference);

			AddEdge(parentEntiteReference, departementEditorialEntiteReference, true);
		}

		private void AddParentsFromM(EntiteReference marqueEntiteReference)
		{
			var qMarque = m_RefonteDataContext.Societe_Marque.Where(sm => sm.Id == marqueEntiteReference.Id);
			var marque = qMarque.Select(sm => new { sm.IdActeurJuridiqueProprietaire, sm.IdDepartementEditorial }).Single();

			if (marque.IdDepartementEditorial != null)
			{
				var parentEntiteReference = EntiteReference.NewForDepartementEditorial(marque.IdDepartementEditorial.Value);
				if (AddAncestorNode(parentEntiteReference))
					AddParentsFromDE(parentEntiteReference);

				AddEdge(parentEntiteReference, marqueEntiteReference, false);
			}

			// The owning acteur juridique is added as an ancestor if it is not yet a node, and
			// linked to the marque through an ownership edge, whether or not the marque has a
			// departement editorial.
			var ajEntiteReference = EntiteReference.NewForActeurJuridique(marque.IdActeurJuridiqueProprietaire);
			if (AddAncestorNode(ajEntiteReference))
				AddParentsFromAJ(ajEntiteReference);

			AddEdge(ajEntiteReference, marqueEntiteReference, true);
		}

		private void AddParentsFromS(EntiteReference serieEntiteReference)
		{
			foreach (var idSerieParent in m_RefonteDataContext.Serie_Liaison.Where(sl => sl.IdTypeLiaison == Serie.TypeLiaison.SousCollection.GetId() && sl.IdSerieLie == serieEntiteReference.Id).Select(sl => sl.IdSerie))
			{
				var serieEntiteReferenceParent = EntiteReference.NewForSerie(idSerieParent);
				if (AddAncestorNode(serieEntiteReferenceParent))
					AddParentsFromS(serieEntiteReferenceParent);

				AddEdge(serieEntiteReferenceParent, serieEntiteReference, false);
			}

			int? idActeurJuridiqueProprietaire = default(int?);
			foreach (var marque in m_RefonteDataContext.Serie_LiaisonMarque.Where(slm => slm.IdSerie == serieEntiteReference.Id).Select(slm => new {slm.IdMarque, IdActeurJuridiqueProprietaire = slm.Societe_Marque.IdActeurJuridiqueProprietaire, slm.Rang}))
			{
				if (marque.Rang == 1)
					idActeurJuridiqueProprietaire = marque.IdActeurJuridiqueProprietaire;
			}

			{
				// The serie's own proprietaire wins. The proprietaire of the rank-1 marque is used
				// only when the serie has none.
				var idAj = m_RefonteDataContext.Serie_Serie.Where(ss => ss.Id == serieEntiteReference.Id).Select(ss => ss.IdActeurJuridiqueProprietaire).Single()
					?? idActeurJuridiqueProprietaire;

				if (idAj != null)
				{
					var ajEntiteReference = EntiteReference.NewForActeurJuridique(idAj.Value);
					if (AddAncestorNode(ajEntiteReference))
						AddParentsFromAJ(ajEntiteReference);

					AddEdge(ajEntiteReference, serieEntiteReference, true); 
				}
			}
		}

		private bool AddAncestorNode(EntiteReference entiteReference)
		{
			return AddNode(entiteReference, true, false);
		}

		private bool AddOffspringNode(EntiteReference entiteReference)
		{
			return AddNode(entiteReference, false, true);
		}

		private bool AddNode(EntiteReference entiteReference, bool isAncestor, bool isOffspring)
		{
			Dictionary<int, HierarchyGraphNode<TNodePayload>> nodeDictionary;
			switch (entiteReference.IdTypeEntite)
			{
				case Constants.Global.TypeEntite.IdActeurJuridique:
					nodeDictionary = m_HierarchyGraph.AJNodeDictionary;
					break;
				case Constants.Global.TypeEntite.IdDepartementCommercial:
					nodeDictionary = m_HierarchyGraph.DCNodeDictionary;
					break;
				case Constants.Global.TypeEntite.IdDepartementEditorial:
					nodeDictionary = m_HierarchyGraph.DENodeDictionary;
					break;
				case Constants.Global.TypeEntite.IdMarque:
					nodeDictionary = m_HierarchyGraph.MNodeDictionary;
					break;
				case Constants.Global.TypeEntite.IdSerie:
					nodeDictionary = m_HierarchyGraph.SNodeDictionary;
					break;
				case Constants.Global.TypeEntite.IdEnregistrement:
					nodeDictionary = m_HierarchyGraph.ENodeDictionary;
					break;
				default:
					throw new InvalidOperationException("Invalid type entite");
			}

			// The first insertion of an id wins, so its ancestor or offspring flags are never
			// changed later. The return value tells callers whether to keep walking from this
			// node.
			if (nodeDictionary.ContainsKey(entiteReference.Id))
				return false;

			var node = new HierarchyGraphNode<TNodePayload>(entiteReference, isAncestor, isOffspring);
			nodeDictionary.Add(entiteReference.Id, node);
			return true;
		}

		private void AddEdge(EntiteReference parent, EntiteReference enfant, bool isProprietaire)
		{
			m_HierarchyGraph.EdgeList.Add(new HierarchyGraphEdge<TEdgePayload>(parent, enfant, isProprietaire));
		}

		private static HierarchyGraphNode<TNodePayload> NewNode(EntiteReference entiteReference)
		{
			return new HierarchyGraphNode<TNodePayload>(entiteReference, false, false);
		}

		private class LocalSerieData
		{
			public int IdSerie { get; set; }
			public List<int> IdsMarque { get; set; }
			public int? IdActeurJuridiqueProprietaire { get; set; }
			public bool HasSameProprietaireAsMarque { get; set; }
			public List<int> IdsSerieParent { get; set; }
		}
	}
}
