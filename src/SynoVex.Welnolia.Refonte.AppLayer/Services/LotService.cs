/*
 * Serves lot and basket reads and the EAN check of the description screens, each public method
 * handing a data context from Run to a data-layer query. SearchEANLot and SearchEANPanier both go
 * through the private SearchEAN and differ only in which of the lot or basket id they pass.
 * SearchEAN builds one LotEANData from brand ISBN segments, EAN records, redactions and cover
 * images. SearchAndVentilateLot replaces the query's user with the current principal before
 * searching, while the Isu and basket searches pass the query on unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Reading lots, baskets and their descriptions; the EAN look-up of the description screens.</summary>
    public class LotService : ServiceBase, ILotService
    {
        public LotData GetLotData(int idLot, bool withPanierData) => Run(rdc => DataServices.LotDataService.GetLotData(idLot, withPanierData, rdc));

        public PanierData GetPanierData(int? idPanier) => Run(rdc => DataServices.LotDataService.GetPanierData(idPanier, rdc));

        public ScanSyntheseData GetScanSynthese() => Run(rdc => DataServices.LotDataService.GetScanSynthese(rdc));

        public DescriptionEnregistrementData GetDescriptionEnregistrementData(int idEnregistrement) => Run(rdc => DataServices.LotDataService.GetDescriptionEnregistrementData(idEnregistrement, rdc));

        public DescriptionMarqueData GetDescriptionMarqueData(int idMarque) => Run(rdc => DataServices.LotDataService.GetDescriptionMarqueData(idMarque, rdc));

        public DescriptionDilicomData GetDescriptionDilicomData(string ean) => Run(rdc => DataServices.LotDataService.GetDescriptionDilicomData(ean, rdc));

        public LotEANData SearchEANLot(string ean, int idLot)
        {
            // The basket id stays null here; SearchEAN only copies both ids onto the result, and
            // none of its queries are filtered by them.
            return Run(rdc => SearchEAN(ean, idLot, null, rdc));
        }

        public LotEANData SearchEANPanier(string ean, int idPanier)
        {
            return Run(rdc => SearchEAN(ean, null, idPanier, rdc));
        }

        /// <summary>
        /// What the description screens check on a scanned EAN: the records carrying it, the brands whose ISBN
        /// segment covers it (longest segment kept as Segment), the lots and open baskets already holding it, its cover.
        /// </summary>
        private static LotEANData SearchEAN(string ean, int? idLot, int? idPanier, RefonteDataContext rdc)
        {
            // The EAN, lot id and basket id are echoed back so the caller can tell which scan and
            // context the answer belongs to.
            var result = new LotEANData { Ean = ean, IdLot = idLot, IdPanier = idPanier };

            // A segment covers the EAN when the EAN lies between the segment code padded to 13
            // digits with zeros and with nines; for code 978221 that is 9782210000000 to
            // 9782219999999, so 9782215123456 matches. Several nested segments of different
            // lengths can match at once.
            var segments = rdc.Societe_LienMarqueSegmentISBN
                .Where(ls => string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '0')) >= 0 && string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '9')) <= 0)
                .Select(ls => new { ls.IdMarque, ls.Velralor_SegmentISBN.Code }).ToList();
            // The longest matching code is the narrowest segment; with no match Segment is the
            // empty string, not null.
            result.Segment = segments.OrderByDescending(s => s.Code.Length).Select(s => s.Code).FirstOrDefault() ?? "";
            // A brand linked to several matching segments appears once.
            var idsMarque = segments.Select(s => s.IdMarque).Distinct().ToList();
            var libelles = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);
            var perimetres = MarqueDataService.GetPerimetre(idsMarque, rdc);
            // Only brands that have a perimeter entry are listed; a brand without an active
            // long-form label still appears, with an empty label.
            result.MarquesList = idsMarque.Where(perimetres.ContainsKey).Select(id => new LotEANData.MarqueLibellePerimetreData
            {
                Libelle = new IdLibelle<int>(id, libelles.TryGetValue(id, out var libelle) ? libelle : ""),
                Perimetre = perimetres[id]
            }).ToList();

            // One entry per record carrying this EAN. IdRedacteurLivreEnMain is filled only when
            // LivreEnMain is set, isMissingResume is true for a null or empty summary, and
            // DatesParution is the earliest publication date across the record's markets.
            result.EnregistrementsList = rdc.Enregistrement_EAN.Where(e => e.EAN == ean).Select(e => new LotEANData.EnregistrementData
            {
                IdEnregistrement = e.IdEnregistrement,
                HasCouverture = e.Enregistrement_Image.Any(),
                ParutionAnnulee = e.Enregistrement_Fiche.ParutionAnnulee,
                HasDateEmbargo = e.Enregistrement_Fiche.DateEmbargo != null,
                EmpecherAccessibilite = e.Enregistrement_Fiche.EmpecherAccessibilite,
                LivreEnMain = e.Enregistrement_Fiche.LivreEnMain,
                IdRedacteurLivreEnMain = e.Enregistrement_Fiche.LivreEnMain ? e.Enregistrement_Fiche.IdUtilisateurValidationRED : null,
                IdSource = e.Enregistrement_Fiche.IdSource,
                IdFournisseur = e.Enregistrement_Fiche.IdFournisseur,
                isMissingResume = e.Enregistrement_Fiche.Resume == null || e.Enregistrement_Fiche.Resume == "",
                DatesParution = e.Enregistrement_Marche.Min(m => m.DateParution)
            }).ToList();

            // This query is not materialized; the lot and basket lists below each run it again
            // with their own filter.
            var redactions = rdc.Enregistrement_Redaction.Where(r => r.EanNatif == ean).Select(r => r.Enregistrement_Enregistrement);
            // Records not attached to a lot are skipped, and a lot reached through several
            // redactions is listed once.
            result.LotsList = redactions.Where(e => e.IdLot != null).Select(e => e.Lot_Lot).Distinct()
                .Select(l => new LotEANData.LotData { Id = l.Id, IdCategorie = l.IdCategorie, IdUtilisateurCRE = l.IdUtilisateurCreation }).ToList();
            // Only baskets whose IdUtilisateurValidationCCRE is still null are listed, each once.
            result.PaniersList = redactions.Where(e => e.IdPanier != null && e.Lot_Panier.IdUtilisateurValidationCCRE == null)
                .Select(e => e.IdPanier.Value).Distinct().ToList();

            // The newest image by Id among the cover and thumbnail categories of the cover blob
            // type; null when there is none.
            result.CouvertureViaEan = rdc.Blob_Image
                .Where(bi => bi.Ean == ean && bi.IdTypeBlob == TypeBlob.Couverture.GetId()
                             && (bi.IdCategorie == CategorieBlob.Couverture.GetId() || bi.IdCategorie == CategorieBlob.Vignette.GetId()))
                .OrderByDescending(bi => bi.Id)
                .Select(bi => new CouvertureData { Id = bi.Id, Fournisseur = (Constants.Systeme.Fournisseur)bi.IdFournisseur, QuandEnvoi = bi.QuandEnvoi })
                .FirstOrDefault();
            return result;
        }

        /// <summary>The lots the caller may see: the query's user (own lots, poles and profiles) is the caller.</summary>
        public VentilatedResultList<LotListData, LotVentilator> SearchAndVentilateLot(LotQuery query, SortParam<LotOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy = default)
        {
            // Any user id the caller put in the query is overwritten, so a caller cannot search as
            // someone else.
            query.IdUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.LotDataService.SearchAndVentilateLot(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<LotIsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.LotDataService.SearchAndVentilateIsu(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<PanierListData, PanierVentilator> SearchAndVentilatePanier(PanierQuery query, SortParam<PanierOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.LotDataService.SearchAndVentilatePanier(query, sort, from, count, orderBy, rdc));
        }
    }
}
