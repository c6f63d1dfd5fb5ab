/*
 * Builds an IsuHeaderData summary for one registration row, reading everything through the
 * supplied RefonteDataContext. It loads the row and resolves the linked registration id, then
 * copies most header fields from the IsuData that GetIsuData returns. If a fiche exists for the
 * linked id, it adds price, release date and availability from the first EAN of type "n" or "u",
 * plus genre, content and embargo details. Warning flags come from unresolved control actions on
 * DILICOM and MAJCOM imports for that fiche's EANs and from open dialogue rows. Null is returned
 * when the row or its IsuData is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.InformationsCommerciales;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        #region methodes

        #region private

        /// <summary>
        /// Use this method to return the In Stance Universal ID associated with the in-parameter ID.
        /// </summary>
        public IsuHeaderData GetIsuHeaderData(int idIsu, bool withIsuData, RefonteDataContext rdc)
        {
            // SingleOrDefault gives null when no row has this id and throws if several do.
            Enregistrement_Enregistrement enregistrement = (from ee in rdc.Enregistrement_Enregistrement
                                                            where ee.Id == idIsu
                                                            select ee).SingleOrDefault();
            if (enregistrement == null)
                return null;

            // Falls back to idIsu when there is no linked registration: row 42 with
            // IdEnregistrementLie 17 yields 17, and with null yields 42. This id drives the fiche
            // lookup and the dialogue query below.
            int idEnregistrement = enregistrement.IdEnregistrementLie.GetValueOrDefault(idIsu);

            IsuHeaderData isuheaderData = new IsuHeaderData(idIsu);

            // Even when the row exists, a null IsuData makes the whole method return null, so
            // callers must handle null in both cases.
            IsuData isudata = GetIsuData(idIsu, rdc);
            if (isudata == null)
                return null;

            // The full IsuData is attached only on request; the header fields below are copied
            // either way.
            if (withIsuData)
                isuheaderData.IsuData = isudata;

            isuheaderData.IdEnregistrement = isudata.IdEnregistrement;
            isuheaderData.IdNiveauCompletude = isudata.IdNiveauCompletude;
            isuheaderData.LivreEnMain = isudata.LivreEnMain;
            isuheaderData.NumeroLH_AP = isudata.NumeroLH_AP;
            isuheaderData.NumeroLH_LDS = isudata.NumeroLH_LDS;
            isuheaderData.IsRevue = isudata.IsRevue;
            isuheaderData.IsProduit = isudata.IsProduit;
            isuheaderData.ImageCouvertureList = isudata.ImageCouvertureList;
            isuheaderData.TitrailleNative = isudata.TitrailleNative;
            isuheaderData.ISBDZone6 = isudata.ISBDZone6;
            isuheaderData.ISBDZone7_4 = isudata.ISBDZone7_4;
            isuheaderData.ISBDZone7_10 = isudata.ISBDZone7_10;

            isuheaderData.RaisonInaccessibilité = isudata.RaisonInaccessibilité;
            isuheaderData.IsuMarque = isudata.IsuMarque;

            //Isbn/Ean
            if (isudata.HasFiche)
            {
                // Takes the Enregistrement_Fiche navigation and falls back to Fiche_Enregistrement
                // when it is null.
                Enregistrement_Fiche fiche = enregistrement.Enregistrement_Fiche ?? enregistrement.Fiche_Enregistrement;
                isuheaderData.MarqueList = GetMarqueList(fiche, rdc);
                isuheaderData.EANsJustes = isudata.EANsJustes;
                isuheaderData.IdSource = fiche.IdSource;
                isuheaderData.IdFournisseur = fiche.IdFournisseur;
            }
            else
            {
                // Without a fiche, the native EAN is used with an "n" prefix: EanNatif "123" gives
                // { "n123" }, and null or empty gives an empty array.
                isuheaderData.EANsJustes = !String.IsNullOrEmpty(isudata.EanNatif)
                                               ? new[] { "n" + isudata.EanNatif }
                                               : new string[0];
            }

            isuheaderData.Etat = isudata.Etat;
            isuheaderData.MiseAJour = isudata.MiseAJour;
            isuheaderData.NoCalipse = isudata.NoCalipse;
            isuheaderData.ContenuCoffret = isudata.ContenuCoffret;
            isuheaderData.IsFiche = isudata.IsFiche;
            isuheaderData.IsLinked = isudata.IsLinked;
            isuheaderData.IsRedaction = isudata.IsRedaction;
            isuheaderData.HasFiche = isudata.HasFiche;
            isuheaderData.HasONIX = isudata.HasONIX;
            isuheaderData.HasFeuilletage = isudata.IdLivreEnLigne.HasValue;
            isuheaderData.PNB = isudata.PNB;

            isuheaderData.BlocTitreEnsembleList = isudata.BlocTitreEnsembleList;
            isuheaderData.BlocTitreCourantList = isudata.BlocTitreCourantList;
            isuheaderData.BlocTitreContenuList = isudata.BlocTitreContenuList;
            isuheaderData.GroupesDeTitresValides = isudata.GroupesDeTitresValides;

            // Starting values for the warning flags, which later steps only OR into.
            // AccessibiliteCommerciale stays true unless a linked fiche computes another value.
            isuheaderData.HasFicheDialogue = false;
            isuheaderData.HasControleActionBloquant = false;
            isuheaderData.HasControleActionNonBloquant = false;
            isuheaderData.AccessibiliteCommerciale = true;

            // The fiche is looked up by the linked id rather than idIsu. SingleOrDefault throws if
            // more than one fiche has that IdEnregistrement.
            Enregistrement_Fiche ficheLiee = rdc.Enregistrement_Fiche.SingleOrDefault(ee => ee.IdEnregistrement == idEnregistrement);

            if (ficheLiee != null)
            {
                var eanData = GetEanData(ficheLiee, rdc);
                // Picks the first EAN of type "n" or "u", in the order GetEanData returns them;
                // other types are never used for price or dates.
                var ean = eanData.FirstOrDefault(o => o.Type == "n" || o.Type == "u");

                if (ean != null)
                {
                    // Price and currency come only from the first market, first distribution and
                    // first price. Each level is count-checked, so any empty list leaves PrixTtc
                    // and IdDevise unset.
                    if (ean.MarcheData.Count > 0 && ean.MarcheData[0].DistributionData.Count > 0 && ean.MarcheData[0].DistributionData[0].PrixData.Count > 0)
                    {
                        isuheaderData.PrixTtc = ean.MarcheData[0].DistributionData[0].PrixData[0].PrixTtc;
                        isuheaderData.IdDevise = ean.MarcheData[0].IdDevise;
                    }
                    // The release date needs only one market, so it can be set when the price is
                    // not.
                    if (ean.MarcheData.Count > 0)
                    {
                        isuheaderData.DateParution = ean.MarcheData[0].DateParution;
                    }
                    if (ean.MarcheData.Count > 0 && ean.MarcheData[0].DistributionData.Count > 0)
                    {
                        isuheaderData.IdDisponibilite = ean.MarcheData[0].DistributionData[0].IdDisponibilite;
                    }
                }
                isuheaderData.IdCategorie = ficheLiee.IdCategorie;
                // IsPoche is true when any linked genre has code "GRPO000".
                isuheaderData.IsPoche = ficheLiee.Enregistrement_LiaisonGenre.Any(g => g.Indexation_Genre.Code == "GRPO000");
                isuheaderData.HasTableDesMatieres = ficheLiee.Enregistrement_EAN.Any(z => z.Enregistrement_TableDesMatieres.Any());
                isuheaderData.Has4iereCouverture = ficheLiee.Enregistrement_EAN.Any(z => z.Enregistrement_Argumentaire.Any());
                isuheaderData.AccessibiliteCommerciale = ficheLiee.GetCalculatedAccessibiliteCommerciale();
                isuheaderData.IdFormatFichier = GetIdFormatFichier(ficheLiee, rdc);
                isuheaderData.EmbargoResume = ficheLiee.EmbargoResume;
                isuheaderData.DateLeveeEmbargoDiffusion = ficheLiee.DateLeveeEmbargoDiffusion;

                //Controlradars
                //set the RadarProcess warning flags
                
                var idsEan = eanData.Where(e => e.Id.HasValue).Select(e => e.Id.Value).ToList();
                // Only EANs that carry an Id are queried; with none, the control-action flags can
                // only come from the dialogue step.
                if (idsEan.Count > 0)
                {
                    // Collects control actions with no DateResolution that are linked to DILICOM
                    // article movements for these EANs.
                    var actions = rdc.ImportsDILICOM_MouvementArticle.Where(di => idsEan.Contains(di.IdEAN.Value))
                        .SelectMany(di => di.ImportsDILICOM_ControleAction).Select(dica => dica.Systeme_ControleAction)
                        .Where(ca => !ca.DateResolution.HasValue);
                    var blocantQuery = actions.Select(ca => m_ControleActionDataService.IsTypeControleActionBlocant(ca.IdType));

                    // Each unresolved action maps to one bool, so one blocking and one
                    // non-blocking action set both flags to true.
                    var blocants = blocantQuery.ToList();
                    isuheaderData.HasControleActionBloquant |= blocants.Any(b => b);
                    isuheaderData.HasControleActionNonBloquant |= blocants.Any(b => !b);

                    // Same query and flag logic for actions linked to MAJCOM article imports.
                    var actionsMajcom = rdc.ImportsMAJCOM_Article.Where(ma => idsEan.Contains(ma.IdEAN.Value))
                        .SelectMany(ma => ma.ImportsMAJCOM_ControleAction).Select(dica => dica.Systeme_ControleAction)
                        .Where(ca => !ca.DateResolution.HasValue);
                    var blocantMajcomQuery = actionsMajcom.Select(ca => m_ControleActionDataService.IsTypeControleActionBlocant(ca.IdType));

                    var blocantsMajcom = blocantMajcomQuery.ToList();
                    isuheaderData.HasControleActionBloquant |= blocantsMajcom.Any(b => b);
                    isuheaderData.HasControleActionNonBloquant |= blocantsMajcom.Any(b => !b);
                }
            }
            //set the FicheDialogue warning flags
            var liste = rdc.Enregistrement_FicheDialogue.Where(
                efd =>
                efd.IdEnregistrement == idEnregistrement && !efd.DateResolution.HasValue).Select(
                    efd =>
                    new
                    {
                        Id = efd.Id,
                        DateResolutionCA = (efd.Systeme_ControleAction != null)
                                               ? efd.Systeme_ControleAction.DateResolution
                                               : (DateTime?)null,
                        IdTypeCA = (efd.Systeme_ControleAction != null)
                                       ? efd.Systeme_ControleAction.IdType
                                       : (short?)null
                    }).ToList();
            // Any unresolved dialogue for the linked id sets HasFicheDialogue, whether or not it
            // has a control action.
            isuheaderData.HasFicheDialogue = liste.Count() > 0;
            // Only dialogues whose control action exists and is unresolved add to the two flags;
            // those with no control action have a null IdTypeCA and are skipped.
            isuheaderData.HasControleActionBloquant |=
                liste.Where(fd => !fd.DateResolutionCA.HasValue && fd.IdTypeCA.HasValue).Any(fd => m_ControleActionDataService.IsTypeControleActionBlocant(fd.IdTypeCA.Value));
            isuheaderData.HasControleActionNonBloquant |=
                liste.Where(fd => !fd.DateResolutionCA.HasValue && fd.IdTypeCA.HasValue).Any(fd => !m_ControleActionDataService.IsTypeControleActionBlocant(fd.IdTypeCA.Value));

            return isuheaderData;
        }
        #endregion
        #endregion
    }
}
