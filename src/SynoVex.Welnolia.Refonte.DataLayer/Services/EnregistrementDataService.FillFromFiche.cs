/*
 * Builds the edit view of one record by copying columns from its fiche row into an
 * EnregistrementData and running further queries on the same RefonteDataContext. The queries cover
 * linked control actions, dialogue fiches, publication status, VAT indicators, the series models,
 * cover images and EANs. It then resolves the parent record and the child records, taking their
 * labels from EnregistrementTitrailleFactory. Order matters in one place: OeuvreData is filled
 * before the reference label is read from it.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;

using Src = SynoVex.Welnolia.Refonte.Constants.Global.Source;

#endregion

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Service for optimized edition of a record. This is required because information display for an edition
    /// is much heavier than for a short display.
    /// </summary>
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region Methods

        /// <summary>
        /// Expects non-null enregistrementData and dbFiche, and a non-null EntiteReferenceLibelle
        /// on enregistrementData. Members that are only set inside a branch keep their prior values
        /// when that branch is skipped.
        /// </summary>
        private void FillEnregistrementDataFromFiche( EnregistrementData enregistrementData, Enregistrement_Fiche dbFiche, RefonteDataContext rdc)
        {
            // Read once so that every query below filters on the same record key.
            int idEnregistrement = dbFiche.IdEnregistrement;
            enregistrementData.HasFiche = true;
            enregistrementData.NoCalipse = Enregistrement.NoCalipse(dbFiche.IdEnregistrement, dbFiche.ContenuCoffret);
	        enregistrementData.ContenuCoffret = dbFiche.ContenuCoffret;

            CommonDataUtils.SetCreationMiseAJour(enregistrementData, dbFiche);
            // The predicate limits the history rows passed to SetGestionData to those of this
            // record.
            CommonDataUtils.SetGestionData(enregistrementData, dbFiche, rdc.Enregistrement_Historique, ef => ef.IdEnregistrement == idEnregistrement);
            enregistrementData.Source = (Src)dbFiche.IdSource;
            // Materialised as a list so that the second Any below can test membership against it;
            // when the list is empty that second test is false.
            List<int> idsIsuLie = rdc.Enregistrement_Enregistrement.Where(ee => ee.IdEnregistrementLie == idEnregistrement).Select(ee => ee.Id).ToList();
            // True when a control action exists for this record itself or for any id gathered just
            // above.
            enregistrementData.HasControleAction = rdc.Enregistrement_ControleAction.Any(eca => eca.IdEnregistrement == idEnregistrement) || rdc.Enregistrement_ControleAction.Any(eca => idsIsuLie.Contains(eca.IdEnregistrement));
            enregistrementData.IdsTypeFicheDialogue = rdc.Enregistrement_FicheDialogue.Where(efd => efd.IdEnregistrement == idEnregistrement).Select(efd => efd.IdType).Distinct().ToList();
            // Deferred query ordered by IdType; it runs only when ToList is called on the next
            // line.
            IEnumerable<EnregistrementFD> fichesDialogue = from ef in rdc.Enregistrement_FicheDialogue where ef.IdEnregistrement == idEnregistrement orderby ef.IdType select ControleActionDataService.GetEnregistrementFD(ef);
	        enregistrementData.listFicheDialogue = fichesDialogue.ToList();
            enregistrementData.ValidationRED = QuandQui.ServerCreate(dbFiche.QuandValidationRED, dbFiche.IdUtilisateurValidationRED);
            enregistrementData.IdNiveauCompletude = dbFiche.IdNiveauCompletude;
            // Counts only distributions reached through a market and EAN of this record, and
            // excludes three availability values. For example, if every distribution is AParaitre
            // or Inconnu, Paru is false.
            var pdDist = rdc.Enregistrement_Distribution.Where(ed => ed.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement == idEnregistrement && ed.IdDisponibilite != Disponibilite.ParutionAnnulée.GetId() && ed.IdDisponibilite != Disponibilite.AParaitre.GetId() && ed.IdDisponibilite != Disponibilite.Inconnu.GetId());
			enregistrementData.Paru = pdDist.Any();

            //Get prix data from Enregistrement_Prix
            var ep = rdc.Enregistrement_Prix.Where(pr =>
                pr.Enregistrement_Distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement == idEnregistrement &&
                pr.IdTypePrix == Constants.Enregistrement.TypePrix.IdPrixVente &&
                pr.Enregistrement_Distribution.Enregistrement_Marche.Enregistrement_EAN.Rang == 1)
                .FirstOrDefault();
            // The query has no ordering, so when several rank-1 sale-price rows match, the
            // database decides which is first. When none match, both VAT indicators keep their
            // previous values.
            if (ep != null)
            {
                enregistrementData.IndicateurTVA7 = ep.IdIndicateurTVA7;
                enregistrementData.IndicateurTVA5_5 = ep.IdIndicateurTVA5_5;
            }

            enregistrementData.LivreEnMain = dbFiche.LivreEnMain;
            enregistrementData.CNL = dbFiche.CNL;
            enregistrementData.EmpecherAccessibilite = dbFiche.EmpecherAccessibilite;
            enregistrementData.EditeurHorsPerimetre = dbFiche.EditeurHorsPerimetre;
            enregistrementData.DateEmbargo = dbFiche.DateEmbargo;
			enregistrementData.DateLeveeEmbargoDiffusion = dbFiche.DateLeveeEmbargoDiffusion;
			enregistrementData.ParutionAnnulee = dbFiche.ParutionAnnulee;
            enregistrementData.RaisonInaccessibilité = dbFiche.GetRaisonInaccessibilité();
            enregistrementData.NumeroLH_AP = dbFiche.NumeroLH_AP;
            enregistrementData.NumeroLH_LDS = dbFiche.NumeroLH_LDS;
            // Modèles
            Serie_Serie dbSerie = dbFiche.Enregistrement_LiaisonSerie.OrderBy(ls => ls.Rang).Select(ls => ls.Serie_Serie).FirstOrDefault();
            // Only the series with the lowest Rang is used. ModelesData is created and filled by
            // the series service only when the record has a series.
            if (dbSerie != null)
            {
                enregistrementData.ModelesData = new ModelesData(dbSerie.Id);
                m_SerieDataService.GetSerieModeles(enregistrementData.ModelesData, dbSerie);
            }
            // Couvertures
			// Plusieurs images peuvent exister si rang_d'affichage est différent ou si l'unité de prix est différente sur le rang 1. Ce cas ne peut pas se produire en base normalement
			IQueryable<Enregistrement_Image> eis = rdc.Enregistrement_Image.Where(ei => ei.Enregistrement_EAN.IdEnregistrement == idEnregistrement && ei.Blob_Image.IdTypeBlob == TypeBlob.Couverture.GetId()).OrderBy(ei => ei.Enregistrement_EAN.Rang).ThenBy(ei => ei.DateDebut);

            // Covers are ordered by EAN rank, then by start date, and the array is empty when
            // there are none.
            enregistrementData.ImageCouvertureList = (from ei in eis
                                                      select new CouvertureData
                                                          {
                                                              // Each cover exposes the blob image id, its supplier
                                                              // cast from the stored id, and the send time.
                                                              Id = ei.IdImage,
                                                              Fournisseur = (Fournisseur)ei.Blob_Image.IdFournisseur,
															  QuandEnvoi = ei.Blob_Image.QuandEnvoi
                                                          }).ToArray();
            // Ingres_nb_cnonotice
            enregistrementData.Ingres_nb_cnonotice = dbFiche.Ingres_nb_cnonotice.ToString();
            // Must run before the next line, which reads OeuvreData; when it is null the label
            // falls back to Néant.
            enregistrementData.OeuvreData = GetLocalOeuvreData(dbFiche, rdc);
            enregistrementData.EntiteReferenceLibelle.Libelle = enregistrementData.OeuvreData != null ? enregistrementData.OeuvreData.Titre : Néant;
            // Keeps EANs of type "n" or "u" in rank order, each prefixed with its type letter:
            // type "u" with EAN X gives "uX".
            IEnumerable<string> eanOfEAN = dbFiche.Enregistrement_EAN.Where(ean => ean.Type == "n" || ean.Type == "u").OrderBy(ean => ean.Rang).Select(ean => ean.Type + ean.EAN);
            enregistrementData.EANsJustes = eanOfEAN.ToList();

            enregistrementData.CommercialisationParData =
                commercialisationDataService.GetCommercialisationParData(dbFiche, rdc);
            // Fills the previous and next record data using the same context.
            FillPrecedentSuivantData(enregistrementData, idEnregistrement, rdc);
            enregistrementData.Evenements = GetLocalEvenementDataList(idEnregistrement, rdc);

            //Set enregistrements liés Autres supports et Support physique   
            if (dbFiche.IdEnregistrementPapier != null)
            {
                // A factory over the single parent id. With NeedTitrailleNative set and every
                // Generate flag false, the code only uses its TitrailleNative entry, whose Item1
                // serves as the label.
                var idsTitrailleFactory = new EnregistrementTitrailleFactory(new []{dbFiche.IdEnregistrementPapier.Value}, false, m_MentionsCalculeesFactory, rdc, false);
                idsTitrailleFactory.NeedTitrailleNative = true;
                idsTitrailleFactory.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);

                // The parent's own fiche category picks the target. A digital parent gets its file
                // format id as code, and a paper parent gets a null code.
                if (Constants.DescriptionPhysique.Categorie.IsNumerique(dbFiche.IdEnregistrementPapierEnregistrement_Fiche.IdCategorie))
                {
                    // Assumes TitrailleNative holds an entry keyed by the parent id.
                    enregistrementData.EnregistrementParentNumerique = new IdCodeLibelle<int, short?>(dbFiche.IdEnregistrementPapier.Value, GetIdFormatFichier(dbFiche.IdEnregistrementPapierEnregistrement_Fiche, rdc), idsTitrailleFactory.TitrailleNative[dbFiche.IdEnregistrementPapier.Value].Item1);
                }
                else
                {
                    enregistrementData.EnregistrementParentPapier = new IdCodeLibelle<int, short?>(dbFiche.IdEnregistrementPapier.Value, null, idsTitrailleFactory.TitrailleNative[dbFiche.IdEnregistrementPapier.Value].Item1);
                }
            }

            // Both lists are created before the child lookup, so they are empty rather than null
            // when the record has no children.
            enregistrementData.EnregistrementsEnfantsNumerique = new List<IdCodeLibelle<int, short?>>();
            enregistrementData.EnregistrementsEnfantsPNB = new List<IdCodeLibelle<int, short?>>();
            
            // Children are fiches whose paper parent is this record. Only the id and PNB flag are
            // fetched.
            var dbEnfantIds = rdc.Enregistrement_Fiche.Where(ef => ef.IdEnregistrementPapier == dbFiche.IdEnregistrement)
            .Select(i => new { i.IdEnregistrement, i.PNB } ).ToList();

            // The factory and format lookups run only when at least one child exists.
            if (dbEnfantIds.Count >0)
            {
                // One factory call covers all children, instead of one call per child.
                var idsTitrailleFactory = new EnregistrementTitrailleFactory(dbEnfantIds.Select(i => i.IdEnregistrement), false, m_MentionsCalculeesFactory, rdc, false)
                                         {
                                             NeedTitrailleNative = true
                                         };

                idsTitrailleFactory.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);
    
                 // Maps each child id to its native title (Item1) for the loop below.
                 var titres = idsTitrailleFactory.TitrailleNative.ToDictionary(kv => kv.Key, kv => kv.Value.Item1);
                // File formats for all children are fetched in one call and keyed by record id.
                var idsFormats = GetIdFormatFichier(dbEnfantIds.Select(i => i.IdEnregistrement), rdc);
    
                foreach (var idPnb in dbEnfantIds)
                {
                    short? idFormat = null;
                    // A child absent from the format map keeps a null format.
                    if (idsFormats.ContainsKey(idPnb.IdEnregistrement)) idFormat = idsFormats[idPnb.IdEnregistrement];
    
                    // PNB false places the child in the digital list, and PNB true places it in
                    // the PNB list.
                    if(!idPnb.PNB) enregistrementData.EnregistrementsEnfantsNumerique.Add(new IdCodeLibelle<int, short?>(idPnb.IdEnregistrement, idFormat, titres[idPnb.IdEnregistrement]));
                    else  enregistrementData.EnregistrementsEnfantsPNB.Add(new IdCodeLibelle<int, short?>(idPnb.IdEnregistrement, idFormat, titres[idPnb.IdEnregistrement]));
                }
            }
            // The last step; it reads the online book id for this record from the ONIX import
            // service.
            enregistrementData.IdLivreEnLigne = ImportONIXDataService.GetIdLivreEnLigne(idEnregistrement, rdc);
        }

        #endregion
    }
}
