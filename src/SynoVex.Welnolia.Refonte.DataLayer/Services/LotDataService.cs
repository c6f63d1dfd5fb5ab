/*
 * Builds search results and detail views for paniers (Lot_Panier rows) from a RefonteDataContext
 * that the caller supplies. SearchAndVentilatePanier filters and sorts paniers, pages them, and
 * wraps one page with the total count and a PanierVentilator. Columns stored on the panier are
 * sorted in the database. Count columns are sorted in memory, after per-panier figures are fetched
 * from GetPanierSearchData in chunks. GetPanierData and GetPanierListData reuse
 * GetPanierSearchData for a single panier. GetPanierData then adds the panier's enregistrements,
 * filtered by the caller's role, with labels from the marque and enregistrement lookups.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Runtime.CompilerServices;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class LotDataService : LotTableData
	{
		readonly MarqueDataService m_MarqueDataService;
		readonly EnregistrementDataService m_EnregistrementDataService;

		/// <summary>
		/// Gathers the lookup lists held by this class and its LotTableData base into one TableData
		/// contract for callers.
		/// </summary>
		public DataContracts.Lot.TableData GetTableData()
		{
			return new DataContracts.Lot.TableData()
			{
				Categorie = Categorie.List,
				EtatList = EtatList,
				TypeLotDocumentList = TypeLotDocumentList,
				TypeLotLivreList = typeLotLivreList,
				TypeLotArticleList = TypeLotArticleList,
				TypeLotList = TypeLotList,
				FluxList = FluxList,
				PoleRedacteurList = PoleRedacteurList,
				PoleScanList = PoleScanList,
				PoleSaisieList = PoleSaisieList,
				FluxCategorieList = FluxCategorieList,
				UtilisateurRedacteurListDictionary = utilisateurRedacteurListDictionary,
			};
		}

		/// <summary>
		/// Returns the page that starts at index from and holds up to count items, together with
		/// the total number of matching paniers. Only the first entry of sort is used.
		/// </summary>
		public VentilatedResultList<PanierListData, PanierVentilator> SearchAndVentilatePanier(PanierQuery query, SortParam<PanierOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
		{
		    if (sort == null || !sort.Any())
			{
				throw new ArgumentException("a sort must be specified", nameof(sort));
			}

			// Newest first by Id is the starting order; the OrderBy chosen below replaces it on
			// the database path.
			IQueryable<Lot_Panier> panierQueryable = rdc.Lot_Panier
				.OrderByDescending(pa => pa.Id);

			// An empty or unparseable IdPanier applies no filter, so every panier matches.
			if (!string.IsNullOrEmpty(query.IdPanier)
				&& Constants.Lot.Panier.TryParse(query.IdPanier, out int idPanier, true))
			{
				panierQueryable = panierQueryable.Where(l => l.Id == idPanier);
			}

			// Counted before paging, so TotalCount and the ventilator see every match, not just
			// the page.
			int totalCount = panierQueryable.Count();
			var ventilator = new PanierVentilator(totalCount);

			// First Order data
			IOrderedQueryable<Lot_Panier> orderedQuery = null;
			bool needClientSideOrder = false;

			var s = sort[0];
			var desc = s.Descending;
			// The IdPanier direction is inverted. A request with Descending false sorts by Id
			// descending, so the highest Id comes first.
			if (s.Sort == PanierOrderBy.IdPanier)
				desc = !desc;

			// Columns stored on the panier can be ordered in SQL. The Nb* counts come from
			// GetPanierSearchData, so sorting on them has to wait until that data is loaded.
			switch (s.Sort)
			{
				case PanierOrderBy.IdPanier:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.Id) : panierQueryable.OrderBy(lsd => lsd.Id);
					break;
				case PanierOrderBy.CreationQuand:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.QuandCreation) : panierQueryable.OrderBy(lsd => lsd.QuandCreation);
					break;
				case PanierOrderBy.CreationQui:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.Systeme_Utilisateur.UserName) : panierQueryable.OrderBy(lsd => lsd.Systeme_Utilisateur.UserName);
					break;
				case PanierOrderBy.ValidationCCREQuand:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.QuandValidationCCRE) : panierQueryable.OrderBy(lsd => lsd.QuandValidationCCRE);
					break;
				case PanierOrderBy.ValidationCCREQui:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.IdUtilisateurValidationCCRESysteme_Utilisateur.UserName) : panierQueryable.OrderBy(lsd => lsd.IdUtilisateurValidationCCRESysteme_Utilisateur.UserName);
					break;
				case PanierOrderBy.ValidationSCANQuand:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.QuandValidationSCAN) : panierQueryable.OrderBy(lsd => lsd.QuandValidationSCAN);
					break;
				case PanierOrderBy.ValidationSCANQui:
					orderedQuery = desc ? panierQueryable.OrderByDescending(lsd => lsd.IdUtilisateurValidationSCANSysteme_Utilisateur.UserName) : panierQueryable.OrderBy(lsd => lsd.IdUtilisateurValidationSCANSysteme_Utilisateur.UserName);
					break;
				case PanierOrderBy.NbEAN:
				case PanierOrderBy.NbTDM:
				case PanierOrderBy.NbCouverture:
				case PanierOrderBy.NbCommunication:
					needClientSideOrder = true;
					break;
			}

			List<Lot_Panier> panierList;
			// The in-memory path loads every matching panier before paging, so its cost grows with
			// the total count. The database path fetches only the requested page.
			if (needClientSideOrder)
				panierList = panierQueryable.ToList();
			else
				panierList = orderedQuery.Skip(from).Take(count).ToList();

			var panierSearchDataByIdPanier = new Dictionary<int, PanierSearchData>();
			// Chunks of 1024 cap how many paniers each GetPanierSearchData call handles.
			foreach (Lot_Panier[] idsPanierChunk in panierList.AsChunks(1024))
			{
				foreach (var panierSearchData in GetPanierSearchData(idsPanierChunk.ToList(), rdc))
				{
					panierSearchDataByIdPanier.Add(panierSearchData.Key, panierSearchData.Value);
				}
			}

			// Projects through the dictionary in panierList order, so the database sort order
			// survives the chunked lookup.
			var panierSearchDataList = panierList
				.Select(pa => panierSearchDataByIdPanier[pa.Id])
				.ToList();

			if (needClientSideOrder)
			{
				// Sort                
				IOrderedEnumerable<PanierSearchData> orderedEnumerable = null;
				// The direction is read again without the IdPanier inversion, because only the
				// count columns reach this switch.
				s = sort[0];
				desc = s.Descending;
				switch (s.Sort)
				{
					case PanierOrderBy.NbEAN:
						orderedEnumerable = desc ? panierSearchDataList.OrderByDescending(pa => pa.listData.NbEAN) : panierSearchDataList.OrderBy(pa => pa.listData.NbEAN);
						break;
					case PanierOrderBy.NbTDM:
						orderedEnumerable = desc ? panierSearchDataList.OrderByDescending(pa => pa.listData.NbTDM) : panierSearchDataList.OrderBy(pa => pa.listData.NbTDM);
						break;
					case PanierOrderBy.NbCouverture:
						orderedEnumerable = desc ? panierSearchDataList.OrderByDescending(pa => pa.listData.NbCouverture) : panierSearchDataList.OrderBy(pa => pa.listData.NbCouverture);
						break;
					case PanierOrderBy.NbCommunication:
						orderedEnumerable = desc ? panierSearchDataList.OrderByDescending(pa => pa.listData.NbCommunication) : panierSearchDataList.OrderBy(pa => pa.listData.NbCommunication);
						break;
				}
				// return
				panierSearchDataList = orderedEnumerable.Skip(from).Take(count).ToList();
			}

			return new VentilatedResultList<PanierListData, PanierVentilator>()
			{
				ResultList = new ResultList<PanierListData>(panierSearchDataList.Select(osd => osd.listData).ToList())
				{
					From = from,
					TotalCount = totalCount,
				},
				Ventilator = ventilator,
			};
		}

		/// <summary>
		/// With a null id, picks the first panier not yet validated by CCRE. The query has no
		/// ordering, so the database decides which open panier that is. Returns null when no panier
		/// matches.
		/// </summary>
		public PanierData GetPanierData(int? idPanier, RefonteDataContext rdc)
		{
		    Lot_Panier panier;
		    if (idPanier == null)
		        panier = rdc.Lot_Panier.FirstOrDefault(pa => pa.QuandValidationCCRE == null);
            else
                panier = rdc.Lot_Panier.SingleOrDefault(pa => pa.Id == idPanier);
            if (panier == null)
                return null;

            var data = new PanierData(panier.Id);

		    // Builds the panier's figures the same way as the search list, so detail and list
		    // views agree.
		    var panierListData = this.GetPanierSearchData(new List<Lot_Panier>() { panier }, rdc)[panier.Id].listData;
            data.Creation = panierListData.Creation;
            data.ValidationCCRE = panierListData.ValidationCCRE;
            data.ValidationEnvois = panierListData.ValidationEnvois;
            data.ValidationSCAN = panierListData.ValidationSCAN;
            data.NbEAN = panierListData.NbEAN;
            data.NbEANScanne = panierListData.NbEANScanne;
            data.EANNonScanne = panierListData.EANNonScanne;
            data.NbTDM = panierListData.NbTDM;
            data.NbCouverture = panierListData.NbCouverture;
            data.NbCommunication = panierListData.NbCommunication;
            data.NbLot = panierListData.NbLot;
            data.NbLotScanne = panierListData.NbLotScanne;

            var connected = CustomPrincipal.Current;

            Func<Enregistrement_Enregistrement /* rest of query expects this function signature */, bool> enregistrementPredicate;
            // Users without the Panier.Description.All role see only enregistrements whose
            // redaction they created. Enregistrements with no redaction are excluded for them.
            if (!connected.IsInRole("Panier.Description.All"))
                enregistrementPredicate = e => e.Enregistrement_Redaction != null && e.Enregistrement_Redaction.IdUtilisateurCreation == connected.Id;
            else
                enregistrementPredicate = e => true;

            // The delegate makes the Where run in memory over the loaded association. The
            // null-conditional calls give null EANNatif and IdMarque when there is no redaction.
            var isus = panier.Enregistrement_Enregistrement
                .Where(enregistrementPredicate)
                .Select(e => new { Id = e.Id, IdEnregistrementLie = e.IdEnregistrementLie, EANNatif = e.Enregistrement_Redaction?.EanNatif, IdMarque = e.Enregistrement_Redaction?.IdMarque })
                .ToList();

            // Distinct ids let each linked enregistrement and each marque be fetched once, however
            // many enregistrements share them.
            var idEnregLies = isus.Where(x => x.IdEnregistrementLie != null).Select(x => x.IdEnregistrementLie.Value).Distinct().ToList();
            var idMarques = isus.Where(x => x.IdMarque != null).Select(x => x.IdMarque.Value).Distinct().ToList();

            var enregistrementListData = this.GetDescriptionEnregistrementListData(idEnregLies, rdc);
            var marqueListData = this.GetDescriptionMarqueListData(idMarques, rdc);
            
		    // Marques is chosen in this order: the linked enregistrement's Marques, else the
		    // marque's Libelle, else an empty string. For example, an entry with
		    // IdEnregistrementLie null and IdMarque 7 shows marqueListData[7].Marque.Libelle.
		    data.Isus = isus
		        .Select(i =>
			        new PanierData.LocalIsuData(i.Id)
			        {
			            EanNatif = i.EANNatif,
			            Marques = i.IdEnregistrementLie != null
			                ? enregistrementListData[i.IdEnregistrementLie.Value].Enregistrement.Marques
			                : (i.IdMarque != null
			                    ? marqueListData[i.IdMarque.Value].Marque.Libelle
			                    : ""),
                    })
		        .ToList();

            return data;
        
        }

        /// <summary>
        /// Single-panier shortcut over GetPanierSearchData. forScanneriste is passed through
        /// unchanged and defaults to false.
        /// </summary>
        public PanierListData GetPanierListData(Lot_Panier panier, RefonteDataContext rdc, bool forScanneriste = false)
		{
			return GetPanierSearchData(new List<Lot_Panier> { panier }, rdc, forScanneriste)[panier.Id].listData;
		}
	}
}
