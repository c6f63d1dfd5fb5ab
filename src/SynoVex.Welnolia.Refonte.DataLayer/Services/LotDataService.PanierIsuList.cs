/*
 * Builds the description list for one basket (panier). It loads the basket's registration rows,
 * projects each into a DescriptionListData with flags and the most recent matching cover image,
 * filters the result by the caller's role, and marks whether the basket is closed. The whole
 * projection is one LINQ query run against the data context and materialized once by ToList. The
 * role filter and the closed check happen after that query, so the flags and cover lookup are
 * computed for every row of the basket, including rows that are later filtered out.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using static SynoVex.Welnolia.Refonte.Constants.Extensions.GlobalExtensions;
using static SynoVex.Welnolia.Refonte.Constants.Extensions.BlobExtensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using Lot_Panier = SynoVex.Welnolia.Refonte.DataLayer.Linq.Lot_Panier;
using CouvertureData = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.CouvertureData;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using Enregistrement_Enregistrement = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Services;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class LotDataService : LotTableData
    {


        /// <summary>
        /// When forScanneriste is true, only rows not yet attached to a lot are returned; when
        /// false, every row of the basket is returned.
        /// </summary>
        public PanierDescription GetPanierIsuList(int idPanier, bool forScanneriste, RefonteDataContext rdc)
        {
            // If forScanneriste is false, the inner clause is true for every row. If it is true,
            // the clause reduces to IdLot having no value.
            var query = rdc.Enregistrement_Enregistrement.Where(p =>
                                            (p.IdPanier == idPanier &&
                                            (
                                                !forScanneriste ||
                                                (forScanneriste && !p.IdLot.HasValue)
                                            )
                                            ));

            // Ordering by Id gives the caller a stable sequence that follows row insertion order.
            query = query.OrderBy(p => p.Id);

            // A row is deletable only if it has no lot, no fiche, no imported copy, cover or text
            // files, a linked fiche that is absent or in the Valide state, and a basket not yet
            // validated. For example, a row with IdLot null and no files whose basket is
            // unvalidated is deletable. If it has a lot, it is not deletable, whatever else is
            // true. CouvertureViaEan takes the newest editor or cover image for the row's EAN by
            // QuandEnvoi, or null when none matches.
            var queryDescription = query.Select(p => new DescriptionListData
            {
                IdIsu = p.Enregistrement_Redaction.IdEnregistrement,
                IdLot = p.IdLot,
                EanNatif = p.Enregistrement_Redaction.EanNatif,
                IdMarque = p.Enregistrement_Redaction.IdMarque,
                HasMarques = p.Enregistrement_Redaction.HasMarques,
                IdEnregistrement = p.Enregistrement_Redaction.Enregistrement_Enregistrement.IdEnregistrementLie,
                HasEnregistrements = p.Enregistrement_Redaction.HasEnregistrements,
                HasTDM = p.Enregistrement_Redaction.HasTDM ?? false,
                HasCouverture = p.Enregistrement_Redaction.HasCouverture ?? false,
                HasCommunication = p.Enregistrement_Redaction.HasCommunication ?? false,
                IdUtilisateurCreation = p.Enregistrement_Redaction.IdUtilisateurCreation,
                IdFlux = p.Enregistrement_Redaction.IdFlux ?? 0,
                FicheOuLienSupprime = p.FicheSupprime || p.EnregistrementLieSupprime,
                QuandScan = p.Enregistrement_Redaction.QuandScan,
                HasFiche = p.Fiche_Enregistrement != null,
                IsDeletable = (p.IdLot != null)
                            ? false
                            : (p.Fiche_Enregistrement == null)
                            && (!p.ImportsFichiers_FichierCopiesNumeriques.Any())
                            && (!p.ImportsFichiers_FichierCouvertures.Any())
                            && (!p.ImportsFichiers_FichierTextes
                                .Any())
                            && (p.Enregistrement_Fiche == null ||
                                p.Enregistrement_Fiche.IdEtat == Etat.Valide.GetId())
                            && (p.Lot_Panier.IdUtilisateurValidationCCRE == null),
                CouvertureViaEan = rdc.Blob_Image.Where(bi => bi.Ean == p.Enregistrement_Redaction.EanNatif
                                                              && bi.IdTypeBlob == TypeBlob.Couverture.GetId()
                                                              && (bi.IdCategorie == CategorieBlob.Editeur.GetId()
                                                                  || bi.IdCategorie == CategorieBlob.Couverture.GetId()))
                    .OrderByDescending(bi => bi.QuandEnvoi).Select(bi => new CouvertureData()
                    {
                        Id = bi.Id,
                        Fournisseur = (SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur)bi.IdFournisseur,
                        QuandEnvoi = bi.QuandEnvoi
                    })
                    .FirstOrDefault(),
                DateLivraisonPrevueRedaction = p.Enregistrement_Redaction.QuandLivraisonPrevu,
                DateParutionRedaction = p.Enregistrement_Redaction.DateParution,
                IsScanDirect = p.Enregistrement_Redaction.IsScanDirect ?? false
            }).ToList();

            var panierDescription = PanierDescription.ServerCreate(idPanier);
            // This is set before the role filter, so it stays true even when the current user ends
            // up seeing none of the rows.
            panierDescription.HaveDescription = queryDescription.Count > 0;
            var principal = CustomPrincipal.Current;
            //If not administrator, keep only the isus created by the current user
            if (!principal.IsInRole("Panier.Description.All"))
            {
                // The filter runs in memory on the list that was already loaded, so the database
                // query is the same for every role.
                queryDescription = queryDescription.Where(p => p.IdUtilisateurCreation == principal.Id).ToList();
            }
            panierDescription.Isus = queryDescription;
            // The basket counts as closed once a CCRE validation user has been recorded on it.
            var panier = rdc.Lot_Panier.SingleOrDefault(l => l.Id == idPanier); panierDescription.Closed = panier.IdUtilisateurValidationCCRE != null;
            return panierDescription;
        }
    }
}
