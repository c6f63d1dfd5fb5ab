/*
 * Builds the description rows for every automatic-flow movement of one imported file, reading each
 * movement's redaction data when it exists and adding deletion and cover-image details. The whole
 * projection is one LINQ query on the caller's RefonteDataContext, and ToList runs it at once, so
 * the returned list holds no open query.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        /// <summary>
        /// Filters movements by idFichier only; pidlot is copied as-is into every row and stays
        /// null when omitted, and a file with no movements gives an empty list.
        /// </summary>
        public List<DescriptionListData> GetEnregistrementsDescriptionListData(int idFichier, RefonteDataContext rdc,
            int? pidlot = null)
        {
            // The group join on Enregistrement_Redaction with DefaultIfEmpty() lets a movement with no
            // redaction row still give one item, so E_RED can be null and every field read from it
            // needs a fallback.
            return (from FA_MVT in rdc.FluxAuto_FluxAutoMouvement
                join E_RED in rdc.Enregistrement_Redaction on FA_MVT.IdEnregistrement equals
                    (int?)E_RED.IdEnregistrement into redactions
                from E_RED in redactions.DefaultIfEmpty()
                where FA_MVT.IdFichier == idFichier
                select new DescriptionListData
                {
                    // IdIsu takes the movement's own record id, while IdEnregistrement below takes
                    // that record's linked id. HasTDM, HasCouverture, HasCommunication, IdFlux and
                    // QuandScan are fixed values, not read from the database. IsDeletable is true
                    // only when a redaction row exists, the record has no fiche and no imported
                    // copy, cover or text files, and any attached Enregistrement_Fiche is in the
                    // Propose state; for example, a record with one imported cover file gives
                    // false.
                    IdIsu = FA_MVT.IdEnregistrement,
                    IdLot = pidlot,
                    EanNatif = E_RED != null ? E_RED.EanNatif : "",
                    IdMarque = E_RED != null ? E_RED.IdMarque : null,
                    HasMarques = E_RED != null ? E_RED.HasMarques : false,
                    IdEnregistrement = FA_MVT.Enregistrement_Enregistrement.IdEnregistrementLie,
                    HasEnregistrements = E_RED != null ? E_RED.HasEnregistrements : false,
                    HasTDM = false,
                    HasCouverture = false,
                    HasCommunication = false,
                    IdUtilisateurCreation = E_RED != null ? E_RED.IdUtilisateurCreation : -1,
                    IdFlux = 0,
                    FicheOuLienSupprime = E_RED != null &&
                                          (E_RED.Enregistrement_Enregistrement.FicheSupprime ||
                                            E_RED.Enregistrement_Enregistrement.EnregistrementLieSupprime),
                    QuandScan = null,
                    HasFiche = FA_MVT.Enregistrement_Enregistrement.Fiche_Enregistrement != null,
                    IsDeletable = E_RED != null &&
                                  (E_RED.Enregistrement_Enregistrement.Fiche_Enregistrement == null &&
                                    !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierCopiesNumeriques.Any() &&
                                    !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierCouvertures.Any() &&
                                    !E_RED.Enregistrement_Enregistrement.ImportsFichiers_FichierTextes.Any() &&
                                    (E_RED.Enregistrement_Enregistrement.Enregistrement_Fiche == null ||
                                    (E_RED.Enregistrement_Enregistrement.Enregistrement_Fiche.IdEtat ==
                                     Etat.Propose.GetId()))),
                    CouvertureViaEan = (from bi in rdc.Blob_Image
                        where
                        bi.Ean == E_RED.EanNatif && (bi.IdTypeBlob == TypeBlob.Couverture.GetId()) &&
                        (bi.IdCategorie == CategorieBlob.Grand.GetId() || bi.IdCategorie == CategorieBlob.Moyen.GetId())
                        select bi)
                        .OrderByDescending(bi => bi.Id)
                        .Select(bi => new CouvertureData
                        {
                            // Among cover blobs matching the native EAN in the Grand or Moyen
                            // category, the highest Id wins: with Moyen Id 12 and Grand Id 15, Id
                            // 15 is kept. With no match, CouvertureViaEan is null.
                            Id = bi.Id,
                            Fournisseur = (Fournisseur)bi.IdFournisseur,
                            QuandEnvoi = bi.QuandEnvoi
                        }).FirstOrDefault()
                }).ToList();
        }
    }
}
