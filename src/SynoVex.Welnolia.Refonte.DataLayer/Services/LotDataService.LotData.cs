/*
 * Builds the detailed view of one lot and the summary data used for lists of lots. GetLotData
 * loads the lot row and takes its identifiers, poles, dates and counts from the summary that
 * GetLotSearchData builds for a one-element list. It then adds the stage time/user pairs and one
 * item per record, with brand text taken from record or brand descriptions. GetLotSearchData first
 * fills one summary per lot from row fields, then runs one grouped query for the counts and writes
 * them into the matching entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services{
	public partial class LotDataService : LotTableData {
		/// <summary>
		/// Returns null when no lot has this id. The basket data is loaded only when withPanierData
		/// is true and the lot has an IdPanier.
		/// </summary>
		public LotData GetLotData(int idLot, bool withPanierData, RefonteDataContext rdc)
		{
			// SingleOrDefault throws if more than one row has this Id.
			Lot_Lot ll = rdc.Lot_Lot.SingleOrDefault(ll1 => ll1.Id == idLot);

			if (ll == null)
				return null;

			var lotData = new LotData(idLot);
			// The dictionary is keyed by each row's Id, which equals idLot here, so the lookup
			// finds the single entry.
			var lotListData = this.GetLotSearchData(new List<Lot_Lot> { ll }, rdc)[idLot].listData;
			// Categorie, Type and Etat pair each byte id with its label, taken from the lookups on
			// this service.
			lotData.Categorie = new IdLibelle<byte>(lotListData.IdCategorie, this.Categorie.GetLibelle(lotListData.IdCategorie));
			lotData.Type = new IdLibelle<byte>(lotListData.IdType, this.GetType(lotListData.IdType));
			lotData.Etat = new IdLibelle<byte>(lotListData.IdEtat, this.GetEtat(lotListData.IdEtat));
			lotData.Emetteur = lotListData.Emetteur;
			lotData.Creation = lotListData.Creation;
			lotData.NbNotice = lotListData.NbNotice;
			// Each pole stays null when the summary has no id for it; otherwise its label comes
			// from GetPole.
			lotData.PoleRedacteur = lotListData.IdPoleRedacteur != null ? new IdLibelle<short>(lotListData.IdPoleRedacteur.Value, this.GetPole(lotListData.IdPoleRedacteur.Value)) : null;
			lotData.PoleScan = lotListData.IdPoleScan != null ? new IdLibelle<short>(lotListData.IdPoleScan.Value, this.GetPole(lotListData.IdPoleScan.Value)) : null;
			lotData.PoleSaisie = lotListData.IdPoleSaisie != null ? new IdLibelle<short>(lotListData.IdPoleSaisie.Value, this.GetPole(lotListData.IdPoleSaisie.Value)) : null;
			lotData.DateLivraison = lotListData.DateLivraison;
			lotData.DateLivraisonPrevue = lotListData.DateLivraisonPrevue;
			lotData.NbTDM = lotListData.NbTDM;
			lotData.NbCouverture = lotListData.NbCouverture;
			lotData.NbCommunication = lotListData.NbCommunication;
			lotData.IdFlux = lotListData.IdFlux;
			lotData.IdPanier = lotListData.IdPanier;
			if (lotData.IdPanier != null && withPanierData)
			{
				lotData.PanierData = this.GetPanierData(lotData.IdPanier, rdc);
			}
			lotData.Commentaire = ll.Commentaire;
			// Each processing stage pairs its time with the id of the user who performed it.
			lotData.Nommage = QuandQui.ServerCreate(ll.QuandNommage, ll.IdUtilisateurNommage);
			lotData.ValidationCRE = QuandQui.ServerCreate(ll.QuandValidationCRE, ll.IdUtilisateurValidationCRE);
			lotData.ValidationSCAN = QuandQui.ServerCreate(ll.QuandValidationSCAN, ll.IdUtilisateurValidationSCAN);
			lotData.ImportImages = QuandQui.ServerCreate(ll.QuandImportImages, ll.IdUtilisateurImportImages);
			lotData.ImportXML = QuandQui.ServerCreate(ll.QuandImportXML, ll.IdUtilisateurImportXML);
			lotData.ValidationCOE = QuandQui.ServerCreate(ll.QuandValidationCOE, ll.IdUtilisateurValidationCOE);
			lotData.ValidationCRED = QuandQui.ServerCreate(ll.QuandValidationCRED, ll.IdUtilisateurValidationCRED);
			lotData.ValidationRED = QuandQui.ServerCreate(ll.QuandValidationRED, ll.IdUtilisateurValidationRED);
			lotData.ValidationCCRE = QuandQui.ServerCreate(ll.QuandValidationCCRE, ll.IdUtilisateurValidationCCRE);
			lotData.DateParutionMin = ll.DateParutionMin;
			lotData.DateParutionMax = ll.DateParutionMax;
			lotData.DateEmbargo = ll.DateEmbargo;

			// The redaction fields are read only when a record has a redaction row, so records
			// without one yield null EAN, brand and scan time.
			var enregistrements =
				ll.Enregistrement_Enregistrement.Select(e => new
				{
					Id = e.Id,
					IdEnregistrementLie = e.IdEnregistrementLie,
					EANNatif = e.Enregistrement_Redaction == null ? (string)null : e.Enregistrement_Redaction.EanNatif,
					IdMarque = e.Enregistrement_Redaction == null ? (int?)null : e.Enregistrement_Redaction.IdMarque,
					QuandScan = e.Enregistrement_Redaction == null ? (DateTime?)null : e.Enregistrement_Redaction.QuandScan,
					HasFiche = e.Fiche_Enregistrement != null
				}).ToList();
			// Descriptions are fetched for every linked record id, plus the record's own id when
			// it has no link but has a fiche. For example, records A linked to 9, B with a fiche
			// and no link, and C with neither give the ids [9, B].
			var idsEnregistrementLie = enregistrements.Where(x => x.IdEnregistrementLie.HasValue).Select(x => x.IdEnregistrementLie.Value)
				.Union(enregistrements.Where(x => !x.IdEnregistrementLie.HasValue && x.HasFiche).Select(x => x.Id)).Distinct().ToList();
			var idsMarque = enregistrements.Where(x => x.IdMarque.HasValue).Select(x => x.IdMarque.Value).Distinct().ToList();
			IDictionary<int, DescriptionEnregistrementData> enregistrementListData =
				this.GetDescriptionEnregistrementListData(idsEnregistrementLie, rdc, null);

			IDictionary<int, DescriptionMarqueData> marqueListData = this.GetDescriptionMarqueListData(idsMarque, rdc);

			// Brand text is chosen in order: the description of the record itself, then that of
			// its linked record, then the label of its IdMarque, else an empty string. So C from
			// the example above gets its own brand label or "".
			lotData.Isus =
				enregistrements.Select(i =>
					new LotData.LocalIsuData(i.Id)
					{
						EanNatif = i.EANNatif,
						Marques =
							enregistrementListData.ContainsKey(i.Id) ? enregistrementListData[i.Id].Enregistrement.Marques : (i.IdEnregistrementLie.HasValue &&
							enregistrementListData.ContainsKey(i.IdEnregistrementLie.Value) ? enregistrementListData[i.IdEnregistrementLie.Value].Enregistrement.Marques : (i.IdMarque.HasValue ? marqueListData[i.IdMarque.Value].Marque.Libelle : "")),
						QuandScan = i.QuandScan,
					}).ToList();

			lotData.Circuit = ll.Lot_Type.Circuit;
			return lotData;
		}


		/// <summary>
		/// Returns one summary per lot, keyed by lot id. ToDictionary throws if lls holds the same
		/// id twice.
		/// </summary>
		internal Dictionary<int/*IdLot*/, LotSearchData> GetLotSearchData(List<Lot_Lot> lls, RefonteDataContext rdc)
		{
			var res = lls.ToDictionary
				(
				ll => ll.Id,
				ll =>
				{
					var lsd = new LotSearchData();
					lsd.listData = new LotListData(ll.Id)
					{
						IdCategorie = ll.IdCategorie,
						IdType = ll.IdType,
						IdEtat = ll.IdEtat,
						Emetteur = ll.Emetteur,
						Creation = QuandQui.ServerCreate(ll.QuandCreation, ll.IdUtilisateurCreation),
						IdPoleRedacteur = ll.IdPoleRedacteur,
						IdPoleScan = ll.IdPoleScan,
						IdPoleSaisie = ll.IdPoleSaisie,
						DateLivraison = ll.DateLivraison,
						DateLivraisonPrevue = ll.DateLivraisonPrevue,
						IdFlux = ll.IdFlux.GetValueOrDefault(),
						IdPanier = ll.IdPanier,
						IdUtilisateurRedacteur = (from r in rdc.Enregistrement_Redaction
												  join ee in rdc.Enregistrement_Enregistrement on r.IdEnregistrement equals ee.Id
												  where ee.IdLot == ll.Id && r.IdUtilisateurRedacteur != null
												  select r.IdUtilisateurRedacteur).ToList()
					};
					
					return lsd;
				});

			// All counts come from one query over the ids of the given lots instead of one query
			// per lot.
			var idsLot = lls.Select(ll => ll.Id).ToList();
			var iql =
				from ll in rdc.Lot_Lot
				where idsLot.Contains(ll.Id)
				select new
				{
					IdLot = ll.Id,
					NbNotice = ll.Enregistrement_Enregistrement.Count(),
					NbTDM = ll.Enregistrement_Enregistrement.Count(e => e.Enregistrement_Redaction.HasTDM != null && e.Enregistrement_Redaction.HasTDM.Value),
					NbCouverture = ll.Enregistrement_Enregistrement.Count(e => e.Enregistrement_Redaction.HasCouverture != null && e.Enregistrement_Redaction.HasCouverture.Value),
					NbCommunication = ll.Enregistrement_Enregistrement.Count(e => e.Enregistrement_Redaction.HasCommunication != null && e.Enregistrement_Redaction.HasCommunication.Value)
				};

			foreach (var lotCounts in iql)
			{
				// Each count row is written into the entry built above for the same lot. The
				// counts are missing from the summaries until this loop has run.
				var listData = res[lotCounts.IdLot].listData;
				listData.NbNotice = lotCounts.NbNotice;
				listData.NbCouverture = lotCounts.NbNotice - lotCounts.NbCouverture;
				listData.NbTDM = lotCounts.NbTDM;
				listData.NbCommunication = lotCounts.NbCommunication;
			}


			return res;
		}

	}
}
