/*
 * Moves lots and baskets through their workflow and keeps their records (ISU), sendings and scans.
 * Each public method does its work inside Run with a data context and ends with a named
 * SubmitChanges. A lot's state advances one step at a time through NextEtat, which both
 * GetLotGestion and UpdateLotGestion use. A basket stores no state: PanierEtat derives it from
 * which validation users are set, and after CCRE validation its records can no longer be added or
 * deleted. SaveIsu ties records to a lot or a basket through a callback. Sending and scanning then
 * move a basket's unassigned records into lots, and every path that writes a flux passes it
 * through Flux.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using LotEtat = SynoVex.Welnolia.Refonte.Constants.Lot.Etat;
using LotFlux = SynoVex.Welnolia.Refonte.Constants.Lot.Flux;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Editing lots and baskets: creation, validation steps, naming, their records (ISU), sendings, scan.</summary>
    public class LotDomainService : ServiceBase, ILotDomainService
    {
        /// <summary>The lot's type is given, or (null or 0) the first of its category on the circuit; no emitter nor comment yet.</summary>
        public int CreateLot(byte idCategorie, byte? idEtat, byte? idFlux, DateTime? dateLivraisonPrevue, byte? idType, int? idPanier, string circuit)
        {
            // The caller's id is read before Run, and the lambda stamps it as the creator.
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                // A type id above 0 is used as given. For null, the lifted comparison null > 0 is
                // false, so the lowest-Rang type of the category is taken, filtered by circuit
                // only when a circuit is passed. First throws if no type matches. The state
                // defaults to created, and Emetteur and Commentaire start as empty strings rather
                // than null.
                var lot = new Lot_Lot
                {
                    IdCategorie = idCategorie,
                    IdType = idType > 0 ? idType.Value : rdc.Lot_Type.Where(t => t.IdCategorie == idCategorie && (circuit == null || t.Circuit == circuit)).OrderBy(t => t.Rang).First().Id,
                    IdFlux = Flux(idFlux), DateLivraisonPrevue = dateLivraisonPrevue, IdEtat = idEtat ?? LotEtat.IdCree, IdPanier = idPanier,
                    QuandCreation = DateTime.Now, IdUtilisateurCreation = idUtilisateur, Commentaire = "", Emetteur = ""
                };
                rdc.Lot_Lot.InsertOnSubmit(lot);
                // The id is read only after SubmitChanges, which is when the inserted row's key is
                // known.
                rdc.SubmitChanges("Lot.CreateLot");
                return lot.Id;
            });
        }

        /// <summary>One basket is open (not validated CCRE) at a time: the current basket that GetPanierData(null) shows.</summary>
        public bool CanCreatePanier()
        {
            // Any basket without a CCRE validation time blocks creation. With no baskets at all
            // the result is true.
            return Run(rdc => !rdc.Lot_Panier.Any(p => p.QuandValidationCCRE == null));
        }

        public int CreatePanier()
        {
            // The role check comes before any data is read or written.
            CustomPrincipal.DemandRole("Panier.Creation");
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                var panier = new Lot_Panier { QuandCreation = DateTime.Now, IdUtilisateurCreation = idUtilisateur };
                rdc.Lot_Panier.InsertOnSubmit(panier);
                rdc.SubmitChanges("Lot.CreatePanier");
                // As with lots, the new basket's id is returned after the submit.
                return panier.Id;
            });
        }

        /// <summary>
        /// The state a validation moves a lot to: named → CRE → SCAN → COE → CRED → editor, the SCAN step the scan
        /// operator's only; null when the caller has none.
        /// </summary>
        public static byte? NextEtat(byte idEtat, bool forScanneriste)
        {
            // The scan operator has a single step: from validated CRE to validated SCAN. Any other
            // state gives null.
            if (forScanneriste)
                return idEtat == LotEtat.IdValideCRE ? LotEtat.IdValideSCAN : (byte?)null;
            // The other roles advance by adding 1 from the named state up to one below the editor
            // state, skipping validated CRE, whose next step is the operator's. For example,
            // IdValideSCAN gives IdValideSCAN + 1. A created lot (below named) or a lot at the
            // editor state gives null. The +1 relies on the constants being consecutive in the
            // order of the summary.
            return idEtat >= LotEtat.IdNomme && idEtat < LotEtat.IdValideRedacteur && idEtat != LotEtat.IdValideCRE ? (byte)(idEtat + 1) : (byte?)null;
        }

        /// <summary>The flux to store: none (null) for 0, which Constants.Lot.Flux doesn't hold (the readers give null back as 0).</summary>
        private static byte? Flux(byte? idFlux)
        {
            // Null passes through as null, and any value other than the undefined flux is stored
            // unchanged.
            return idFlux == LotFlux.IdIndefini ? null : idFlux;
        }

        public LotGestion GetLotGestion(int idLot, bool forScanneriste)
        {
            return Run(rdc =>
            {
                // Single throws when no lot has this id.
                var l = rdc.Lot_Lot.Single(x => x.Id == idLot);
                var result = LotGestion.ServerCreate(idLot);
                // The label comes from the lot's state row through its navigation property.
                result.Etat = new IdLibelle<byte>(l.IdEtat, l.Lot_Etat.LibelleFr);
                // Each step is shown as its time and user pair, read straight from the lot's
                // columns.
                result.Creation = QuandQui.ServerCreate(l.QuandCreation, l.IdUtilisateurCreation);
                result.Nommage = QuandQui.ServerCreate(l.QuandNommage, l.IdUtilisateurNommage);
                result.ValidationCRE = QuandQui.ServerCreate(l.QuandValidationCRE, l.IdUtilisateurValidationCRE);
                result.ValidationSCAN = QuandQui.ServerCreate(l.QuandValidationSCAN, l.IdUtilisateurValidationSCAN);
                result.ImportImages = QuandQui.ServerCreate(l.QuandImportImages, l.IdUtilisateurImportImages);
                result.ImportXML = QuandQui.ServerCreate(l.QuandImportXML, l.IdUtilisateurImportXML);
                result.ValidationCOE = QuandQui.ServerCreate(l.QuandValidationCOE, l.IdUtilisateurValidationCOE);
                result.ValidationCRED = QuandQui.ServerCreate(l.QuandValidationCRED, l.IdUtilisateurValidationCRED);
                result.ValidationCCRE = QuandQui.ServerCreate(l.QuandValidationCCRE, l.IdUtilisateurValidationCCRE);
                // CanValidate comes from the same NextEtat that UpdateLotGestion applies, so the
                // screen offers validation exactly when the update would change the state.
                result.CanValidate = NextEtat(l.IdEtat, forScanneriste) != null;
                return result;
            });
        }

        /// <summary>
        /// Validates the caller's next step of the lot under its name; nothing when the lot awaits another's step
        /// (the basket screens call it after each record they put in a lot they just created: the lot is validated once).
        /// </summary>
        public void UpdateLotGestion(LotGestion lotGestion, bool forScanneriste)
        {
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var l = rdc.Lot_Lot.Single(x => x.Id == lotGestion.IdLot);
                // A null next step also covers lots that are still only created. In both cases
                // nothing is written and no submit happens.
                var next = NextEtat(l.IdEtat, forScanneriste);
                if (next == null)
                    return;
                var now = DateTime.Now;
                // By NextEtat, the non-null values outside the listed cases can only be the editor
                // step, which the default branch stamps.
                switch (next)
                {
                    case LotEtat.IdValideCRE: l.QuandValidationCRE = now; l.IdUtilisateurValidationCRE = idUtilisateur; break;
                    case LotEtat.IdValideSCAN: l.QuandValidationSCAN = now; l.IdUtilisateurValidationSCAN = idUtilisateur; break;
                    case LotEtat.IdValideCOE: l.QuandValidationCOE = now; l.IdUtilisateurValidationCOE = idUtilisateur; break;
                    case LotEtat.IdValideCRED: l.QuandValidationCRED = now; l.IdUtilisateurValidationCRED = idUtilisateur; break;
                    default: l.QuandValidationRED = now; l.IdUtilisateurValidationRED = idUtilisateur; break;
                }
                // The stamp and the new state are committed together by the one submit below.
                l.IdEtat = next.Value;
                rdc.SubmitChanges("Lot.UpdateLotGestion");
            });
        }

        public LotNommage GetLotNommage(int idLot)
        {
            return Run(rdc =>
            {
                var l = rdc.Lot_Lot.Single(x => x.Id == idLot);
                var result = LotNommage.ServerCreate(idLot);
                result.IdEtat = l.IdEtat;
                // HaveDescription is true as soon as any record points at this lot.
                result.HaveDescription = rdc.Enregistrement_Enregistrement.Any(e => e.IdLot == idLot);
                result.IdType = l.IdType;
                result.Emetteur = l.Emetteur;
                result.Commentaire = l.Commentaire;
                // A null flux is read back as 0, the counterpart of Flux on save.
                result.IdFlux = l.IdFlux ?? 0;
                result.DateLivraisonPrevue = l.DateLivraisonPrevue;
                result.IdPoleRedacteur = l.IdPoleRedacteur;
                result.IdPoleScan = l.IdPoleScan;
                result.IdPoleSaisie = l.IdPoleSaisie;
                result.DateEmbargo = l.DateEmbargo;
                return result;
            });
        }

        /// <summary>Saves the naming; a created lot becomes named.</summary>
        public void UpdateLotNommage(LotNommage lotNommage)
        {
            CustomPrincipal.DemandRole("Lot.Nommage");
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var l = rdc.Lot_Lot.Single(x => x.Id == lotNommage.IdLot);
                // Every naming field is overwritten from the contract, including empty or null
                // values, so the whole form is saved at once.
                l.IdType = lotNommage.IdType;
                l.Emetteur = lotNommage.Emetteur;
                l.Commentaire = lotNommage.Commentaire;
                l.IdFlux = Flux(lotNommage.IdFlux);
                l.DateLivraisonPrevue = lotNommage.DateLivraisonPrevue;
                l.IdPoleRedacteur = lotNommage.IdPoleRedacteur;
                l.IdPoleScan = lotNommage.IdPoleScan;
                l.IdPoleSaisie = lotNommage.IdPoleSaisie;
                l.DateEmbargo = lotNommage.DateEmbargo;
                // The naming time and user are renewed on every save, not only the first.
                l.QuandNommage = DateTime.Now;
                l.IdUtilisateurNommage = idUtilisateur;
                // The state is only ever raised. A lot already past naming, say at validated COE,
                // keeps its state when renamed.
                if (l.IdEtat < LotEtat.IdNomme)
                    l.IdEtat = LotEtat.IdNomme;
                rdc.SubmitChanges("Lot.UpdateLotNommage");
            });
        }

        /// <summary>
        /// The data service works on the same context that Run opens.
        /// </summary>
        public LotDescription GetLotIsuList(int idLot) => Run(rdc => DataServices.LotDataService.GetLotIsuList(idLot, rdc));

        public int? UpdateLotIsu(int idLot, DescriptionListData isu)
        {
            return Run(rdc =>
            {
                // The callback sets IdLot on both new and existing records, so saving an existing
                // record moves it into this lot.
                var r = SaveIsu(isu, e => e.IdLot = idLot, rdc);
                rdc.SubmitChanges("Lot.UpdateLotIsu");
                // The record id is read after the submit, so a newly inserted record returns its
                // generated id.
                return (int?)r.Enregistrement_Enregistrement.Id;
            });
        }

        public void DeleteLotIsu(int idLot, int idIsu)
        {
            Run(rdc =>
            {
                // The record must belong to this lot: Single throws when the id exists only under
                // another lot.
                DeleteIsu(rdc.Enregistrement_Enregistrement.Single(e => e.Id == idIsu && e.IdLot == idLot), rdc);
                rdc.SubmitChanges("Lot.DeleteLotIsu");
            });
        }

        public PanierGestion GetPanierGestion(int idPanier, bool forScanneriste)
        {
            return Run(rdc =>
            {
                var p = rdc.Lot_Panier.Single(x => x.Id == idPanier);
                var result = PanierGestion.ServerCreate(idPanier);
                // The label is chosen from the derived state: 0 open, 1 validated CCRE, 2
                // validated SCAN, anything else sent.
                byte etat = PanierEtat(p);
                result.Etat = new IdLibelle<byte>(etat, etat == 0 ? "Ouvert" : etat == 1 ? "Validé CCRE" : etat == 2 ? "Validé SCAN" : "Envoyé");
                result.Creation = QuandQui.ServerCreate(p.QuandCreation, p.IdUtilisateurCreation);
                result.ValidationCCRE = QuandQui.ServerCreate(p.QuandValidationCCRE, p.IdUtilisateurValidationCCRE);
                result.ValidationSCAN = QuandQui.ServerCreate(p.QuandValidationSCAN, p.IdUtilisateurValidationSCAN);
                result.ValidationEnvois = QuandQui.ServerCreate(p.QuandValidationEnvois, p.IdUtilisateurValidationEnvois);
                // The basket's records are those whose IdPanier points at it, whether or not they
                // are already in a lot.
                bool empty = !p.Enregistrement_Enregistrement.Any();
                // Validation needs at least one record and the caller's step to be next: state 0
                // for CCRE, state 1 for the scan operator.
                result.CanValidate = !empty && (forScanneriste ? etat == 1 : etat == 0);
                // An empty basket reports emptiness first. Whenever the basket has records but
                // CanValidate is false, the reason given is the already-validated text.
                result.RaisonNonValidation = empty ? "Le panier est vide" : result.CanValidate ? null : "Le panier est déjà validé";
                return result;
            });
        }

        /// <summary>0 open, 1 validated CCRE, 2 scanned, 3 sent.</summary>
        private static byte PanierEtat(Lot_Panier p)
        {
            // The latest step is tested first. A sent basket, with all three users set, gives 3.
            // Only the user columns are read, not the times.
            return (byte)(p.IdUtilisateurValidationEnvois != null ? 3 : p.IdUtilisateurValidationSCAN != null ? 2 : p.IdUtilisateurValidationCCRE != null ? 1 : 0);
        }

        /// <summary>Validates the basket's next step: CCRE, or SCAN for the scan operator.</summary>
        public void UpdatePanierGestion(PanierGestion panierGestion, bool forScanneriste)
        {
            // The required role depends on which step the caller performs.
            CustomPrincipal.DemandRole(forScanneriste ? "Panier.Validation.SCAN" : "Panier.Validation.CCRE");
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var p = rdc.Lot_Panier.Single(x => x.Id == panierGestion.IdPanier);
                // The step is chosen by forScanneriste alone. The basket's current state isn't
                // read here, so a repeated call renews that step's time and user.
                if (forScanneriste)
                {
                    p.QuandValidationSCAN = DateTime.Now;
                    p.IdUtilisateurValidationSCAN = idUtilisateur;
                }
                else
                {
                    p.QuandValidationCCRE = DateTime.Now;
                    p.IdUtilisateurValidationCCRE = idUtilisateur;
                }
                rdc.SubmitChanges("Lot.UpdatePanierGestion");
            });
        }

        public PanierDescription GetPanierIsuList(int idPanier, bool forScanneriste = false) => Run(rdc => DataServices.LotDataService.GetPanierIsuList(idPanier, forScanneriste, rdc));

        public int? UpdatePanierIsu(int idPanier, DescriptionListData isu)
        {
            return Run(rdc =>
            {
                // Once the basket is validated CCRE, nothing is saved and null is returned instead
                // of a record id.
                if (rdc.Lot_Panier.Single(p => p.Id == idPanier).IdUtilisateurValidationCCRE != null)
                    return null;
                var r = SaveIsu(isu, e => e.IdPanier = idPanier, rdc);
                rdc.SubmitChanges("Lot.UpdatePanierIsu");
                return (int?)r.Enregistrement_Enregistrement.Id;
            });
        }

        public bool DeletePanierIsu(int idPanier, int idIsu)
        {
            return Run(rdc =>
            {
                // Same CCRE lock as on save: false means nothing was deleted.
                if (rdc.Lot_Panier.Single(p => p.Id == idPanier).IdUtilisateurValidationCCRE != null)
                    return false;
                DeleteIsu(rdc.Enregistrement_Enregistrement.Single(e => e.Id == idIsu && e.IdPanier == idPanier), rdc);
                rdc.SubmitChanges("Lot.DeletePanierIsu");
                return true;
            });
        }

        /// <summary>Inserts or updates a record of a lot or basket with its redaction line (its id known once saved), and puts it in that lot or basket.</summary>
        public static Enregistrement_Redaction SaveIsu(DescriptionListData isu, Action<Enregistrement_Enregistrement> attach, RefonteDataContext rdc)
        {
            // r is the redaction line, the row every later assignment writes to; its record is
            // reached through it.
            Enregistrement_Redaction r;
            if (isu.IdIsu.HasValue)
            {
                // An existing record is found through its redaction line; Single throws if it has
                // none.
                r = rdc.Enregistrement_Redaction.Single(x => x.IdEnregistrement == isu.IdIsu.Value);
            }
            else
            {
                var e = new Enregistrement_Enregistrement();
                // A creator id of 0 means the current user. The new redaction is linked to a new
                // record, and inserting the record brings the linked line with it.
                r = new Enregistrement_Redaction { QuandCreation = DateTime.Now, IdUtilisateurCreation = isu.IdUtilisateurCreation != 0 ? isu.IdUtilisateurCreation : CustomPrincipal.Current.Id, QuandLivraisonPrevu = isu.DateLivraisonPrevueRedaction };
                e.Enregistrement_Redaction = r;
                rdc.Enregistrement_Enregistrement.InsertOnSubmit(e);
            }
            // The callback runs on both paths, so an existing record is re-attached to the given
            // lot or basket.
            attach(r.Enregistrement_Enregistrement);
            r.EanNatif = isu.EanNatif;
            r.IdMarque = isu.IdMarque;
            r.HasMarques = isu.HasMarques;
            r.HasEnregistrements = isu.HasEnregistrements;
            // The link to another record is overwritten on every save with the value from the
            // contract.
            r.Enregistrement_Enregistrement.IdEnregistrementLie = isu.IdEnregistrement;
            r.HasTDM = isu.HasTDM;
            r.HasCouverture = isu.HasCouverture;
            r.HasCommunication = isu.HasCommunication;
            r.IdFlux = Flux(isu.IdFlux);
            r.DateParution = isu.DateParutionRedaction;
            r.IsScanDirect = isu.IsScanDirect;
            // A default date leaves the stored planned delivery unchanged on an existing record. A
            // new record already got it in its initializer.
            if (isu.DateLivraisonPrevueRedaction != default)
                r.QuandLivraisonPrevu = isu.DateLivraisonPrevueRedaction;
            // No submit happens here: the caller submits, and only then is a new record's id
            // known.
            return r;
        }

        /// <summary>Deletes a record that has no catalogue entry yet (the screens offer it only when IsDeletable).</summary>
        private static void DeleteIsu(Enregistrement_Enregistrement e, RefonteDataContext rdc)
        {
            // The check throws before anything is queued for deletion, so a record with a
            // catalogue entry leaves no partial delete.
            if (e.Fiche_Enregistrement != null)
                throw new InvalidOperationException("L'enregistrement " + e.Id + " a une fiche et ne peut pas être supprimé");
            // The redaction line is queued for deletion together with its record.
            if (e.Enregistrement_Redaction != null)
                rdc.Enregistrement_Redaction.DeleteOnSubmit(e.Enregistrement_Redaction);
            rdc.Enregistrement_Enregistrement.DeleteOnSubmit(e);
        }

        /// <summary>
        /// Single throws when no basket has this id.
        /// </summary>
        public PanierEnvois GetPaniersEnvois(int idPanier) => Run(rdc => PaniersEnvois(rdc.Lot_Panier.Single(x => x.Id == idPanier)));

        /// <summary>The basket's sending: its lots, and its records not yet in a lot counted by flux (Constants.Lot.Flux).</summary>
        public static PanierEnvois PaniersEnvois(Lot_Panier p)
        {
            // Every lot of the basket is listed, with a null TDM or communication flag read as
            // false and a null flux as 0.
            var result = new PanierEnvois(p.Id)
            {
                ValidationEnvois = QuandQui.ServerCreate(p.QuandValidationEnvois, p.IdUtilisateurValidationEnvois),
                Lots = p.Lot_Lot.Select(l => new PanierEnvois.Lot
                {
                    IdLot = l.Id, IdPoleRedacteur = l.IdPoleRedacteur, ContientTDM = l.ContientTDM ?? false,
                    ContientLivreEnCommunication = l.ContientLivreEnCommunication ?? false, IdType = l.IdType, IdFlux = l.IdFlux ?? 0,
                    DateLivraisonPrevue = l.DateLivraisonPrevue
                }).ToList()
            };
            // Only the basket's records not yet in a lot and having a redaction line are counted.
            var isus = p.Enregistrement_Enregistrement.Where(e => e.IdLot == null && e.Enregistrement_Redaction != null).Select(e => e.Enregistrement_Redaction).ToList();
            // The flags are tested with != true, so null counts as false. SYNOVEX buckets hold
            // records with neither TDM nor communication, and only these exist for every flux.
            result.SYNOVEXRouge = isus.Count(r => r.IdFlux == LotFlux.IdRouge && r.HasTDM != true && r.HasCommunication != true);
            result.SYNOVEXJaune = isus.Count(r => r.IdFlux == LotFlux.IdJaune && r.HasTDM != true && r.HasCommunication != true);
            result.SYNOVEXIncolore = isus.Count(r => r.IdFlux == LotFlux.IdIncolore && r.HasTDM != true && r.HasCommunication != true);
            result.SYNOVEXFonds = isus.Count(r => r.IdFlux == LotFlux.IdFonds && r.HasTDM != true && r.HasCommunication != true);
            // TDM-only, communication-only and both-flags buckets exist for Rouge and Fonds alone.
            // For example, a Rouge record with HasTDM null and HasCommunication true falls in
            // COMRouge. Records with other fluxes and these flags, or with a null flux, fall in no
            // bucket.
            result.TDMRouge = isus.Count(r => r.IdFlux == LotFlux.IdRouge && r.HasTDM == true && r.HasCommunication != true);
            result.TDMFonds = isus.Count(r => r.IdFlux == LotFlux.IdFonds && r.HasTDM == true && r.HasCommunication != true);
            result.COMRouge = isus.Count(r => r.IdFlux == LotFlux.IdRouge && r.HasCommunication == true && r.HasTDM != true);
            result.COMFonds = isus.Count(r => r.IdFlux == LotFlux.IdFonds && r.HasCommunication == true && r.HasTDM != true);
            result.TDM_COMRouge = isus.Count(r => r.IdFlux == LotFlux.IdRouge && r.HasCommunication == true && r.HasTDM == true);
            result.TDM_COMFonds = isus.Count(r => r.IdFlux == LotFlux.IdFonds && r.HasCommunication == true && r.HasTDM == true);
            // Scanned Rouge records are counted whatever their flags, so they also appear in the
            // Rouge buckets above.
            result.ScanRouge = isus.Count(r => r.IdFlux == LotFlux.IdRouge && r.QuandScan != null);
            return result;
        }

        /// <summary>Saves the lots of the sending: existing ones updated, new ones created in the basket with its unassigned records of their flux.</summary>
        public void UpdatePaniersEnvois(PanierEnvois panierEnvois)
        {
            // Editing the sending needs the same role as the CCRE validation.
            CustomPrincipal.DemandRole("Panier.Validation.CCRE");
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var p = rdc.Lot_Panier.Single(x => x.Id == panierEnvois.IdPanier);
                foreach (var lot in panierEnvois.Lots)
                {
                    // A given lot id must exist, or Single throws. A missing id means a new lot.
                    var l = lot.IdLot.HasValue ? rdc.Lot_Lot.Single(x => x.Id == lot.IdLot.Value) : null;
                    if (l == null)
                    {
                        // The new lot takes its category from the chosen type, joins the basket
                        // and starts in the created state.
                        l = new Lot_Lot { IdCategorie = rdc.Lot_Type.Single(t => t.Id == lot.IdType).IdCategorie, IdEtat = LotEtat.IdCree, QuandCreation = DateTime.Now, IdUtilisateurCreation = idUtilisateur, Lot_Panier = p, Commentaire = "", Emetteur = "" };
                        // Unassigned records whose redaction flux equals the lot's flux are moved
                        // into it in memory, and saved with the lot by the single submit at the
                        // end.
                        foreach (var e in p.Enregistrement_Enregistrement.Where(e => e.IdLot == null && e.Enregistrement_Redaction?.IdFlux == lot.IdFlux))
                            e.Lot_Lot = l;
                        rdc.Lot_Lot.InsertOnSubmit(l);
                    }
                    // These fields apply to new and existing lots alike, with the flux passed
                    // through Flux.
                    l.IdPoleRedacteur = lot.IdPoleRedacteur;
                    l.ContientTDM = lot.ContientTDM;
                    l.ContientLivreEnCommunication = lot.ContientLivreEnCommunication;
                    l.IdType = lot.IdType;
                    l.IdFlux = Flux(lot.IdFlux);
                    l.DateLivraisonPrevue = lot.DateLivraisonPrevue;
                }
                rdc.SubmitChanges("Lot.UpdatePaniersEnvois");
            });
        }

        public void ValidationEnvoisPanier(int idPanier)
        {
            CustomPrincipal.DemandRole("Panier.Validation.CCRE");
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var p = rdc.Lot_Panier.Single(x => x.Id == idPanier);
                // Once the sending user is set, PanierEtat reports the basket as sent (3). Earlier
                // steps aren't checked here.
                p.QuandValidationEnvois = DateTime.Now;
                p.IdUtilisateurValidationEnvois = idUtilisateur;
                rdc.SubmitChanges("Lot.ValidationEnvoisPanier");
            });
        }

        /// <summary>The record of the lot (or of its basket) carrying the EAN, with the scan counts.</summary>
        public ScanningData RequestScan(int idLot, string ean)
        {
            return Run(rdc =>
            {
                var lot = rdc.Lot_Lot.Single(l => l.Id == idLot);
                var result = ScanningData.ServerCreate(idLot);
                result.EanNatif = ean;
                // The EAN is searched among the lot's records and, when the lot belongs to a
                // basket, among that basket's records too. Ordering by QuandScan != null puts
                // false first, so an unscanned record wins over a scanned one with the same EAN.
                var r = rdc.Enregistrement_Redaction.Where(x => x.EanNatif == ean && (x.Enregistrement_Enregistrement.IdLot == idLot
                        || (lot.IdPanier != null && x.Enregistrement_Enregistrement.IdPanier == lot.IdPanier)))
                    .OrderBy(x => x.QuandScan != null).FirstOrDefault();
                // With no match, the record fields stay unset and only the counts below are
                // filled.
                if (r != null)
                {
                    result.IdIsu = r.IdEnregistrement;
                    // The barcode to print is the record id written as text.
                    result.IsuBarCode = r.IdEnregistrement.ToString();
                    result.ScanDone = r.QuandScan != null;
                    result.Scan = QuandQui.ServerCreate(r.QuandScan, r.IdUtilisateurScan);
                    result.HasCommunication = r.HasCommunication ?? false;
                    result.HasCouverture = r.HasCouverture ?? false;
                    result.HasTDM = r.HasTDM ?? false;
                }
                // Counts for the lot cover only records already in it; each Count runs its own
                // query.
                var lotIsus = rdc.Enregistrement_Redaction.Where(x => x.Enregistrement_Enregistrement.IdLot == idLot);
                result.NbNoticesScanneesLot = lotIsus.Count(x => x.QuandScan != null);
                result.NbNoticesRestantesLot = lotIsus.Count(x => x.QuandScan == null);
                // Basket counts are filled only for a lot that belongs to a basket.
                if (lot.IdPanier != null)
                {
                    var panierIsus = rdc.Enregistrement_Redaction.Where(x => x.Enregistrement_Enregistrement.IdPanier == lot.IdPanier);
                    result.NbNoticesScanneesPanier = panierIsus.Count(x => x.QuandScan != null);
                    result.NbNoticesRestantesPanier = panierIsus.Count(x => x.QuandScan == null);
                }
                return result;
            });
        }

        /// <summary>Marks the record scanned by the caller and puts it in the lot.</summary>
        public void ScanDone(ScanningData scanningData)
        {
            CustomPrincipal.DemandRole("Scan.Ecriture");
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                // IdIsu must be set, as RequestScan does when it finds a record; .Value throws on
                // null.
                var r = rdc.Enregistrement_Redaction.Single(x => x.IdEnregistrement == scanningData.IdIsu.Value);
                r.QuandScan = DateTime.Now;
                r.IdUtilisateurScan = idUtilisateur;
                // The three flags are overwritten with what the operator entered.
                r.HasCommunication = scanningData.HasCommunication;
                r.HasCouverture = scanningData.HasCouverture;
                r.HasTDM = scanningData.HasTDM;
                // The record moves into the scanned lot, even when RequestScan found it through
                // the basket.
                r.Enregistrement_Enregistrement.IdLot = scanningData.IdLot;
                rdc.SubmitChanges("Lot.ScanDone");
            });
        }

        /// <summary>
        /// Changes the flux and/or planned delivery date of the given records (IdsIsu), then applies the price, distributor,
        /// availability and publication date changes to their linked records (IdsEnregistrement) as the records' grouped
        /// change does, and returns its rejections.
        /// </summary>
        public IList<ModificationGroupeeRejet> ModificationGroupee(ModificationGroupeeIsu modificationGroupee)
        {
            Run(rdc =>
            {
                // The ids are copied to a list before the query so that Contains can be translated
                // by the query provider.
                var ids = modificationGroupee.IdsIsu.ToList();
                foreach (var r in rdc.Enregistrement_Redaction.Where(x => ids.Contains(x.IdEnregistrement)))
                {
                    // None leaves the flux untouched, Delete clears it, and any other operation
                    // stores the given flux through Flux.
                    if (modificationGroupee.FluxChange != Constants.Operation.None)
                        r.IdFlux = modificationGroupee.FluxChange == Constants.Operation.Delete ? null : Flux(modificationGroupee.IdFlux);
                    // Any operation other than None writes the date, but only when one is given;
                    // the date is never cleared here.
                    if (modificationGroupee.DateLivraisonChange != Constants.Operation.None && modificationGroupee.DateLivraison.HasValue)
                        r.QuandLivraisonPrevu = modificationGroupee.DateLivraison.Value;
                }
                // This part is committed in its own Run before the second part starts.
                rdc.SubmitChanges("Lot.ModificationGroupee");
            });
            // The second part runs in a new EnregistrementDomainService with its own call, so its
            // rejections don't undo the flux and date changes already saved.
            return new EnregistrementDomainService().ModificationGroupee(modificationGroupee);
        }
    }
}
