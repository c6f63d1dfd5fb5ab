/*
 * Builds the detailed IsuData contract for one record, with every query run through the caller's
 * RefonteDataContext. The record's lot and its linked record are loaded first. The linked record,
 * or the record itself when unlinked, supplies the shared data. Fields are then filled in turn
 * from the search data, the latest history row, the ONIX import movement, the title/form links and
 * the titles. Next come either the fiche or the cover images, and last the management blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ContractsData = SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using Ctes = SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		#region - Data -

		/// <summary>
		/// Returns null when no record has id idIsu; preferRedaction is only passed on to the fill
		/// from titles.
		/// </summary>
		public  ContractsData.Enregistrement.IsuData GetIsuData(int idIsu, bool preferRedaction, RefonteDataContext rdc)
		{
			var enreg = rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == idIsu)
				.Select(ee => new { Enregistrement_Enregistrement = ee, ee.Lot_Lot}).SingleOrDefault();
			if (enreg == null)
				return null;

			// A linked record reads its shared data from the record it points to; e.g. record 12
			// linked to 7 gets history, fiche and titles from 7, while IsuData keeps 12 as the ISU
			// id.
			int idEnregistrement = enreg.Enregistrement_Enregistrement.IdEnregistrementLie ?? idIsu;
			ContractsData.Enregistrement.IsuData isuData = ContractsData.Enregistrement.IsuData.ServerCreate(idIsu, idEnregistrement);
			isuData.NoCalipseIsu = Ctes.Lot.Isu.NoCalipse(idIsu);

			// IdLotList.
			HashSet<int> idLotSet = new HashSet<int>(rdc.Enregistrement_Enregistrement.Where(ee => ee.IdEnregistrementLie == idEnregistrement && ee.IdLot.HasValue).Select(ee => ee.IdLot.Value));
			// The record's own lot is added even when no linked record carries it; the HashSet
			// drops duplicates before the ids are sorted ascending.
			if (enreg.Lot_Lot != null)
				idLotSet.Add(enreg.Lot_Lot.Id);
			isuData.IdLotList = idLotSet.OrderBy(id => id).ToList();

			// Eager loading data.
		    var s = GetIsuSearchData(new List<Enregistrement_Enregistrement>() { enreg.Enregistrement_Enregistrement }, rdc)[idIsu];
			// The batch search lookup is called with this single record and indexed by idIsu; its
			// list data supplies the lot, carton, issuer, pole, EAN, delivery dates, writer and
			// brand.
			var l = s.listData;
			isuData.IdLot = l.IdLot;
			isuData.IdTypeLot = l.IdTypeLot;
			isuData.Carton = l.Carton;
			isuData.Emetteur = l.Emetteur;
			isuData.Pole = l.Pole;
			isuData.EanNatif = l.EanNatif;
			isuData.QuandLivraisonPrevu = l.QuandLivraisonPrevu;
		    isuData.QuandLivraison = l.QuandLivraison;
			isuData.UtilisateurRedacteur = l.UtilisateurRedacteur;
			isuData.IsuMarque = l.Marque;

			// IsLinked.
			isuData.IsLinked = enreg.Enregistrement_Enregistrement.IdEnregistrementLie != null;

			// Fiche, IsRedaction.
			var fr = rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == idEnregistrement)
				.Select(ee => new { Fiche = ee.Fiche_Enregistrement, IsRedaction = ee.Enregistrement_Redaction.Enregistrement_RedactionTitre.Any() }).Single();
			// IsRedaction is true only when the shared record's redaction has at least one title;
			// the Single call above throws if idEnregistrement has no row.
			isuData.IsRedaction = fr.IsRedaction;

			// LotCommentaire.
			isuData.LotCommentaire = enreg.Lot_Lot != null ? enreg.Lot_Lot.Commentaire : string.Empty;

			// Type Enreg.
			var hist = rdc.Enregistrement_HistoriqueUO.Where(h => h.IdEnregistrement == idEnregistrement).OrderByDescending(h => h.Id).FirstOrDefault();

			// Uses the history row with the highest Id; when there is none, the type and UO stay
			// null and the label becomes "-".
			isuData.IdTypeEnregistrement = hist?.IdTypeEnregistrement;
			isuData.LibelleTypeEnregistrement = hist?.Enregistrement_Type?.LibelleType ?? "-" ;

			// UO.
			isuData.UO = hist?.UO;

			// HasONIX.
			isuData.HasONIX = enreg.Lot_Lot != null && Ctes.Lot.Type.IsImportONIX(enreg.Lot_Lot.IdType);
			if (isuData.HasONIX)
			{
				// Only the first matching movement is used; its file's import date and the fiche's
				// creating user form Mouvement.
				ImportsFichiers_FichierONIXMouvement mouvement = rdc.ImportsFichiers_FichierONIXMouvement.FirstOrDefault(m => m.IdEnregistrement == idEnregistrement);
				// This may be null if Editeur always converted itself, and thus had no ONIX mouvement of its own.
				if (mouvement != null)
				{
					DateTime quand = mouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport;
					isuData.Mouvement = ContractsData.QuandQui.ServerCreate(quand, fr.Fiche.IdUtilisateurCreation);
				}
			}

			// Titres/ Formes.
			IDictionary<int, IList<Tuple<bool, IdLibelle<int>>>> dTF;
			// The choice of link source follows IsRedaction; the boolean in each tuple is dropped
			// and only the id/label pairs are kept.
			if (isuData.IsRedaction)
				dTF = GetLiaisonTitreFormeListRedaction(new int[] { idEnregistrement }, rdc);
			else
				dTF = GetLiaisonTitreFormeListFiche(new int[] { idEnregistrement }, rdc);

			IList<Tuple<bool, IdLibelle<int>>> smTF;
			// A record with no title/form links gets an empty list rather than null.
			if (dTF.TryGetValue(idEnregistrement, out smTF))
				isuData.LiaisonTitreFormeList = smTF.Select(x => x.Item2).ToArray();
			else
				isuData.LiaisonTitreFormeList = new List<IdLibelle<int>>();
			
			// Data from Titre(s).
			FillEnregistrementDataFromTitres(isuData, preferRedaction, /*cachePnb*/true, rdc);

			Enregistrement_Fiche f = fr.Fiche;
			if (f != null)
			{
				// A fiche makes IsFiche true only for an unlinked record.
				isuData.IsFiche = !isuData.IsLinked;
				isuData.PNB = f.PNB;
				// Embedded data from Fiche.
				FillEnregistrementDataFromFiche(isuData, f, rdc);
			}
			else // NOT Fiche.
			{
				// Without a fiche, the ISU number stands in as NoCalipse, and covers are looked up
				// by native EAN among cover-type blobs.
				isuData.EANsJustes = new string[0];
				isuData.Etat = Ctes.Global.Etat.@default;
				isuData.NoCalipse = isuData.NoCalipseIsu;
				isuData.ImageCouvertureList =
					rdc.Blob_Image.Where(bi => bi.IdTypeBlob == Ctes.Blob.TypeBlob.Couverture.GetId() && bi.Ean == isuData.EanNatif)
						.Select(bi => new ContractsData.Enregistrement.CouvertureData
						{
							Id = bi.Id,
							Fournisseur = (Ctes.Systeme.Fournisseur)bi.IdFournisseur,
							QuandEnvoi = bi.QuandEnvoi
						}).ToArray();
			}

			// The management blocks are filtered to rows of the shared record, not of idIsu.
			CommonDataUtils.SetBlockGestionDataList<Enregistrement_Gestion>(
				isuData, this.m_BlockGestionList, 
				rdc.Enregistrement_Gestion, eg => eg.IdEnregistrement == idEnregistrement
			);

			return isuData;
		}
	    #endregion
    }
}
