/*
 * Lists the movement rows of one imported file as description rows for display, in a single query
 * against the caller's data context. Each movement is left-joined to its redaction record, which
 * supplies most fields. Flags about the linked record and its fiche decide whether the row may be
 * deleted. The latest matching cover image is found through the redaction's EAN.
 */
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        /// <summary>
        /// The query is deferred until ToList, so rdc must still be open when this method returns
        /// its result.
        /// </summary>
        public List<DescriptionListData> GetEnregistrementsDescriptionListDataPapier(int idFichier, RefonteDataContext rdc)
        {
            // The into/DefaultIfEmpty pair makes this a left join: a movement with no redaction
            // still yields a row, with an empty EanNatif, a null IdMarque, false flags and -1 as
            // IdUtilisateurCreation.
            var data = from FA_MVT in rdc.FluxAuto_FluxAutoPapierMouvement
                       join E_RED in rdc.Enregistrement_Redaction on FA_MVT.IdEnregistrement equals E_RED.IdEnregistrement into redactions
                       from E_RED in redactions.DefaultIfEmpty()
                       where FA_MVT.IdFichier == idFichier
                       select new DescriptionListData
                       {
                           // IsDeletable needs a redaction and a linked record with no fiche and
                           // no imported copy, cover or text files; an Enregistrement_Fiche is
                           // allowed only if its IdEtat equals Etat.Propose. For example, a record
                           // whose Enregistrement_Fiche is in another state gives false. HasTDM,
                           // HasCouverture, HasCommunication, IdFlux and QuandScan are fixed
                           // values here.
                           IdIsu = FA_MVT.IdEnregistrement,
                           EanNatif = (E_RED != null) ? E_RED.EanNatif : "",
                           IdMarque = (E_RED != null) ? E_RED.IdMarque : null,
                           HasMarques = (E_RED != null) ? E_RED.HasMarques : false,
                           IdEnregistrement = FA_MVT.Enregistrement_Enregistrement.IdEnregistrementLie,
                           HasEnregistrements = (E_RED != null) ? E_RED.HasEnregistrements : false,
                           HasTDM = false,
                           HasCouverture = false,
                           HasCommunication = false,
                           IdUtilisateurCreation = (E_RED != null) ? E_RED.IdUtilisateurCreation : -1,
                           IdFlux = 0,
                           FicheOuLienSupprime = (E_RED != null) ? (E_RED.Enregistrement_Enregistrement.FicheSupprime || E_RED.Enregistrement_Enregistrement.EnregistrementLieSupprime) : false,
                           QuandScan = null,
                           HasFiche = (FA_MVT.Enregistrement_Enregistrement.Fiche_Enregistrement != null),
                           IsDeletable = (E_RED != null) &&
                                 E_RED.Enregistrement_Enregistrement.Fiche_Enregistrement == null &&
                                 !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierCopiesNumeriques.Any() &&
                                 !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierCouvertures.Any() &&
                                 !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierTextes.Any() &&
                                 (E_RED.Enregistrement_Enregistrement.Enregistrement_Fiche == null
                                 || E_RED.Enregistrement_Enregistrement.Enregistrement_Fiche.IdEtat == Etat.Propose.GetId()),
                           CouvertureViaEan = (from bi in rdc.Blob_Image
                                               where bi.Ean == E_RED.EanNatif
                                               && bi.IdTypeBlob == TypeBlob.Couverture.GetId()
                                               && (bi.IdCategorie == CategorieBlob.CATEGORIE_NUMERISATION.GetId()
                                                || bi.IdCategorie == CategorieBlob.CATEGORIE_PAPIER.GetId())
                                               orderby bi.Id descending
                                               select new CouvertureData
                                               {
                                                   // The subquery orders by descending Id, so
                                                   // FirstOrDefault keeps the newest cover and gives
                                                   // null when none matches; IdFournisseur is cast
                                                   // straight to the enum.
                                                   Id = bi.Id,
                                                   Fournisseur = (Fournisseur)bi.IdFournisseur,
                                                   QuandEnvoi = bi.QuandEnvoi
                                               }).FirstOrDefault()
                       };

            // A movement yields one row per matching redaction row.
            return data.ToList();
        }
    }
}
