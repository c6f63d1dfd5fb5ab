/*
 * Builds the revue part of a result tree from links between enregistrements and revue series.
 * Remaining enregistrement ids are queried in chunks for links to revue series, and the ids found
 * are removed from the caller's remaining set. A SerieRevueNode is appended to revueRoots for each
 * requested or discovered series. Each found enregistrement gets one node, attached under every
 * series it links to, and those nodes are returned.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using SynoVex.Welnolia.Refonte.Constants.Serie;
	using static SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree;
	using SynoVex.Welnolia.Refonte.DataLayer.Linq;
	using SynoVex.Welnolia.Refonte.Shared.TableData;
	using SynoVex.Utility;

	/// <summary>
	/// Contient les services pour le travail sur les enregistrements.
	/// </summary>
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		private static IEnumerable<EnregistrementNode> CreateRevueNodes(
			RefonteDataContext rdc, 
			HashSet<int> originalIdsSerieRevue, 
			HashSet<int> originalIdsEnregistrement, 
			HashSet<int> remainingIdsEnregistrement, 
			List<SerieRevueNode> revueRoots)
		{
			// Copied so that adding discovered series never alters the caller's set.
			var idsSerieRevue = new HashSet<int>(originalIdsSerieRevue);
			var relationsSerieRevueEtRevue = new List<KeyValuePair<int, int>>();
			var idsEnregistrementTrouves = new HashSet<int>();
			// Querying per chunk keeps each Contains list to at most ChunkSize ids.
			foreach (var idsEnregistrement in remainingIdsEnregistrement.AsChunks(ChunkSize))
			{
				var query =
					from els in rdc.Enregistrement_LiaisonSerie
					where
					idsEnregistrement.Contains(els.IdEnregistrement)
					// Ne pas considérer les sérierevues unitaires.
					&& els.Enregistrement_Fiche.Enregistrement_RacineEditoriale != null
					&& els.Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeRevue != null
					&& (
						// L'enregistrement est rattaché à la série revue.
						els.Serie_Serie.Serie_Fiche.IdCategorie == Constants.Serie.Categorie.IdRevue
						||
						(
							// La série n'a pas de catégorie, mais la série ObvoLio liée est une série revue.
							!els.Serie_Serie.Serie_Fiche.IdCategorie.HasValue
							&& els.Serie_Serie.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie == Constants.Serie.Categorie.IdRevue
						)
					)
					select new KeyValuePair<int, int>(els.IdEnregistrement, els.IdSerie);
				foreach (var item in query)
				{
					relationsSerieRevueEtRevue.Add(item);
					idsEnregistrementTrouves.Add(item.Key);
					idsSerieRevue.Add(item.Value);
				}
			}

			// Mutates the caller's set, so later steps only see enregistrements not placed under a
			// revue.
			remainingIdsEnregistrement.ExceptWith(idsEnregistrementTrouves);

			// Requested series are included even when no enregistrement links to them, giving
			// empty roots.
			foreach (var idSerieRevue in idsSerieRevue)
			{
				var codeCalipse = Serie.NoCalipse(idSerieRevue);
				var node = new SerieRevueNode(idSerieRevue, codeCalipse);
				revueRoots.Add(node);
			}

			var serieRevueNodesByIdSerieRevue = revueRoots.ToDictionary((SerieRevueNode node) => node.IdSerieRevue);
			var enregistrementNodesByIdEnregistrement = new Dictionary<int, EnregistrementNode>();
			foreach (var item in relationsSerieRevueEtRevue)
			{
				var idEnregistrement = item.Key;
				var idSerieRevue = item.Value;
				EnregistrementNode node;
				// Reusing the node means an enregistrement linked to series 3 and 5 is the same
				// object under both.
				if (!enregistrementNodesByIdEnregistrement.TryGetValue(idEnregistrement, out node))
				{
					// The flag records whether the enregistrement was requested directly rather
					// than only reached through a series.
					node = new EnregistrementNode(idEnregistrement, originalIdsEnregistrement.Contains(idEnregistrement));
					enregistrementNodesByIdEnregistrement[idEnregistrement] = node;
				}
				// This lookup always succeeds, since every series id in the pairs was added to
				// idsSerieRevue in the query loop.
				var serieRevue = serieRevueNodesByIdSerieRevue[idSerieRevue];
				serieRevue.Enregistrements.Add(node);
			}

			return enregistrementNodesByIdEnregistrement.Values;
		}
	}
}
