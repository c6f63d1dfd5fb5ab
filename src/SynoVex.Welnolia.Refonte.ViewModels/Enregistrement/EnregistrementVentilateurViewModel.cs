/*
 * Maps between an EnregistrementQuery and a tree of ventilation nodes. Apply copies a query and
 * adds the id of every node in the shared m_Path to the matching ventilation filter list. Reload
 * clears Items and rebuilds the chosen path as a chain of nodes headed by "Liste complète". It
 * then builds one group node per ventilation type from the counts in an EnregistrementVentilator,
 * with labels from InstanceData tables or short-lived service proxies. Five groups needing batched
 * service lookups are built in parallel with a sixth task that builds the rest, and the groups go
 * under the deepest path node in the order of s_OrderedVentilationTypeArray.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;

using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Threading.Tasks;
using SynoVex.Welnolia.Refonte.Shared.TableData;


namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
	/// <summary>
	/// Ventilator for <see cref="EnregistrementVentilator"/>.
	/// </summary>
	public class EnregistrementVentilateurViewModel : VentilateurViewModel<VentilationType, EnregistrementQuery, EnregistrementVentilator>
	{
		/// <summary>
		/// Initializes an instance of <see cref="EnregistrementVentilateurViewModel"/>.
		/// </summary>
		/// <param name="query">The initial query.</param>
		public EnregistrementVentilateurViewModel(EnregistrementQuery query)
			:
			base(query)
		{ }


		/// <summary>
		/// Creates a query derived from the given query, applying the ventilator path.
		/// </summary>
		/// <param name="enregistrementQuery">Base query.</param>
		/// <returns>Base query expanded with the ventilator path.</returns>
		public override EnregistrementQuery Apply(EnregistrementQuery enregistrementQuery)
		{
			// Works on a copy so the query passed in is not changed here; each path node then adds
			// one filter value to the copy.
			EnregistrementQuery result = new EnregistrementQuery(enregistrementQuery);

			// Path order matters only for IdEtat. Every other type accumulates, so a path with
			// IdOeuvre nodes 5 and 8 adds both 5 and 8 to VentilationIdOeuvre.
			foreach (VentilateurNodeId<VentilationType> nodeId in m_Path)
			{
				// Each cast below assumes the stored id has the type that goes with its
				// ventilation type; an id of another type makes the cast throw.
				switch (nodeId.VentilationType)
				{
					// IdEtat keeps a single value because the list is cleared before each add. For
					// a path [IdEtat a, IdOeuvre 5, IdEtat b] only b remains, and any value
					// already in the result's list is dropped too.
					case VentilationType.IdEtat:
						result.VentilationIdEtat.Clear();
						result.VentilationIdEtat.Add((Global.Etat)nodeId.Id);
						break;
					case VentilationType.IdOeuvre:
						result.VentilationIdOeuvre.Add((int)nodeId.Id);
						break;
					case VentilationType.IdAuteur:
						result.VentilationIdAuteur.Add((int)nodeId.Id);
						break;
					case VentilationType.IdMarque:
						result.VentilationIdMarque.Add((int)nodeId.Id);						
						break;
					case VentilationType.IdMarqueRang1:
						result.VentilationIdMarqueRang1.Add((int)nodeId.Id);
						break;
					case VentilationType.IdSerie:
						result.VentilationIdSerie.Add((int)nodeId.Id);
						break;
					case VentilationType.IdGenre:
						result.VentilationIdGenre.Add((int)nodeId.Id);
						break;
					case VentilationType.IdLexique:
						result.VentilationIdLexique.Add((int)nodeId.Id);
						break;
					case VentilationType.IdPublic:
						result.VentilationIdPublic.Add((int)nodeId.Id);
						break;
					case VentilationType.IdTheme:
						result.VentilationIdTheme.Add((int)nodeId.Id);
						break;
					// IdTypeCA and IdDeweyLH ids are cast to short, unlike the int ids of the
					// other numeric types.
					case VentilationType.IdTypeCA:
						result.VentilationIdTypeCA.Add((short)nodeId.Id);
						break;
					case VentilationType.IdDisponibilite:
						result.VentilationIdDisponibilite.Add((EnregistrementVentilator.Disponibilite)nodeId.Id);
						break;
					case VentilationType.IdDeweyLH:
						result.VentilationIdDeweyLH.Add((short)nodeId.Id);
						break;
					// The whole DistributeurPays value is added, not only its IdDistributeur.
					case VentilationType.IdDistributeur:
						result.VentilationIdDistributeurPays.Add((EnregistrementVentilator.DistributeurPays)nodeId.Id);
						break;
					case VentilationType.RaisonInaccessibilité:
						result.VentilationRaisonInaccessibilité.Add((RaisonInaccessibilité)nodeId.Id);
						break;
					case VentilationType.LienDewey:
						result.VentilationLienDewey.Add((LienDewey)nodeId.Id);
						break;
					case VentilationType.IdClilCalculé:
						result.VentilationIdClilCalculé.Add((int)nodeId.Id);
						break;
					case VentilationType.IdClilFel:
						result.VentilationIdClilFel.Add((int)nodeId.Id);
						break;
					case VentilationType.IdThema:
						result.VentilationIdThema.Add((int)nodeId.Id);
						break;
					case VentilationType.IdQualificatif:
						result.VentilationIdQualificatif.Add((int)nodeId.Id);
						break;
					// PNB and POD carry a bool id, so each adds true or false to its list.
					case VentilationType.PNB:
						result.VentilationPNB.Add((bool)nodeId.Id);
						break;
					case VentilationType.POD:
						result.VentilationPOD.Add((bool)nodeId.Id);
						break;
					case VentilationType.SuiviPar:
						result.VentilationSuiviPar.Add((int)nodeId.Id);
						break;
					// A ventilation type without a case here stops the whole Apply with an
					// exception naming the type and id.
					default:
						throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
				}
			}

			return result;
		}


		/// <summary>
		/// Rebuilds the chosen path in the tree and returns the collection that new group nodes go
		/// into. With an empty path rootChildren itself is returned. Otherwise rootChildren gets
		/// one "Liste complète" node, each path node hangs under the previous one, and the deepest
		/// node's Children is returned. A two-node path gives Liste complète (PathIndex 0), then
		/// the first node (1), then the second (2), and Reload adds its groups under the second.
		/// </summary>
		ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
		{
			if (m_Path.Count == 0)
				return rootChildren;

			InstanceData instanceData = InstanceData.Instance;

			int pathIndex = 0;
			// PathIndex starts at 0 for this head node and rises by one per path node, so each
			// index is the node's depth in the chain.
			VentilateurNode<VentilationType> node = new VentilateurNode<VentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
			rootChildren.Add(node);

			// Stays null when the path has no distributeur with a non-zero id. The only
			// distributeur id that meets a null dictionary is 0, which GetLibelleDistributeur
			// answers before reading it.
			Dictionary<int, EntiteReferenceLibelleFormeClassement> entiteReferenceLibelleFormeClassementDict = null;

			// Collects the non-zero distributeur ids from the path so all their labels come from
			// one batched service call, not one call per node.
			List<int> distributeurIdList
				=
				m_Path
				.Where
				(
					nodeId => nodeId.VentilationType == VentilationType.IdDistributeur
				)
				.Select
				(
					nodeId => new
					{
						distributeurPays = (EnregistrementVentilator.DistributeurPays)nodeId.Id
					}
				)
				.Where
				(
					a => a.distributeurPays.IdDistributeur != 0
				)
				.Select
				(
					a => a.distributeurPays.IdDistributeur
				)
				.ToList();
			if (distributeurIdList.Count != 0)
			{
				// The holder is disposed right after the call, before the loop below reads the
				// returned dictionary.
				using (ServiceHolder<ISocieteService> SocieteService = ServiceFactory.CreateService<ISocieteService>())
				{
					entiteReferenceLibelleFormeClassementDict = SocieteService.Proxy.GetEntiteCommercialeEntiteReferenceLibelleDict(distributeurIdList);
				}
			}

			foreach (VentilateurNodeId<VentilationType> nodeId in m_Path)
			{
				// Each new node keeps its path id and is expanded, so the whole chosen path shows
				// open.
				VentilateurNode<VentilationType> newNode = new VentilateurNode<VentilationType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = pathIndex++ };

				// Declared before the switch because all case sections share one scope.
				IdCodeLibelle<byte> disponibilite;
				switch (nodeId.VentilationType)
				{
					// Service lookups send a one-element list and index the answer by the same id,
					// so they need an entry for that id. Id 0 skips the call and uses a
					// placeholder label.
					case VentilationType.IdOeuvre:
						{
							using (ServiceHolder<IOeuvreService> service = ServiceFactory.CreateService<IOeuvreService>())
								newNode.Text = (int)nodeId.Id == 0 ? "«Aucune œuvre»" : service.Proxy.GetFullTitre(new List<int> { (int)nodeId.Id })[(int)nodeId.Id];
						}
						break;
					case VentilationType.IdAuteur:
						{
							using (ServiceHolder<IAuteurService> service = ServiceFactory.CreateService<IAuteurService>())
								newNode.Text = (int)nodeId.Id == 0 ? "«Aucun auteur»" : service.Proxy.GetFormesAutorites(new List<int> { (int)nodeId.Id })[(int)nodeId.Id];
						}
						break;
					case VentilationType.IdMarque:
						{
							using (ServiceHolder<IMarqueService> service = ServiceFactory.CreateService<IMarqueService>())
								newNode.Text = (int)nodeId.Id == 0 ? "«Aucun marque»" : service.Proxy.GetFormeLongueReferenceActive(new List<int> { (int)nodeId.Id })[(int)nodeId.Id];
						}
						break;
					case VentilationType.IdMarqueRang1:
						{
							using (ServiceHolder<IMarqueService> service = ServiceFactory.CreateService<IMarqueService>())
								newNode.Text = (int)nodeId.Id == 0 ? "«Aucun marque»" : service.Proxy.GetFormeLongueReferenceActive(new List<int> { (int)nodeId.Id })[(int)nodeId.Id];
						}
						break;
					// The series label is element 1 of the string array the service returns for
					// the id.
					case VentilationType.IdSerie:
						{
							using (ServiceHolder<ISerieService> service = ServiceFactory.CreateService<ISerieService>())
								newNode.Text = (int)nodeId.Id == 0 ? "«Aucune série»" : service.Proxy.GetIssnTitresAutorites(new List<int> { (int)nodeId.Id })[(int)nodeId.Id][1];
						}
						break;
					// Labels for this and the next table-based types come from the shared
					// InstanceData tables; IdEtat, IdTypeCA and IdDeweyLH have no id 0
					// placeholder.
					case VentilationType.IdEtat:
						newNode.Text = String.Format("Etat: {0}", instanceData.Global.GetEtat((Global.Etat)nodeId.Id));
						break;
					case VentilationType.IdGenre:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun genre»" : String.Format("Genre: {0}", instanceData.Indexation.GetGenre((int)nodeId.Id, true));
						break;
					case VentilationType.IdLexique:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun lexique»" : String.Format("Lexique: {0}", instanceData.Indexation.GetLexiqueMotCle((int)nodeId.Id));
						break;
					case VentilationType.IdPublic:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun public»" : String.Format("Public: {0}", instanceData.Indexation.GetPublic((int)nodeId.Id, true));
						break;
					case VentilationType.IdTheme:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun thème»" : String.Format("Thème: {0}", instanceData.Indexation.GetThemeLibelle((int)nodeId.Id, true));
						break;
					case VentilationType.IdTypeCA:
						newNode.Text = String.Format("Contrôle/Action: {0}", instanceData.ControleAction.TypeControleAction.GetLibelle((short)nodeId.Id));
						break;
					// When no disponibilité matches, the node text is left null rather than given
					// a placeholder.
					case VentilationType.IdDisponibilite:						
						disponibilite = instanceData.Enregistrement.GetDisponibilite(((EnregistrementVentilator.Disponibilite)nodeId.Id).Id);
						newNode.Text = disponibilite == null ? null : disponibilite.Libelle;
						break;
					case VentilationType.IdDeweyLH:
						newNode.Text = String.Format("DeweyLH: {0}", instanceData.Indexation.GetDeweyLHCodeLibelle((short)nodeId.Id));
						break;
					// Uses the dictionary fetched before the loop; GetLibelleDistributeur handles
					// id 0 and ids missing from it.
					case VentilationType.IdDistributeur:
						newNode.Text = "Distributeur: " + GetLibelleDistributeur(((EnregistrementVentilator.DistributeurPays)nodeId.Id).IdDistributeur, entiteReferenceLibelleFormeClassementDict);
						break;
					//Suivi Par
					case VentilationType.SuiviPar:
						// A fresh user-service holder is opened for each SuiviPar node on the
						// path.
						using (ServiceHolder<IUtilisateurService> utilisateurService = ServiceFactory.CreateService<IUtilisateurService>())
						{
							string suivipar = "";
							suivipar = utilisateurService.Proxy.GetUtilisateurInfo((int)nodeId.Id).FullName;
							// An empty or null FullName falls back to «Aucun SP».
							if (String.IsNullOrEmpty(suivipar))
								suivipar = "«Aucun SP»";

							newNode.Text = String.Format("Suivi par: {0}", suivipar);
						}
						break;
					case VentilationType.RaisonInaccessibilité:
						newNode.Text = GetLibelle((RaisonInaccessibilité)nodeId.Id);
						break;

					case VentilationType.LienDewey:
						newNode.Text = GetDeweyFullCodeLibelle(instanceData.Indexation, (LienDewey)nodeId.Id);
						break;

					// Both CLIL types share one label format, so the node text alone does not tell
					// them apart.
					case VentilationType.IdClilCalculé:
					case VentilationType.IdClilFel:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun»" : String.Format("Clil: {0}", instanceData.Indexation.GetCLILCodeLibelle((int)nodeId.Id));
						break;

					case VentilationType.IdThema:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun thema»" : String.Format("Thema {0}" , instanceData.Indexation.GetThemaCodeLibelle((int)nodeId.Id));
						break;
					case VentilationType.IdQualificatif:
						newNode.Text = (int)nodeId.Id == 0 ? "«Aucun qualificatif»" : String.Format("Qualificatif: {0}", instanceData.Indexation.GetQualificatifCodeLibelle((int)nodeId.Id));
						break;
					// PNB ids are bools: true shows "PNB", false shows "Non PNB".
					case VentilationType.PNB:
						newNode.Text = (bool)nodeId.Id ? "PNB" : "Non PNB";
						break;
					// Types without a case throw here, as in Apply.
					default:
						throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
				}

				// Each node becomes the parent of the next, so the chain grows one level per path
				// node.
				node.Children.Add(newNode);
				node = newNode;
			}

			// Returning the deepest node's Children makes Reload place its group nodes under the
			// last path step.
			return node.Children;
		}

		/// <summary>
		/// Gets the label of the specified <see cref="RaisonInaccessibilité"/> value.
		/// </summary>
		/// <param name="raisonInaccessibilité"><see cref="RaisonInaccessibilité"/>.</param>
		/// <returns>string</returns>
		public static string GetLibelle(RaisonInaccessibilité raisonInaccessibilité)
		{
			// Known reasons map to fixed labels; None is the only value shown as accessible.
			switch (raisonInaccessibilité)
			{
				case RaisonInaccessibilité.None: return "Accessible";
				case RaisonInaccessibilité.NonValidé: return "Inaccessible: non-validé";
				case RaisonInaccessibilité.ParutionAnnulée: return "Inaccessible: parution annulée";
				case RaisonInaccessibilité.Empêchée: return "Inaccessible: empêchée";
				case RaisonInaccessibilité.EditeurHorsPérimètre: return "Inaccessible: editeur hors périmètre";
				case RaisonInaccessibilité.DateEmbargoEnVigueur: return "Inaccessible: date embargo en vigueur";
				case RaisonInaccessibilité.ContenuCoffret: return "Inaccessible: contenu coffret";
			}
			// Values without a case fall back to the enum's own name, so they still get a label.
			return "Inaccessible: " + raisonInaccessibilité.ToString();
		}

		/// <summary>
		/// Gets the full code and label of the Dewey link.
		/// </summary>
		/// <param name="indexationTableData"><see cref="IndexationTableData"/></param>
		/// <param name="lienDewey"><see cref="LienDewey"/></param>
		/// <returns>string</returns>
		static string GetDeweyFullCodeLibelle(IndexationTableData indexationTableData, LienDewey lienDewey)
		{
			// Code and label are read separately from the same table data and joined as "code -
			// libelle". A null part concatenates as empty, so code "X" with a null label gives "X
			// - ".
			string code = indexationTableData.GetDeweyPaysIndiceNgOcCode(lienDewey);
			string libelle = indexationTableData.GetDeweyIndiceNgPaysLibelle(lienDewey);

			return code + " - " + libelle;
		}

		/// <summary>
		/// Instance form used by the LienDewey formatter in Reload; it reads the table data from
		/// InstanceData.Instance on every call.
		/// </summary>
		string GetDeweyFullCodeLibelle(LienDewey lienDewey)
		{
			return GetDeweyFullCodeLibelle(InstanceData.Instance.Indexation, lienDewey);
		}

		/// <summary>
		/// Display order for the group nodes Reload places under the path. Reload looks each type
		/// up here in turn, so a type not in this array is never shown, and a listed type with no
		/// built group is skipped.
		/// </summary>
		readonly static VentilationType[] s_OrderedVentilationTypeArray = 
		{
			VentilationType.IdOeuvre,
			VentilationType.IdMarque,
			VentilationType.IdMarqueRang1,
			VentilationType.IdAuteur,
			VentilationType.IdSerie,
			VentilationType.IdGenre,
			VentilationType.IdPublic,
			VentilationType.IdTheme,
			VentilationType.IdLexique,
			VentilationType.IdEtat,
			VentilationType.IdTypeCA,
			VentilationType.IdDisponibilite,
			VentilationType.LienDewey,
			VentilationType.IdDeweyLH,
			VentilationType.IdClilFel,
			VentilationType.IdClilCalculé,
			VentilationType.IdThema,
			VentilationType.IdQualificatif,
			VentilationType.IdDistributeur,
			VentilationType.RaisonInaccessibilité,
			VentilationType.PNB,
			VentilationType.SuiviPar
		};
		/// <summary>
		/// Re-loads the items of the ventilator.
		/// </summary>
		/// <param name="ventilator">When <b>null</b>, clears the items.</param>
		public override void Reload(EnregistrementVentilator ventilator)
		{
			// Keeps the Items reference so the same collection is cleared and refilled in place.
			ICollection<VentilateurNodeBase> items = Items;

			items.Clear();

			// A null ventilator leaves the tree empty, without even the path nodes.
			if (ventilator == null)
				return;

			// From here on, items is the deepest path node's Children, or Items itself when the
			// path is empty.
			items = AddExistingVentilationPath(items);
			
			InstanceData instanceData = InstanceData.Instance;

			// The bag takes concurrent adds from the tasks below but keeps no order, so the
			// results are sorted afterwards.
			ConcurrentBag<VentilateurNode<VentilationType>> resultsBag = new ConcurrentBag<VentilateurNode<VentilationType>>();
			
			// Runs six tasks at once. Five each make one batched service call for up to 300
			// labels. The sixth builds the remaining groups one after another from table data,
			// plus Suivi Par through a user service. Parallel.Invoke returns only when all six
			// have finished, and an exception in any task comes out of it wrapped in an
			// AggregateException.
			Parallel.Invoke
			(

#region ID Oeuvre

					() => AppendOeuvreNodes(ventilator, resultsBag),
#endregion
#region ID Marque
					() => AppendMarqueNodes(ventilator, resultsBag),
#endregion
#region ID Auteur
					() => AppendAuteurNodes(ventilator, resultsBag),
#endregion
#region ID Série
					() => AppendSerieNodes(ventilator, resultsBag),
#endregion


#region ID Distributeur
					() => AppendDistributeurNodes(ventilator, resultsBag),
#endregion

					() =>
					{
#region Genre
						// Each group gets its type, counted ids, singular and plural titles, a
						// formatter and the total. A genre labelled "X" and counted 12 times shows
						// "X (12)"; a null label falls back to the placeholder through ??.
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdGenre,
							ventilator.IdGenre,
							"Genre",
							"Genres",
							(CountedId<int> genre) => String.Format("{0} ({1})", instanceData.Indexation.GetGenre(genre.Id, true) ?? "«Aucun genre»", genre.Count),
							ventilator.IdGenreTotal
						));
#endregion

#region Lexique					
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdLexique,
							ventilator.IdLexique,
							"Lexique",
							"Lexiques",
							(CountedId<int> lexique) => String.Format("{0} ({1})", instanceData.Indexation.GetLexiqueMotCle(lexique.Id) ?? "«Aucun lexique»", lexique.Count),
							ventilator.IdLexiqueTotal
						));
#endregion

#region Public					
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdPublic,
							ventilator.IdPublic,
							"Public",
							"Publics",
							(CountedId<int> publc) => String.Format("{0} ({1})", instanceData.Indexation.GetPublic(publc.Id, true) ?? "«Aucun public»", publc.Count),
							ventilator.IdPublicTotal
						));
#endregion

#region Thème					
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdTheme,
							ventilator.IdTheme,
							"Thème",
							"Thèmes",
							(CountedId<int> theme) => String.Format("{0} ({1})", instanceData.Indexation.GetThemeLibelle(theme.Id, true) ?? "«Aucun thème»", theme.Count),
							ventilator.IdThemeTotal
						));
#endregion

#region Etat					
						// No ?? fallback here; String.Format turns a null état label into an empty
						// string, giving " (n)".
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdEtat,
							ventilator.IdEtat,
							"Etat",
							"Etats",
							(CountedId<byte> etat) => String.Format("{0} ({1})", instanceData.Global.GetEtat((Global.Etat)etat.Id), etat.Count),
							ventilator.IdEtatTotal
						));
#endregion

#region TypeCA					
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdTypeCA,
							ventilator.IdTypeCA,
							"Contrôle/Action",
							"Controle/Actions",
							(CountedId<short> idType) => String.Format("{0} ({1})", instanceData.ControleAction.TypeControleAction.GetLibelle(idType.Id), idType.Count),
							ventilator.IdTypeCATotal
						));
#endregion

#region Disponibilité					
						// The label lookup uses the inner Id of each Disponibilite value.
						resultsBag.Add(CreateVentilateurNode
							(
								m_Command,
								ventilator.TotalCount,
								VentilationType.IdDisponibilite,
								ventilator.IdDisponibilite,
								"Disponibilité",
								"Disponibilités",
								(CountedId<EnregistrementVentilator.Disponibilite> disponibilite) => String.Format("{0} ({1})", instanceData.Enregistrement.GetDisponibiliteLibelle(disponibilite.Id.Id) ?? "«Aucune disponibilité»", disponibilite.Count),
								ventilator.IdDisponibiliteTotal
							)
						);
#endregion

#region Dewey LH					
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdDeweyLH,
							ventilator.IdDeweyLH,
							"DeweyLH",
							"DeweyLH",
							(CountedId<short> idType) => String.Format("{0} ({1})", instanceData.Indexation.GetDeweyLHCodeLibelle(idType.Id), idType.Count),
							ventilator.IdDeweyLHTotal
						));
#endregion

#region RaisonInaccessibilité						
						// Reuses GetLibelle, so accessible records show "Accessible (n)".
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.RaisonInaccessibilité,
							ventilator.RaisonInaccessibilité,
							"Accessibilité",
							"Accessibilités",
							(CountedId<RaisonInaccessibilité> idType) => String.Format("{0} ({1})", GetLibelle(idType.Id), idType.Count),
							ventilator.RaisonInaccessibilitéTotal
						));
#endregion

#region LienDewey						
						// Calls the instance overload, which reads InstanceData.Instance again for
						// each listed id.
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.LienDewey,
							ventilator.LienDewey,
							"Dewey",
							"Dewey",
							(CountedId<LienDewey> idType) => String.Format("{0} ({1})", GetDeweyFullCodeLibelle(idType.Id), idType.Count),
							ventilator.LienDeweyTotal
						));
#endregion

#region CLIL Fel						
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdClilFel,
							ventilator.IdClilFel,
							"CLIL Fel",
							"CLIL Fel",
							(CountedId<int> clil) => String.Format("{0} ({1})", instanceData.Indexation.GetCLILCodeLibelle(clil.Id) ?? "«Aucun»", clil.Count),
							ventilator.IdClilFelTotal
						));
#endregion

#region CLIL calculée						
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdClilCalculé,
							ventilator.IdClilCalculé,
							"CLIL calculée",
							"CLIL calculée",
							(CountedId<int> clil) => String.Format("{0} ({1})", instanceData.Indexation.GetCLILCodeLibelle(clil.Id) ?? "«Aucun»", clil.Count),
							ventilator.IdClilCalculéTotal
						));
#endregion

#region Thema							
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdThema,
							ventilator.IdThema,
							"Thema",
							"Thema",
							(CountedId<int> thema) => String.Format("{0} ({1})", instanceData.Indexation.GetThemaCodeLibelle(thema.Id) ?? "«Aucun thema»", thema.Count),
							ventilator.IdThemaTotal
						));
#endregion

#region Qualificatif
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdQualificatif,
							ventilator.IdQualificatif,
							"Qualificatif",
							"Qualificatif",
							(CountedId<int> qualificatif) => String.Format("{0} ({1})", instanceData.Indexation.GetQualificatifCodeLibelle(qualificatif.Id) ?? "«Aucun qualificatif»", qualificatif.Count),
							ventilator.IdQualificatifTotal
						));
#endregion

#region ID PNB
						// Bool ids give at most two entries, "PNB (n)" and "Non PNB (n)".
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.PNB,
							ventilator.PNB,
							"PNB",
							"PNB",
							(CountedId<bool> idType) => String.Format("{0} ({1})", idType.Id ? "PNB" : "Non PNB", idType.Count),
							ventilator.PNBTotal
						));
#endregion
#region ID SuiviPar
						// The holder spans only the Add statement, so the formatter's proxy calls
						// work only while CreateVentilateurNode runs; the holder is disposed once
						// Add returns.
						using (ServiceHolder<IUtilisateurService> utilisateurService = ServiceFactory.CreateService<IUtilisateurService>())
						resultsBag.Add(CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.SuiviPar,
							ventilator.SuiviPar,
							"Suivi Par",
							"Suivi Par",
							(CountedId<int> suivipar) =>
							{
								string SuiviPar = "";
								// Makes one service call per counted user id inside the formatter;
								// an empty FullName falls back to «Aucun SP».
								SuiviPar = utilisateurService.Proxy.GetUtilisateurInfo(suivipar.Id).FullName;
								if (String.IsNullOrEmpty(SuiviPar))
									SuiviPar = "«Aucun SP»";

								return String.Format("{0} ({1})", SuiviPar, suivipar.Count);
							},
							ventilator.SuiviParTotal
						));
#endregion
					}

			);

			// Drops null results and keys the rest by ventilation type. Each type is built by a
			// single task above, so ToDictionary meets no duplicate key.
			var valueDict = resultsBag.Where(vnb => vnb != null).ToDictionary(vnb => vnb.NodeId.VentilationType);
			// Adds the groups in array order, whatever order the tasks finished in. IdMarqueRang1
			// is listed but no group for it is built here, so TryGetValue skips it.
			foreach (VentilationType vt in s_OrderedVentilationTypeArray)
			{
				VentilateurNode<VentilationType> node;
				if (valueDict.TryGetValue(vt, out node))
					items.Add(node);
			}
		}

		/// <summary>
		/// Builds the œuvre group from at most the first 300 counted ids, fetching all their titles
		/// in one service call; adds nothing when there are no ids.
		/// </summary>
		void AppendOeuvreNodes(EnregistrementVentilator ventilator, ConcurrentBag<VentilateurNode<VentilationType>> items)
		{
			if (ventilator.IdOeuvre.Count > 0)
			{
				// Take(300) limits both the lookup and the group's entries, while the group's
				// total is still ventilator.IdOeuvreTotal.
				List<CountedId<int>> oeuvreList = ventilator.IdOeuvre.Take(300).ToList();
				
				List<int> idList = oeuvreList.Select(oeuvre => oeuvre.Id).ToList();

				Dictionary<int, string> idOeuvreLibelleDict = null;

				using (ServiceHolder<IOeuvreService> OeuvreService = ServiceFactory.CreateService<IOeuvreService>())
					idOeuvreLibelleDict = OeuvreService.Proxy.GetFullTitre(idList);

				// Id 0 gets a placeholder after the lookup so the formatter's direct indexing
				// finds a label for it. Any other id missing from the service answer makes the
				// indexer throw.
				idOeuvreLibelleDict[0] = "«Aucune œuvre»";

				items.Add
				(
					CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdOeuvre,
							oeuvreList,
							"Œuvre",
							"Œuvres",
							(CountedId<int> oeuvre) => String.Format("{0} ({1})", idOeuvreLibelleDict[oeuvre.Id], oeuvre.Count),
							ventilator.IdOeuvreTotal
						)
				);
			}
		}

		/// <summary>
		/// Same steps as AppendOeuvreNodes, for marques: first 300 ids, one batched label call,
		/// then a placeholder for id 0.
		/// </summary>
		void AppendMarqueNodes(EnregistrementVentilator ventilator, ConcurrentBag<VentilateurNode<VentilationType>> items)
		{
			if (ventilator.IdMarque.Count > 0)
			{
				List<CountedId<int>> marqueList = ventilator.IdMarque.Take(300).ToList();
				List<int> idList = marqueList.Select(marque => marque.Id).ToList();
				
				IDictionary<int, string> idMarqueLibelleDict = null;
				using (ServiceHolder<IMarqueService> MarqueService = ServiceFactory.CreateService<IMarqueService>())
					idMarqueLibelleDict = MarqueService.Proxy.GetFormeLongueReferenceActive(idList);
				
				idMarqueLibelleDict[0] = "«Aucun marque»";

				items.Add
				(
					CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdMarque,
							marqueList,
							"Marque",
							"Marques",
							(CountedId<int> marque) => String.Format("{0} ({1})", idMarqueLibelleDict[marque.Id], marque.Count),
							ventilator.IdMarqueTotal
						)
				);
			}
		}

		/// <summary>
		/// Same steps as AppendOeuvreNodes, for auteurs, with labels from GetFormesAutorites.
		/// </summary>
		void AppendAuteurNodes(EnregistrementVentilator ventilator, ConcurrentBag<VentilateurNode<VentilationType>> items)
		{
			if (ventilator.IdAuteur.Count > 0)
			{
				List<CountedId<int>> auteurList = ventilator.IdAuteur.Take(300).ToList();
				List<int> idList = auteurList.Select(auteur => auteur.Id).ToList();
				
				Dictionary<int, string> idAuteurLibelleDict;
				using (ServiceHolder<IAuteurService> AuteurService = ServiceFactory.CreateService<IAuteurService>())
					idAuteurLibelleDict = AuteurService.Proxy.GetFormesAutorites(idList);
				
				idAuteurLibelleDict[0] = "«Aucun auteur»";

				items.Add
				(
					CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdAuteur,
							auteurList,
							"Auteur",
							"Auteurs",
							(CountedId<int> auteur) => String.Format("{0} ({1})", idAuteurLibelleDict[auteur.Id], auteur.Count),
							ventilator.IdAuteurTotal
						)
				);
			}
		}

		/// <summary>
		/// Same steps for séries, but labels are string arrays and the formatter shows element 1.
		/// </summary>
		void AppendSerieNodes(EnregistrementVentilator ventilator, ConcurrentBag<VentilateurNode<VentilationType>> items)
		{
			if (ventilator.IdSerie.Count > 0)
			{
				List<CountedId<int>> serieList = ventilator.IdSerie.Take(300).ToList();
				List<int> idList = serieList.Select(serie => serie.Id).ToList();

				IDictionary<int, string[]> idSerieLibelleDict = null;
				using (ServiceHolder<ISerieService> SerieService = ServiceFactory.CreateService<ISerieService>())
					idSerieLibelleDict = SerieService.Proxy.GetIssnTitresAutorites(idList);

				// The id 0 entry puts its placeholder at index 1, the one the formatter reads, as
				// well as at index 2.
				idSerieLibelleDict[0] = new string[] { "", "«Aucune série»", "«Aucune série»" };

				items.Add
				(
					CreateVentilateurNode
						(
							m_Command,
							ventilator.TotalCount,
							VentilationType.IdSerie,
							serieList,
							"Série",
							"Séries",
							(CountedId<int> serie) => String.Format("{0} ({1})", idSerieLibelleDict[serie.Id][1], serie.Count),
							ventilator.IdSerieTotal
						)
				);
			}
		}

		/// <summary>
		/// Builds the distributeur group from the first 300 DistributeurPays entries, fetching
		/// their labels in one call by IdDistributeur. No id 0 entry is added because
		/// GetLibelleDistributeur handles id 0 and ids missing from the answer.
		/// </summary>
		void AppendDistributeurNodes(EnregistrementVentilator ventilator, ConcurrentBag<VentilateurNode<VentilationType>> items)
		{
			if (ventilator.IdDistributeurPays.Count > 0)
			{
				List<CountedId<EnregistrementVentilator.DistributeurPays>> distributeurList = ventilator.IdDistributeurPays.Take(300).ToList();
				List<int> idList = distributeurList.Select(d => d.Id.IdDistributeur).ToList();
				
				Dictionary<int, EntiteReferenceLibelleFormeClassement> entiteReferenceLibelleFormeClassementDict = null;
				using (ServiceHolder<ISocieteService> SocieteService = ServiceFactory.CreateService<ISocieteService>())
					entiteReferenceLibelleFormeClassementDict = SocieteService.Proxy.GetEntiteCommercialeEntiteReferenceLibelleDict(idList);

				items.Add
				(
					CreateVentilateurNode(m_Command, ventilator.TotalCount, VentilationType.IdDistributeur,
						distributeurList, "Distributeur", "Distributeurs", (CountedId<EnregistrementVentilator.DistributeurPays> dp) => DistributeurPaysFormatter(dp, entiteReferenceLibelleFormeClassementDict), ventilator.IdDistributeurPaysTotal)
				);
			}
		}

		/// <summary>
		/// Builds "label (count)"; a distributeur labelled "X" counted 4 times gives "X (4)".
		/// </summary>
		static string DistributeurPaysFormatter(CountedId<EnregistrementVentilator.DistributeurPays> countedId, Dictionary<int, EntiteReferenceLibelleFormeClassement> entiteReferenceLibelleFormeClassementDict)
		{
			StringBuilder strBldr = new StringBuilder(GetLibelleDistributeur(countedId.Id.IdDistributeur, entiteReferenceLibelleFormeClassementDict));
			strBldr.Append(" (").Append(countedId.Count).Append(')');
			return strBldr.ToString();
		}

		/// <summary>
		/// Resolves a distributeur label in three steps. Id 0 gives «Aucun distributeur» without
		/// reading the dictionary. A found id gives its Libelle. Any other id falls back to the
		/// DepartementCommercial.NoCalipse value wrapped in guillemets.
		/// </summary>
		static string GetLibelleDistributeur(int idDistributeur, Dictionary<int, EntiteReferenceLibelleFormeClassement> entiteReferenceLibelleFormeClassementDict)
		{
			if (idDistributeur == 0)
				return "«Aucun distributeur»";

			EntiteReferenceLibelleFormeClassement entReference;
			if (entiteReferenceLibelleFormeClassementDict.TryGetValue(idDistributeur, out entReference))
				return entReference.Libelle;

			return "«" + DepartementCommercial.NoCalipse(idDistributeur) + "»";
		}
	}
}
