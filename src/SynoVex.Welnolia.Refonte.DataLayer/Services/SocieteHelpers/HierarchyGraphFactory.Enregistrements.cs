/*
 * Extends the hierarchy graph with records. AddEnregistrements works downward from the series and
 * brand nodes already in the graph, reading links in chunks of 256 ids per query. AddParentsFromE
 * works upward from a record to its series and brands, and recurses into AddParentsFromS or
 * AddParentsFromM only when AddAncestorNode returns true.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
	internal partial class HierarchyGraphFactory<TNodePayload, TEdgePayload>
	{
		/// <summary>Adds the records of the series and brands in the graph, at Enregistrement depth only.</summary>
		private void AddEnregistrements()
		{
			// Depth values are compared by order, so records are added only when DownTo reaches
			// Enregistrement or deeper.
			if (DownTo < Depth.Enregistrement)
				return;

			// Keys are copied with ToList and split into chunks of 256, so each Contains becomes a
			// bounded IN list in one query per chunk.
			foreach (var idsSerieChunk in m_HierarchyGraph.SNodeDictionary.Keys.ToList().AsChunks(256))
				foreach (var els in m_RefonteDataContext.Enregistrement_LiaisonSerie.Where(els => idsSerieChunk.Contains(els.IdSerie)).Select(els => new { els.IdSerie, els.IdEnregistrement }).ToList())
				{
					var enregistrementEntiteReference = EntiteReference.NewForEnregistrement(els.IdEnregistrement);
					AddOffspringNode(enregistrementEntiteReference);
					AddEdge(EntiteReference.NewForSerie(els.IdSerie), enregistrementEntiteReference, false);
				}

			foreach (var idsMarqueChunk in m_HierarchyGraph.MNodeDictionary.Keys.ToList().AsChunks(256))
				foreach (var elm in m_RefonteDataContext.Enregistrement_LiaisonMarque.Where(elm => idsMarqueChunk.Contains(elm.IdMarque)).Select(elm => new { elm.IdMarque, elm.IdEnregistrement }).ToList())
				{
					var enregistrementEntiteReference = EntiteReference.NewForEnregistrement(elm.IdEnregistrement);
					AddOffspringNode(enregistrementEntiteReference);
					AddEdge(EntiteReference.NewForMarque(elm.IdMarque), enregistrementEntiteReference, false);
				}
		}

		/// <summary>Adds the series and brands of a record, with all their parents.</summary>
		private void AddParentsFromE(EntiteReference enregistrementEntiteReference)
		{
			foreach (var idSerie in m_RefonteDataContext.Enregistrement_LiaisonSerie.Where(els => els.IdEnregistrement == enregistrementEntiteReference.Id).Select(els => els.IdSerie).ToList())
			{
				var serieEntiteReference = EntiteReference.NewForSerie(idSerie);
				if (AddAncestorNode(serieEntiteReference))
					AddParentsFromS(serieEntiteReference);
				// The edge is added even when the series node was already in the graph; only the
				// recursion is skipped.
				AddEdge(serieEntiteReference, enregistrementEntiteReference, false);
			}

			foreach (var idMarque in m_RefonteDataContext.Enregistrement_LiaisonMarque.Where(elm => elm.IdEnregistrement == enregistrementEntiteReference.Id).Select(elm => elm.IdMarque).ToList())
			{
				var marqueEntiteReference = EntiteReference.NewForMarque(idMarque);
				if (AddAncestorNode(marqueEntiteReference))
					AddParentsFromM(marqueEntiteReference);
				AddEdge(marqueEntiteReference, enregistrementEntiteReference, false);
			}
		}
	}
}
