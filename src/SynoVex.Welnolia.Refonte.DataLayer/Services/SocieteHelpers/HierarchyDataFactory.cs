/*
 * Builds trees of company entities: a legal entity, its commercial department, its editorial
 * departments, its brands, and also series and records. For each one it returns the entity's node
 * with all its descendants plus a chain of its ancestors. Each public GetHierarchyData overload
 * first builds the node and its descendants through GetHierarchyNodeAndChildren, then climbs the
 * parent links. Every node it creates is also added to m_AllHierarchyNodeSet, which keeps growing
 * until Reset is called. Subclasses supply each node's payload through the abstract GetPayload
 * overloads, and they can read WhereAreWe to know which part of the walk is running.
 */
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
	/// <summary>
	/// Factory de récupération des hiérarchies d'entités.
	/// </summary>
	internal abstract class HierarchyDataFactory<TPayload>
	{
		/// <summary>
		/// Profondeur de récupération de hiérarchie.
		/// </summary>
		protected enum Depth
		{
			/// <summary>
			/// Récupérer jusqu'au niveau des marques.
			/// </summary>
			Marque,

			/// <summary>
			/// Récupérer jusqu'au niveau des séries.
			/// </summary>
			Serie,

			/// <summary>
			/// Récupérer jusqu'au niveau des enregistrements.
			/// </summary>
			Enregistrement
		}

		/// <summary>
		/// Context actuel du parcours hiérarchique.
		/// </summary>
		protected enum Level
		{
			/// <summary>
			/// Parcours des parents.
			/// </summary>
			Parents,

			/// <summary>
			/// Parcours du self.
			/// </summary>
			Self,

			/// <summary>
			/// Parcours des enfants.
			/// </summary>
			Children
		}

		#region Properties

		/// <summary>
		/// Données utilisées pour les requêtes.
		/// </summary>
		protected readonly RefonteDataContext m_RefonteDataContext;

		/// <summary>
		/// Set de tous les noeuds déjà recupérés.
		/// </summary>
		protected readonly HashSet<HierarchyNode<TPayload>> m_AllHierarchyNodeSet;

		/// <summary>
		/// Context de parcours des nodes (utile pour la balbulation on/off)
		/// </summary>
		protected Level WhereAreWe { get; private set; }

		/// <summary>
		/// Profondeur de la récupertion de hiérarchie.
		/// </summary>
		protected Depth DownTo { get; private set; }

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Constructeur de la classe <see cref="HierarchyDataFactory{TPayload}" />.
		/// </summary>
		protected HierarchyDataFactory(RefonteDataContext refonteDataContext, Depth downTo)
		{
			m_RefonteDataContext = refonteDataContext;
			// The set starts empty here and is shared by every later GetHierarchyData call on this
			// instance.
			m_AllHierarchyNodeSet = new HashSet<HierarchyNode<TPayload>>();
			DownTo = downTo;
		}

		#endregion Constructor

		/// <summary>
		/// Empties the set of collected nodes. Without this call, nodes from earlier hierarchies
		/// stay in the set alongside new ones.
		/// </summary>
		public virtual void Reset()
		{
			m_AllHierarchyNodeSet.Clear();
		}

		#region Get HierarchyData<TPayload> for entity

		/// <summary>
		/// Walks up from a legal entity by following hierarchical links and adds each ancestor to
		/// Parents, nearest first. The entity itself is only in Me, not in Parents.
		/// </summary>
		protected HierarchyData<TPayload> GetHierarchyData(Societe_ActeurJuridique dbActeurJuridique)
		{
			var hierarchyData = new HierarchyData<TPayload>();

			// WhereAreWe is Self only while the root payload is computed.
			// GetHierarchyNodeAndChildren switches it to Children before it recurses, so every
			// descendant payload is computed under Children.
			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbActeurJuridique);

			WhereAreWe = Level.Parents;
			var currentDbActeurJuridique = dbActeurJuridique;
			while (true)
			{
				// Only links with a non-zero Hierarchique count as parent links, and only the
				// first such link is followed. If an entity has several, the climb is a single
				// chain and not a full set of parents.
				currentDbActeurJuridique =
					currentDbActeurJuridique.Societe_LienRelationnel.Where(
						slr => slr.Hierarchique != 0)
					.Select(slr => slr.IdActeurJuridiqueParentSociete_ActeurJuridique)
					.FirstOrDefault();

				// A null here means no hierarchical parent was found, so the chain ends. A
				// top-level entity ends up with an empty Parents list.
				if (currentDbActeurJuridique == null)
				{
					break;
				}

				var hierarchyNode = new HierarchyNode<TPayload>
					{
						EntityBase = currentDbActeurJuridique,
						EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, currentDbActeurJuridique.Id),
						Payload = GetPayload(currentDbActeurJuridique)
					};

				m_AllHierarchyNodeSet.Add(hierarchyNode);
				hierarchyData.Parents.Add(hierarchyNode);
			}

			return hierarchyData;
		}

		/// <summary>
		/// The owning legal entity becomes the first entry in Parents, followed by its own
		/// ancestors.
		/// </summary>
		protected HierarchyData<TPayload> GetHierarchyData(Societe_DepartementCommercial dbDepartementCommercial)
		{
			var hierarchyData = new HierarchyData<TPayload>();

			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbDepartementCommercial);
			WhereAreWe = Level.Parents;
			// ClimbParents reads the entity's Id before it checks for null, so
			// Societe_ActeurJuridique must not be null here.
			ClimbParents(hierarchyData, dbDepartementCommercial.Societe_ActeurJuridique);

			return hierarchyData;
		}

		protected HierarchyData<TPayload> GetHierarchyData(Societe_DepartementEditorial dbDepartementEditorial)
		{
			var hierarchyData = new HierarchyData<TPayload>();

			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbDepartementEditorial);

			WhereAreWe = Level.Parents;
			ClimbParents(hierarchyData, dbDepartementEditorial.Societe_ActeurJuridique);

			return hierarchyData;
		}

		/// <summary>
		/// Parents runs from the brand's editorial department (if it has one) to the owning legal
		/// entity, then up through that entity's ancestors.
		/// </summary>
		protected HierarchyData<TPayload> GetHierarchyData(Societe_Marque dbMarque)
		{
			var hierarchyData = new HierarchyData<TPayload>();
			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbMarque);

			WhereAreWe = Level.Parents;
			// A brand may have no editorial department. In that case, Parents starts directly with
			// the legal entity.
			var dbDepEditorial = dbMarque.Societe_DepartementEditorial;
			if (dbDepEditorial != null)
			{
				var hierarchyNode = new HierarchyNode<TPayload>
					{
						EntityBase = dbDepEditorial,
						EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, dbDepEditorial.Id),
						Payload = GetPayload(dbDepEditorial)
					};
				m_AllHierarchyNodeSet.Add(hierarchyNode);
				hierarchyData.Parents.Add(hierarchyNode);
			}
			ClimbParents(hierarchyData, dbMarque.Societe_ActeurJuridique);

			return hierarchyData;
		}

		/// <summary>
		/// Series and records below have no parent walk, so their Parents list is always empty.
		/// </summary>
		protected HierarchyData<TPayload> GetHierarchyData(Serie_Serie dbSerie)
		{
			var hierarchyData = new HierarchyData<TPayload>();

			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbSerie);

			WhereAreWe = Level.Parents;
			//there are no series above series, cut it short
			return hierarchyData;
		}

		protected HierarchyData<TPayload> GetHierarchyData(Enregistrement_Fiche dbFiche)
		{
			var hierarchyData = new HierarchyData<TPayload>();

			WhereAreWe = Level.Self;
			hierarchyData.Me = GetHierarchyNodeAndChildren(dbFiche);

			WhereAreWe = Level.Parents;
			return hierarchyData;
		}

		#endregion Get HierarchyData<TPayload> for entity

		#region GetEntiteReferenceLibelleDict

		/// <summary>
		/// Looks up display labels for the given entity references. It runs one batch query per
		/// entity type instead of one query per reference.
		/// </summary>
		protected Dictionary<EntiteReference, EntiteReferenceLibelle> GetEntiteReferenceLibelleDict(
			IEnumerable<EntiteReference> entiteReferenceEnumerable)
		{
			var dictionnary = new Dictionary<EntiteReference, EntiteReferenceLibelle>();
			// Distinct removes duplicate references using the same default equality that the
			// dictionary relies on, so the Add calls below cannot hit a duplicate key.
			var entiteReferenceLookup = entiteReferenceEnumerable.Distinct().ToLookup(er => er.IdTypeEntite);

			foreach (var erGrouping in entiteReferenceLookup)
			{
				var ids = erGrouping.Select(er => er.Id).ToList();

				// Only legal entities, editorial departments and brands get a label. References of
				// any other type, such as a commercial department, series or record, are left out
				// of the result without an error.
				switch (erGrouping.Key)
				{
					case Constants.Global.TypeEntite.IdActeurJuridique:
						var acteursJuridiquesLibelleRef = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(ids, m_RefonteDataContext);
						foreach (var er in erGrouping)
						{
							// For legal entities and editorial departments, each id maps to a
							// collection, and only its first element is used as the label.
							dictionnary.Add(er, new EntiteReferenceLibelle(er, acteursJuridiquesLibelleRef[er.Id][0]));
						}
						break;
					case Constants.Global.TypeEntite.IdDepartementEditorial:
						var depEditorialLibelleRef = ActeurJuridiqueDataService.GetDELibelleReferenceActive(ids, m_RefonteDataContext);
						foreach (var er in erGrouping)
						{
							dictionnary.Add(er, new EntiteReferenceLibelle(er, depEditorialLibelleRef[er.Id][0]));
						}
						break;
					case Constants.Global.TypeEntite.IdMarque:
						var marqueFormeLongueRef = MarqueDataService.GetFormeLongueReferenceActive(ids, m_RefonteDataContext);
						foreach (var er in erGrouping)
						{
							// For brands, the lookup result for each id is used directly as the
							// label, with no indexing into a collection.
							dictionnary.Add(er, new EntiteReferenceLibelle(er, marqueFormeLongueRef[er.Id]));
						}
						break;
				}
			}

			return dictionnary;
		}

		#endregion GetEntiteReferenceLibelleDict

		#region PRIVATE

		#region Climb

		/// <summary>
		/// Adds a brand, then its editorial department if it has one, then its legal entity chain.
		/// This gives the same Parents order as GetHierarchyData for a brand, but here the brand
		/// itself is included.
		/// </summary>
		private void ClimbParents(HierarchyData<TPayload> hierarchyData, Societe_Marque dbMarque)
		{
			var hierarchyNode = new HierarchyNode<TPayload>
				{
					EntityBase = dbMarque,
					EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMarque, dbMarque.Id),
					Payload = GetPayload(dbMarque)
				};
			m_AllHierarchyNodeSet.Add(hierarchyNode);
			hierarchyData.Parents.Add(hierarchyNode);

			var dbDepEd = dbMarque.Societe_DepartementEditorial;
			if (dbDepEd != null)
			{
				hierarchyNode = new HierarchyNode<TPayload>
					{
						EntityBase = dbDepEd,
						EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, dbDepEd.Id),
						Payload = GetPayload(dbDepEd)
					};
				m_AllHierarchyNodeSet.Add(hierarchyNode);
				hierarchyData.Parents.Add(hierarchyNode);
			}

			// Passes the brand's legal entity to the climb below, which requires it to be
			// non-null.
			ClimbParents(hierarchyData, dbMarque.Societe_ActeurJuridique);
		}

		/// <summary>
		/// Unlike the climb loop inside GetHierarchyData for a legal entity, this adds the starting
		/// entity before it looks for a parent. For example, with A whose parent is B, Parents
		/// receives A then B.
		/// </summary>
		private void ClimbParents(HierarchyData<TPayload> hierarchyData, Societe_ActeurJuridique dbActeurJuridique)
		{
			while (true)
			{
				var hierarchyNode = new HierarchyNode<TPayload>
					{
						EntityBase = dbActeurJuridique,
						EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, dbActeurJuridique.Id),
						Payload = GetPayload(dbActeurJuridique)
					};
				m_AllHierarchyNodeSet.Add(hierarchyNode);
				hierarchyData.Parents.Add(hierarchyNode);

				// Uses the same rule as the other climb: follow the first link whose Hierarchique
				// is non-zero.
				dbActeurJuridique =
					dbActeurJuridique.Societe_LienRelationnel.Where(
						slr => slr.Hierarchique != 0)
					.Select(slr => slr.IdActeurJuridiqueParentSociete_ActeurJuridique)
					.FirstOrDefault();

				if (dbActeurJuridique == null)
				{
					return;
				}
			}
		}

		#endregion Climb

		#region GetHierarchyNodeAndChildren

		/// <summary>
		/// Builds a legal entity node and recurses into its children in a fixed order. First come
		/// child legal entities, then the commercial department, then the editorial departments,
		/// then brands that have no editorial department.
		/// </summary>
		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Societe_ActeurJuridique dbActeurJuridique)
		{
			var returnValue = new HierarchyNode<TPayload>
				{
					EntityBase = dbActeurJuridique,
					EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, dbActeurJuridique.Id),
					Payload = GetPayload(dbActeurJuridique),
					Children = new List<HierarchyNode<TPayload>>(),
				};
			m_AllHierarchyNodeSet.Add(returnValue);

			// Setting Children after this node's payload is computed means the payload of the
			// entity passed to the public call still sees Self.
			WhereAreWe = Level.Children;

			// Child legal entities are sorted with capital-based links first (Capitalistique
			// descending), then by Taux descending. For example, two capital links at rates 30 and
			// 70 come out as 70, then 30.
			var children = dbActeurJuridique.LienRelationnel_ActeurJuridique_Parent
							.Where(slr => slr.Hierarchique != 0)
							.OrderByDescending(slr => slr.Capitalistique).ThenByDescending(slr => slr.Taux)
							.Select(slr => slr.Societe_ActeurJuridique);
			foreach (var child in children)
			{
				returnValue.Children.Add(GetHierarchyNodeAndChildren(child));
			}

			// The commercial department is included only when it exists and Visible is non-zero.
			if (dbActeurJuridique.Societe_DepartementCommercial != null && dbActeurJuridique.Societe_DepartementCommercial.Visible != 0)
			{
				returnValue.Children.Add(GetHierarchyNodeAndChildren(dbActeurJuridique.Societe_DepartementCommercial));
			}

			foreach (var depEd in dbActeurJuridique.Societe_DepartementEditorial)
			{
				returnValue.Children.Add(GetHierarchyNodeAndChildren(depEd));
			}

			// Brands attached to an editorial department are skipped here because they already
			// appear under that department, so each brand shows up only once in the tree.
			var marquesSansDepEd = dbActeurJuridique.Societe_Marque.Where(sm => sm.Societe_DepartementEditorial == null);
			foreach (var marque in marquesSansDepEd)
			{
				returnValue.Children.Add(GetHierarchyNodeAndChildren(marque));
			}

			return returnValue;
		}

		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Societe_DepartementCommercial dbDepartementCommercial)
		{
			// This node's reference uses the owning legal entity's id, not an id of the department
			// itself.
			var returnValue = new HierarchyNode<TPayload>
			{
				EntityBase = dbDepartementCommercial,
				EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementCommercial, dbDepartementCommercial.IdActeurJuridique),
				Payload = GetPayload(dbDepartementCommercial),
				Children = new List<HierarchyNode<TPayload>>(),
			};
			m_AllHierarchyNodeSet.Add(returnValue);

			//département commercial, c'est tout !
			return returnValue;
		}

		/// <summary>
		/// The department's brands become its children. Brands have no children of their own.
		/// </summary>
		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Societe_DepartementEditorial dbDepartementEditorial)
		{
			var returnValue = new HierarchyNode<TPayload>
			{
				EntityBase = dbDepartementEditorial,
				EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, dbDepartementEditorial.Id),
				Payload = GetPayload(dbDepartementEditorial),
				Children = new List<HierarchyNode<TPayload>>(),
			};
			m_AllHierarchyNodeSet.Add(returnValue);

			WhereAreWe = Level.Children;
			var children = dbDepartementEditorial.Societe_Marque;
			foreach (var marque in children)
			{
				returnValue.Children.Add(GetHierarchyNodeAndChildren(marque));
			}

			return returnValue;
		}

		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Societe_Marque dbMarque)
		{
			var returnValue = new HierarchyNode<TPayload>
			{
				EntityBase = dbMarque,
				EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMarque, dbMarque.Id),
				Payload = GetPayload(dbMarque),
				Children = new List<HierarchyNode<TPayload>>(),
			};
			m_AllHierarchyNodeSet.Add(returnValue);

			WhereAreWe = Level.Children;
			//there are no subentity of brands, cut it short
			return returnValue;
		}

		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Serie_Serie dbSerie)
		{
			var returnValue = new HierarchyNode<TPayload>
			{
				EntityBase = dbSerie,
				EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdSerie, dbSerie.Id),
				Payload = GetPayload(dbSerie),
				Children = new List<HierarchyNode<TPayload>>(),
			};
			m_AllHierarchyNodeSet.Add(returnValue);
			return returnValue;
		}

		/// <summary>
		/// The record node is identified by IdEnregistrement, not by an Id property.
		/// </summary>
		private HierarchyNode<TPayload> GetHierarchyNodeAndChildren(Enregistrement_Fiche dbFiche)
		{
			var returnValue = new HierarchyNode<TPayload>
			{
				EntityBase = dbFiche,
				EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, dbFiche.IdEnregistrement),
				Payload = GetPayload(dbFiche),
				Children = new List<HierarchyNode<TPayload>>(),
			};
			m_AllHierarchyNodeSet.Add(returnValue);

			return returnValue;
		}

		#endregion GetHierarchyNodeAndChildren

		#region GetPayload

		/// <summary>
		/// Called once for every node created, whether a descendant or a parent. The value of
		/// WhereAreWe at the time of the call tells which part of the walk is running.
		/// </summary>
		protected abstract TPayload GetPayload(Societe_ActeurJuridique dbActeurJuridique);

		protected abstract TPayload GetPayload(Societe_DepartementCommercial dbDepartementCommercial);

		protected abstract TPayload GetPayload(Societe_DepartementEditorial dbDepartementEditorial);

		protected abstract TPayload GetPayload(Societe_Marque dbMarque);

		protected abstract TPayload GetPayload(Serie_Serie dbSerie);

		protected abstract TPayload GetPayload(Enregistrement_Fiche dbFiche);

		#endregion GetPayload

		#endregion PRIVATE
	}//class
}//ns
