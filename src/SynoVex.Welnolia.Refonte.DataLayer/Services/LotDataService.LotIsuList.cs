/*
 * Loads the records of one lot as DescriptionListData rows and wraps them in a LotDescription with
 * the lot's state. The rows come from one projected query, and each row carries its flags and the
 * latest cover blob found by EAN.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	/// <summary>
	/// Permet d'accéder à la base de données Welnolia
	/// </summary>
	public partial class LotDataService : LotTableData
	{
		/// <summary>
		/// Both the row query and the lot lookup go through the caller's context rdc.
		/// </summary>
		public LotDescription GetLotIsuList(int idLot, RefonteDataContext rdc)
		{
			// Rows belong to the lot through their linked Enregistrement_Enregistrement and are
			// ordered by IdEnregistrement. Nullable flags fall back to false and IdFlux falls back
			// to 0. IsDeletable needs no fiche and no imported copy, cover or text file, and the
			// linked Enregistrement_Fiche must be absent or in state Valide. CouvertureViaEan
			// takes the cover or thumbnail blob with the highest Id for the EanNatif, or null when
			// there is none.
			var liste = rdc.Enregistrement_Redaction
				.Where(e => e.Enregistrement_Enregistrement.IdLot == idLot)
				.OrderBy(e => e.IdEnregistrement)
				.Select(e => new DescriptionListData
				{
					IdIsu = (int?)e.IdEnregistrement,
					IdLot = idLot,
					EanNatif = e.EanNatif,
					IdMarque = e.IdMarque,
					HasMarques = e.HasMarques,
					IdEnregistrement = e.Enregistrement_Enregistrement.IdEnregistrementLie,
					HasEnregistrements = e.HasEnregistrements,
					HasTDM = e.HasTDM ?? false,
					HasCouverture = e.HasCouverture ?? false,
					HasCommunication = e.HasCommunication ?? false,
					IdUtilisateurCreation = e.IdUtilisateurCreation,
					IdFlux = e.IdFlux ?? 0,
					FicheOuLienSupprime = e.Enregistrement_Enregistrement.FicheSupprime || e.Enregistrement_Enregistrement.EnregistrementLieSupprime,
					QuandScan = e.QuandScan,
					HasFiche = e.Enregistrement_Enregistrement.Fiche_Enregistrement != null,
					IsDeletable = e.Enregistrement_Enregistrement.Fiche_Enregistrement == null
							&& !e.Enregistrement_Enregistrement.ImportsFichiers_FichierCopiesNumeriques.Any()
							&& !e.Enregistrement_Enregistrement.ImportsFichiers_FichierCouvertures.Any()
							&& !e.Enregistrement_Enregistrement.ImportsFichiers_FichierTextes.Any()
							&& (e.Enregistrement_Enregistrement.Enregistrement_Fiche == null || e.Enregistrement_Enregistrement.Enregistrement_Fiche.IdEtat == Etat.Valide.GetId()),
					CouvertureViaEan = rdc.Blob_Image
						.Where(bi => bi.Ean == e.EanNatif
									&& bi.IdTypeBlob == TypeBlob.Couverture.GetId()
									&& (bi.IdCategorie == CategorieBlob.Couverture.GetId() || bi.IdCategorie == CategorieBlob.Vignette.GetId()))
						.OrderByDescending(bi => bi.Id)
						.Select(bi => new CouvertureData
						{
							Id = bi.Id,
							Fournisseur = (Fournisseur)bi.IdFournisseur,
							QuandEnvoi = bi.QuandEnvoi
						})
						.FirstOrDefault(),
					DateLivraisonPrevueRedaction = e.QuandLivraisonPrevu,
					DateParutionRedaction = e.DateParution
				});

			var result = LotDescription.ServerCreate(idLot);
			// ToList runs the deferred query here, so it executes only once the description
			// exists.
			result.Isus = liste.ToList();
			var lot = rdc.Lot_Lot.SingleOrDefault(l => l.Id == idLot);
			// The lot's state comes from Lot_Lot, separately from the record rows.
			result.IdEtat = lot.IdEtat;
			// When a lot has no records, for example Isus.Count is 0, HaveDescription is false.
			result.HaveDescription = result.Isus.Count > 0;

			return result;
		}
	}
}
