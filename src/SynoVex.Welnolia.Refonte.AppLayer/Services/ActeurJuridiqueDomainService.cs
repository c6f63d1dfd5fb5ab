/*
 * Reads and writes legal entities, their commercial and editorial departments, and brand buy-outs,
 * with each operation working inside a data context that Run hands to it. Every write demands the
 * company-writing right before calling Run, then queues its inserts, updates and deletions on that
 * context, and ends with one named SubmitChanges call when it goes through. Reads load one row
 * with Single and copy its columns and child collections into a contract object, mostly one
 * prepared by DomainGestion.With. Deletions and buy-outs first check the current user's password
 * and return false without changes when it fails. The matching impact methods count related rows
 * and turn the counts into text through ContactDomainService.ImpactText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Legal entities and their commercial and editorial departments: creation, record-card parts, deletion, brand buy-out.</summary>
    public class ActeurJuridiqueDomainService : ServiceBase, IActeurJuridiqueDomainService
    {
        /// <summary>Right to write companies.</summary>
        internal const string SocieteEcriture = "Societe.Ecriture";

        #region Legal entity

        /// <summary>
        /// Creates a legal entity and returns its id. NewActeurJuridique only queues the rows, so
        /// the id is read after SubmitChanges has written them.
        /// </summary>
        public int CreateExNihilo(ActeurJuridiqueExNihilo acteurJuridiqueExNihilo)
        {
            // The right is demanded ahead of Run, as in every write method of this class.
            CustomPrincipal.DemandRole(SocieteEcriture);
            return Run(rdc =>
            {
                var aj = NewActeurJuridique(acteurJuridiqueExNihilo, rdc);
                rdc.SubmitChanges("ActeurJuridique.CreateExNihilo");
                return aj.Id;
            });
        }

        /// <summary>A new legal entity with its reference appellation and national identifiers (queued).</summary>
        internal static Societe_ActeurJuridique NewActeurJuridique(ActeurJuridiqueExNihilo x, RefonteDataContext rdc)
        {
            // State is always Propose and DateFin and the comments are empty strings. A null
            // DateDebut is stored as "". A Source of 0 is stored as Source.Welnolia and any other
            // value is kept as given. Creation time and user come from rdc.Now and the current
            // principal.
            var aj = new Societe_ActeurJuridique
            {
                IdCategorieJuridique = x.IdCategorieJuridique,
                IdFormeJuridique = x.IdFormeJuridique,
                DateDebut = x.DateDebut ?? "",
                DateFin = "",
                IdLocaliteNationalite = x.IdLocaliteNationalite,
                IdActivitePrincipale = x.IdActivitePrincipale,
                IdActiviteEdition = x.IdActiviteEdition,
                Commentaire = "",
                CommentaireEditorial = "",
                IdEtat = (byte)Etat.Propose,
                IdStatut = (byte)x.Statut,
                IdSource = (byte)(x.Source == 0 ? Source.Welnolia : x.Source),
                QuandCreation = rdc.Now,
                IdUtilisateurCreation = CustomPrincipal.Current.Id,
            };
            // Only queued here; the caller owns the context and must call SubmitChanges, as
            // CreateExNihilo does. The appellation and label below point to their parents through
            // navigation properties, so they can be linked before any id exists.
            rdc.Societe_ActeurJuridique.InsertOnSubmit(aj);
            var appellation = new Societe_AppellationActeurJuridique { Societe_ActeurJuridique = aj, FormeClassement = x.FormeClassement ?? "", DateDebut = x.DateDebut ?? "", DateFin = "" };
            rdc.Societe_AppellationActeurJuridique.InsertOnSubmit(appellation);
            // The one label created is of reference type, and its country is the entity's
            // nationality.
            rdc.Societe_LibelleActeurJuridique.InsertOnSubmit(new Societe_LibelleActeurJuridique
            {
                Societe_AppellationActeurJuridique = appellation, IdTypeLibelle = TypeLibelle.IdReference, FormeLongue = x.FormeLongue ?? "", IdLocalitePays = x.IdLocaliteNationalite
            });
            // Rang starts at 0 and is pre-incremented, so a list [A, B, C] gets ranks 1, 2, 3 in
            // list order, and a null list adds no identifier.
            short rang = 0;
            foreach (var i in x.IdentifiantNationalList ?? new List<ActeurJuridiqueSignaletique.LocalIdentifiantNational>())
                rdc.Societe_IdentifiantNationalActeurJuridique.InsertOnSubmit(new Societe_IdentifiantNationalActeurJuridique { Societe_ActeurJuridique = aj, Rang = ++rang, IdTypeIdentifiantNational = i.IdType, Identifiant = i.Identifiant ?? "" });
            return aj;
        }

        /// <summary>
        /// Builds the record card from the entity row and its related collections; nothing is
        /// written.
        /// </summary>
        public ActeurJuridiqueSignaletique GetActeurJuridiqueSignaletique(int idActeurJuridique)
        {
            return Run(rdc =>
            {
                // Single throws when no entity has this id, so a missing id surfaces as an
                // exception rather than a null card.
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                var s = DomainGestion.With(ActeurJuridiqueSignaletique.ServerCreate(idActeurJuridique), aj);
                // Ordering by a bool puts false first, so appellations with an empty DateFin come
                // before ended ones, and each group is sorted by DateDebut descending as strings.
                // For example, open from "2015", open from "2012" and one ended in "2011" come out
                // in that order. The null passed to NewLibelle is the same for every label.
                s.AppellationList = aj.Societe_AppellationActeurJuridique.OrderBy(a => a.DateFin != "").ThenByDescending(a => a.DateDebut)
                    .Select(a => Appellations.New(a.Id, a.FormeClassement, a.DateDebut, a.DateFin,
                        a.Societe_LibelleActeurJuridique.Select(l => Appellations.NewLibelle(l.Id, l.IdTypeLibelle, l.FormeLongue, null, l.IdLocalitePays)))).ToList();
                s.IdCategorieJuridique = aj.IdCategorieJuridique;
                s.IdFormeJuridique = aj.IdFormeJuridique;
                s.IdLocaliteNationalite = aj.IdLocaliteNationalite;
                s.DateDebut = aj.DateDebut;
                s.DateFin = aj.DateFin;
                s.Commentaire = aj.Commentaire;
                s.CommentaireEditorial = aj.CommentaireEditorial;
                s.IdActivitePrincipale = aj.IdActivitePrincipale;
                s.IdActiviteEdition = aj.IdActiviteEdition;
                // The sets carry only the ids of the linked author-contract types and products,
                // not the link rows.
                s.IdTypeContratAuteurSet = aj.Societe_ContratAuteur.Select(c => c.IdTypeContratAuteur).ToList();
                s.IdProduitSet = aj.Societe_SegmentationProduit.Select(p => p.IdProduit).ToList();
                s.IdentifiantNationalList = aj.Societe_IdentifiantNationalActeurJuridique.OrderBy(i => i.Rang)
                    .Select(i => new ActeurJuridiqueSignaletique.LocalIdentifiantNational { IdType = i.IdTypeIdentifiantNational, Identifiant = i.Identifiant }).ToList();
                s.Predictible = aj.Predictible;
                s.PerimetreWelnolia = aj.PerimetreWelnolia;
                s.NoBtlf = aj.NoBtlf;
                s.NoBtlf_New = aj.NoBtlf_New;
                // The underscore flags come from related rows, not stored columns, and are
                // recomputed on every read.
                s._HasMarques = aj.Societe_Marque.Any();
                s._HasDépartementsEditoriaux = aj.Societe_DepartementEditorial.Any();
                var dc = aj.Societe_DepartementCommercial;
                // A department row that exists with Visible 0 does not count as explicit;
                // CreateDepartementCommercial is what sets Visible to 1.
                s._HasExplicitDépartementCommercial = dc != null && dc.Visible != 0;
                // IdDiffusionDistribution is tested here and on the next line, so a single such
                // link sets both the diffusion and the distribution flag.
                s._HasLiensDeCommercialisationDiffusion = dc != null && dc.Commercialisation_Lien.Any(l => l.IdType == Constants.Commercialisation.Type.IdDiffusion || l.IdType == Constants.Commercialisation.Type.IdDiffusionDistribution);
                s._HasLiensDeCommercialisationDistribution = dc != null && dc.Commercialisation_Lien.Any(l => l.IdType == Constants.Commercialisation.Type.IdDistribution || l.IdType == Constants.Commercialisation.Type.IdDiffusionDistribution);
                return s;
            });
        }

        /// <summary>
        /// Writes the record card back: appellations and labels by id, the scalar columns, the id
        /// sets and the national identifiers, then submits once.
        /// </summary>
        public void UpdateActeurJuridiqueSignaletique(ActeurJuridiqueSignaletique acteurJuridiqueSignaletique)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                var s = acteurJuridiqueSignaletique;
                // Single throws when the card's id matches no entity.
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == s.IdActeurJuridique);
                // A dropped appellation goes with its labels (NO ACTION foreign keys), as on deletion.
                foreach (var dbA in aj.Societe_AppellationActeurJuridique.Where(a => s.AppellationList == null || !s.AppellationList.Any(x => x.Id == a.Id)).ToList())
                    rdc.Societe_LibelleActeurJuridique.DeleteAllOnSubmit(dbA.Societe_LibelleActeurJuridique.ToList());
                // The loaded rows and the incoming list are matched on Id. The factory attaches
                // new rows to aj through the navigation property. The setter for an appellation
                // runs a nested UpdateDbRecords on its labels in the same way.
                rdc.UpdateDbRecords(aj.Societe_AppellationActeurJuridique.ToList(), s.AppellationList, a => a.Id, a => a.Id,
                    () => new Societe_AppellationActeurJuridique { Societe_ActeurJuridique = aj },
                    (dbA, a) =>
                    {
                        // Appellations.Set writes the three appellation columns through the given
                        // setters.
                        Appellations.Set(a, v => dbA.FormeClassement = v, v => dbA.DateDebut = v, v => dbA.DateFin = v);
                        rdc.UpdateDbRecords(dbA.Societe_LibelleActeurJuridique.ToList(), a.LibelleList, l => l.Id, l => l.Id,
                            () => new Societe_LibelleActeurJuridique { Societe_AppellationActeurJuridique = dbA },
                            (dbL, l) => { dbL.IdTypeLibelle = l.IdTypeLibelle; dbL.FormeLongue = l.FormeLongue ?? ""; dbL.IdLocalitePays = l.IdLocalitePays; return true; });
                        return true;
                    });
                // Null strings are stored as "" on the lines below, as at creation.
                aj.IdCategorieJuridique = s.IdCategorieJuridique;
                aj.IdFormeJuridique = s.IdFormeJuridique;
                aj.IdLocaliteNationalite = s.IdLocaliteNationalite;
                aj.DateDebut = s.DateDebut ?? "";
                aj.DateFin = s.DateFin ?? "";
                aj.Commentaire = s.Commentaire ?? "";
                aj.CommentaireEditorial = s.CommentaireEditorial ?? "";
                aj.IdActivitePrincipale = s.IdActivitePrincipale;
                aj.IdActiviteEdition = s.IdActiviteEdition;
                // Distinct collapses repeated ids, so each contract type or product gets one row.
                // A null set is treated as empty.
                rdc.UpdateDbSet(aj.Societe_ContratAuteur.ToList(), (s.IdTypeContratAuteurSet ?? new List<short>()).Distinct(), c => c.IdTypeContratAuteur,
                    id => new Societe_ContratAuteur { Societe_ActeurJuridique = aj, IdTypeContratAuteur = id });
                rdc.UpdateDbSet(aj.Societe_SegmentationProduit.ToList(), (s.IdProduitSet ?? new List<short>()).Distinct(), p => p.IdProduit,
                    id => new Societe_SegmentationProduit { Societe_ActeurJuridique = aj, IdProduit = id });
                // National identifiers are replaced wholesale, not matched. All stored rows are
                // queued for deletion and the incoming list is reinserted ranked from 1, so moving
                // an item in the list renumbers it.
                rdc.Societe_IdentifiantNationalActeurJuridique.DeleteAllOnSubmit(aj.Societe_IdentifiantNationalActeurJuridique.ToList());
                short rang = 0;
                foreach (var i in s.IdentifiantNationalList ?? new List<ActeurJuridiqueSignaletique.LocalIdentifiantNational>())
                    rdc.Societe_IdentifiantNationalActeurJuridique.InsertOnSubmit(new Societe_IdentifiantNationalActeurJuridique { Societe_ActeurJuridique = aj, Rang = ++rang, IdTypeIdentifiantNational = i.IdType, Identifiant = i.Identifiant ?? "" });
                aj.Predictible = s.Predictible;
                aj.PerimetreWelnolia = s.PerimetreWelnolia;
                aj.NoBtlf = s.NoBtlf;
                aj.NoBtlf_New = s.NoBtlf_New;
                // Touch is called after every change is queued and before the single submit.
                DomainGestion.Touch(aj, rdc);
                rdc.SubmitChanges("ActeurJuridique.UpdateActeurJuridiqueSignaletique");
            });
        }

        /// <summary>
        /// Returns the management view (state, status and what DomainGestion.Get adds) for one
        /// entity; nothing is written.
        /// </summary>
        public EntiteGestion GetActeurJuridiqueGestion(int idActeurJuridique)
        {
            return Run(rdc =>
            {
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                return DomainGestion.Get(EntiteReference.NewForActeurJuridique(idActeurJuridique), aj.IdEtat, aj.IdStatut, aj);
            });
        }

        /// <summary>
        /// Changes state and status together and writes one history row that records only the
        /// fields that changed.
        /// </summary>
        public void UpdateActeurJuridiqueGestion(EntiteGestion entiteGestion)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == entiteGestion.EntiteReference.Id);
                // Each flag is true when the incoming value differs from the stored byte.
                bool etat = aj.IdEtat != (byte)entiteGestion.Etat, statut = aj.IdStatut != (byte)entiteGestion.Statut;
                // When neither changed, the method returns with no history row, no Touch and no
                // submit.
                if (!etat && !statut) return;
                // An unchanged field is stored as null in the history row. For example, a changed
                // Etat with the same Statut gives a set IdEtat and a null IdStatut.
                rdc.Societe_HistoriqueActeurJuridique.InsertOnSubmit(new Societe_HistoriqueActeurJuridique
                {
                    IdActeurJuridique = aj.Id, Quand = rdc.Now, IdUtilisateur = CustomPrincipal.Current.Id,
                    IdEtat = etat ? (byte?)entiteGestion.Etat : null, IdStatut = statut ? (byte?)entiteGestion.Statut : null
                });
                aj.IdEtat = (byte)entiteGestion.Etat;
                aj.IdStatut = (byte)entiteGestion.Statut;
                DomainGestion.Touch(aj, rdc);
                rdc.SubmitChanges("ActeurJuridique.UpdateActeurJuridiqueGestion");
            });
        }

        /// <summary>
        /// Reads every relational link of the entity; nothing is written.
        /// </summary>
        public ActeurJuridiqueLienRelationnel GetActeurJuridiqueLienRelationnel(int idActeurJuridique)
        {
            return Run(rdc =>
            {
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                var data = DomainGestion.With(ActeurJuridiqueLienRelationnel.ServerCreate(idActeurJuridique), aj);
                // The entity's two link collections are concatenated into one set. Byte flags
                // become bools by comparing them with 0.
                data.LienRelationnelSet = aj.LienRelationnel_ActeurJuridique_Parent.Concat(aj.Societe_LienRelationnel)
                    .Select(l => new LienRelationnel(l.IdActeurJuridiqueParent, l.IdActeurJuridiqueEnfant)
                    {
                        IsHierarchique = l.Hierarchique != 0, IsCapitalistique = l.Capitalistique != 0, Taux = l.Taux, DateDebut = l.DateDebut
                    }).ToList();
                return data;
            });
        }

        /// <summary>Saves the links of the legal entity with its parents and children, one a pair of entities.</summary>
        public void UpdateActeurJuridiqueLienRelationnel(ActeurJuridiqueLienRelationnel acteurJuridiqueLienRelationnel)
        {
            // The right is demanded before Run.
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                // Single throws when the id matches no entity.
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == acteurJuridiqueLienRelationnel.IdActeurJuridique);
                // Links that involve neither end as this entity are dropped. Duplicate (parent,
                // child) pairs collapse to the last one given, so (3, 9) with Taux 10 and then (3,
                // 9) with Taux 25 saves one link with Taux 25.
                var liens = (acteurJuridiqueLienRelationnel.LienRelationnelSet ?? new List<LienRelationnel>())
                    .Where(l => l.IdActeurJuridiqueParent == aj.Id || l.IdActeurJuridiqueEnfant == aj.Id)
                    .GroupBy(l => Tuple.Create(l.IdActeurJuridiqueParent, l.IdActeurJuridiqueEnfant)).Select(g => g.Last()).ToList();
                // Stored and incoming links are matched on the packed pair key, and the factory
                // unpacks a key back into the two ids. For example, Key(3, 9) = 12884901897, where
                // >> 32 gives 3 and & 0xFFFFFFFF gives 9.
                rdc.UpdateDbSet(aj.LienRelationnel_ActeurJuridique_Parent.Concat(aj.Societe_LienRelationnel).ToList(), liens,
                    l => Key(l.IdActeurJuridiqueParent, l.IdActeurJuridiqueEnfant), l => Key(l.IdActeurJuridiqueParent, l.IdActeurJuridiqueEnfant),
                    key => new Societe_LienRelationnel { IdActeurJuridiqueParent = (int)(key >> 32), IdActeurJuridiqueEnfant = (int)(key & 0xFFFFFFFF) },
                    (dbL, l, rang) =>
                    {
                        // The bools go back to the byte columns as 1 or 0, the reverse of the read
                        // above.
                        dbL.Hierarchique = (byte)(l.IsHierarchique ? 1 : 0);
                        dbL.Capitalistique = (byte)(l.IsCapitalistique ? 1 : 0);
                        dbL.Taux = l.Taux;
                        dbL.DateDebut = l.DateDebut;
                        return true;
                    });
                DomainGestion.Touch(aj, rdc);
                rdc.SubmitChanges("ActeurJuridique.UpdateActeurJuridiqueLienRelationnel");
            });
        }

        /// <summary>
        /// Packs the parent id into the high 32 bits and the child id into the low 32 bits, so each
        /// ordered pair gets one long key. The uint cast stops a negative child id from
        /// sign-extending over the parent bits. For example, Key(5, 7) = 5 × 4294967296 + 7 =
        /// 21474836487.
        /// </summary>
        private static long Key(int idParent, int idEnfant) => ((long)idParent << 32) | (uint)idEnfant;

        /// <summary>What keeps the legal entity from being deleted (empty when nothing does).</summary>
        public string GetActeurJuridiqueDeletionImpact(int idActeurJuridique)
        {
            // Only counts rows; nothing is changed.
            return Run(rdc =>
            {
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                var dc = aj.Societe_DepartementCommercial;
                // Each entry is one kind of dependent row with its count. Optional parts that are
                // null count 0, and the ISBN entry adds the entity's own attributions to those
                // where it is the recipient.
                return ContactDomainService.ImpactText(new Dictionary<string, int>
                {
                    { "marque(s)", aj.Societe_Marque.Count },
                    { "département(s) éditorial(aux)", aj.Societe_DepartementEditorial.Count },
                    { "département commercial explicite", dc != null && dc.Visible != 0 ? 1 : 0 },
                    { "lien(s) de commercialisation", dc == null ? 0 : dc.Commercialisation_Lien.Count },
                    { "lien(s) de commercialisation par un diffuseur ou distributeur", aj.Commercialisation_Commercialisable == null ? 0 : aj.Commercialisation_Commercialisable.Commercialisation_LienHierarchie.Count },
                    { "enregistrement(s) distribué(s)", dc == null ? 0 : dc.Enregistrement_Distribution.Count },
                    { "enregistrement(s) (origine du contenu)", aj.Enregistrement_Fiche.Count },
                    { "enregistrement(s) (propriétaire)", aj.Fiche_ActeurJuridique_Proprietaire.Count },
                    { "série(s)", aj.Serie_Serie.Count },
                    { "attribution(s) de segment ISBN", aj.Velralor_AttributionSegmentISBN.Count + aj.AttributionSegmentISBN_ActeurJuridique_Destinataire.Count },
                    { "lien(s) de contact", aj.Contact_Contactable == null ? 0 : aj.Contact_Contactable.Contact_Lien.Count },
                    { "adresse(s)", aj.MoyenDeLiaison_Adressable == null ? 0 : aj.MoyenDeLiaison_Adressable.MoyenDeLiaison_Adresse.Count },
                });
            });
        }

        /// <summary>
        /// Returns false when the password does not match the current user, with nothing queued.
        /// Otherwise it queues the entity's own dependent rows and the entity, submits once and
        /// returns true.
        /// </summary>
        public bool DeleteActeurJuridique(int idActeurJuridique, string password)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            return Run(rdc =>
            {
                // The password check runs inside the context, after the role demand.
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                // Each appellation's labels are queued before the appellation itself, the same
                // order used for dropped appellations in the update.
                foreach (var a in aj.Societe_AppellationActeurJuridique.ToList())
                {
                    rdc.Societe_LibelleActeurJuridique.DeleteAllOnSubmit(a.Societe_LibelleActeurJuridique.ToList());
                    rdc.Societe_AppellationActeurJuridique.DeleteOnSubmit(a);
                }
                rdc.Societe_IdentifiantNationalActeurJuridique.DeleteAllOnSubmit(aj.Societe_IdentifiantNationalActeurJuridique.ToList());
                rdc.Societe_ContratAuteur.DeleteAllOnSubmit(aj.Societe_ContratAuteur.ToList());
                rdc.Societe_SegmentationProduit.DeleteAllOnSubmit(aj.Societe_SegmentationProduit.ToList());
                // Both link collections are cleared, as they were concatenated on read.
                rdc.Societe_LienRelationnel.DeleteAllOnSubmit(aj.Societe_LienRelationnel.ToList());
                rdc.Societe_LienRelationnel.DeleteAllOnSubmit(aj.LienRelationnel_ActeurJuridique_Parent.ToList());
                rdc.Societe_GestionActeurJuridique.DeleteAllOnSubmit(aj.Societe_GestionActeurJuridique.ToList());
                rdc.Societe_GestionLockActeurJuridique.DeleteAllOnSubmit(aj.Societe_GestionLockActeurJuridique.ToList());
                rdc.Societe_HistoriqueActeurJuridique.DeleteAllOnSubmit(aj.Societe_HistoriqueActeurJuridique.ToList());
                // The inherited marketing links it takes or leaves explicitly go with it (its own links keep it, see the impact).
                if (aj.Commercialisation_Commercialisable != null)
                    rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(aj.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.ToList());
                // Buy-out records are kept with this end set to null, so the other party's record
                // survives the deletion.
                foreach (var r in aj.Societe_RachatMarque.ToList()) r.IdActeurJuridiqueDst = null;
                foreach (var r in aj.RachatMarque_ActeurJuridique_Src.ToList()) r.IdActeurJuridiqueSrc = null;
                // The helper only queues the department's deletion; this method's SubmitChanges
                // writes it.
                if (aj.Societe_DepartementCommercial != null) DeleteDepartementCommercial(aj.Societe_DepartementCommercial, rdc);
                // The entity itself is queued last, after all its dependents.
                rdc.Societe_ActeurJuridique.DeleteOnSubmit(aj);
                rdc.SubmitChanges("ActeurJuridique.DeleteActeurJuridique");
                return true;
            });
        }

        #endregion

        #region Brand buy-out

        /// <summary>What buying the brand would change; no buy-out object when the entity owns it already.</summary>
        public RachatMarqueImpact GetActeurJuridiqueRachatMarqueImpact(int idActeurJuridique, int idMarque)
        {
            // Builds the preview from the brand's current state; nothing is written.
            return Run(rdc =>
            {
                // The seller is the brand's current owner.
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                var vendeur = m.IdActeurJuridiqueProprietaire;
                // Labels are looked up per entity id, and the first label of the seller is shown.
                var libelles = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(new[] { vendeur }, rdc);
                var impact = new RachatMarqueImpact
                {
                    Marque = IdLibelle.New(idMarque, MarqueDataService.GetFormeLongueReferenceActive(idMarque, rdc)),
                    ActeurJuridiqueVendeur = IdLibelle.New(vendeur, libelles[vendeur][0]),
                    SegmentISBNList = m.Societe_LienMarqueSegmentISBN.Select(l => l.Velralor_SegmentISBN.Affichage).ToList(),
                };
                // When the buyer already owns the brand, only this message is set:
                // ActeurJuridiqueRachatMarque and the conflict list stay unset.
                if (vendeur == idActeurJuridique)
                {
                    impact.ImpactMessage = "La marque appartient déjà à cet acteur juridique.";
                    return impact;
                }
                impact.ActeurJuridiqueRachatMarque = DomainGestion.With(new ActeurJuridiqueRachatMarque(idActeurJuridique, idMarque), m);
                // The contacts linked to the brand's owner entity, that is, the seller.
                var contactsVendeur = ContactIds(m.Societe_ActeurJuridique.Contact_Contactable);
                // Keeps the brand's contact links whose contact is also a seller contact. Distinct
                // lists a contact linked twice to the brand only once. A brand without a
                // contactable part gives an empty list.
                impact.ConflictingContactList = (m.Contact_Contactable == null ? new List<Contact_Lien>() : m.Contact_Contactable.Contact_Lien.ToList())
                    .Where(l => contactsVendeur.Contains(l.IdContact)).Select(l => l.Contact_Contact).Distinct()
                    .Select(c => IdLibelle.New(c.Id, DataServices.ContactDataService.NewEntiteReferenceLibelle(c).Libelle)).ToList();
                // The ISBN count reuses the list built above, and the contact count reuses the
                // conflict list, so the text agrees with the returned lists.
                impact.ImpactMessage = ContactDomainService.ImpactText(new Dictionary<string, int>
                {
                    { "segment(s) ISBN suivent la marque", impact.SegmentISBNList.Count },
                    { "adresse(s) héritée(s) du vendeur perdue(s)", m.MoyenDeLiaison_Adressable == null ? 0 : m.MoyenDeLiaison_Adressable.MoyenDeLiaison_HeritageAdresse.Count },
                    { "lien(s) de commercialisation hérité(s) du vendeur perdu(s)", m.Commercialisation_Commercialisable == null ? 0 : m.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.Count },
                    { "contact(s) également contact(s) du vendeur", impact.ConflictingContactList.Count },
                });
                return impact;
            });
        }

        /// <summary>
        /// Gives the set of contact ids linked to a contactable part. A null part gives an empty
        /// set, and repeated links collapse to one id.
        /// </summary>
        private static HashSet<int> ContactIds(Contact_Contactable contactable)
        {
            return new HashSet<int>(contactable == null ? new int[0] : contactable.Contact_Lien.Select(l => l.IdContact).ToArray());
        }

        /// <summary>Gives the brand to the buyer (its editorial department and what it inherited from the seller dropped) and records the buy-out.</summary>
        public bool ApplyActeurJuridiqueRachatMarque(ActeurJuridiqueRachatMarque acteurJuridiqueRachatMarque)
        {
            // The right is demanded before Run.
            CustomPrincipal.DemandRole(SocieteEcriture);
            return Run(rdc =>
            {
                // A wrong password returns false with nothing queued.
                if (!IsCurrentUserPassword(acteurJuridiqueRachatMarque.Password, rdc))
                    return false;
                var m = rdc.Societe_Marque.Single(x => x.Id == acteurJuridiqueRachatMarque.IdMarque);
                var src = m.IdActeurJuridiqueProprietaire;
                var dst = acteurJuridiqueRachatMarque.IdActeurJuridique;
                // The buyer already owns the brand, so true is returned without a buy-out record
                // or any change.
                if (src == dst) return true;
                // Both labels are fetched at once, and the first label of each party is written
                // into the record.
                var libelles = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(new[] { src, dst }, rdc);
                // The record stores the parties' and brand's names and the ISBN segments as they
                // are at the time of the buy-out, alongside the ids.
                rdc.Societe_RachatMarque.InsertOnSubmit(new Societe_RachatMarque
                {
                    IdActeurJuridiqueSrc = src, IdActeurJuridiqueDst = dst, IdMarque = m.Id, Date = rdc.Now,
                    Details = Societe_RachatMarque.CreateDetailsXml(src, libelles[src][0], dst, libelles[dst][0], m.Id,
                        MarqueDataService.GetFormeLongueReferenceActive(m.Id, rdc), m.Societe_LienMarqueSegmentISBN.Select(l => l.Velralor_SegmentISBN.Affichage).ToList())
                });
                // The buyer is loaded and set through the navigation property; Single throws when
                // no entity has that id.
                m.Societe_ActeurJuridique = rdc.Societe_ActeurJuridique.Single(x => x.Id == dst);
                // The brand leaves its editorial department, which the seller side held.
                m.Societe_DepartementEditorial = null;
                // The seller-inherited addresses and marketing links removed here are the ones
                // counted as lost in the impact preview.
                if (m.MoyenDeLiaison_Adressable != null)
                    rdc.MoyenDeLiaison_HeritageAdresse.DeleteAllOnSubmit(m.MoyenDeLiaison_Adressable.MoyenDeLiaison_HeritageAdresse.ToList());
                if (m.Commercialisation_Commercialisable != null)
                    rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(m.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.ToList());
                // The brand is touched, not the buyer or seller entities.
                DomainGestion.Touch(m, rdc);
                rdc.SubmitChanges("ActeurJuridique.ApplyActeurJuridiqueRachatMarque");
                return true;
            });
        }

        #endregion

        #region Commercial department (its id is its legal entity's)

        /// <summary>Makes the legal entity's commercial department explicit, creating it when there is none.</summary>
        public void CreateDepartementCommercial(int idActeurJuridique, int version)
        {
            // The right is demanded before Run.
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == idActeurJuridique);
                var dc = aj.Societe_DepartementCommercial;
                // With no department, a new row is keyed by the entity through the navigation
                // property and gets empty strings and creation stamps. An existing row is touched
                // instead. Either way, Visible becomes 1.
                if (dc == null)
                {
                    dc = new Societe_DepartementCommercial
                    {
                        Societe_ActeurJuridique = aj, CnufDistributeur = "", DateDebut = "", Commentaire = "", CommentaireEditorial = "",
                        QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id
                    };
                    rdc.Societe_DepartementCommercial.InsertOnSubmit(dc);
                }
                else
                {
                    DomainGestion.Touch(dc, rdc);
                }
                dc.Visible = 1;
                rdc.SubmitChanges("ActeurJuridique.CreateDepartementCommercial");
            });
        }

        public DepartementCommercialSignaletique GetDepartementCommercialSignaletique(int idDepartementCommercial)
        {
            return Run(rdc =>
            {
                // The department is looked up by IdActeurJuridique, because its id is its legal
                // entity's id.
                var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == idDepartementCommercial);
                var s = DomainGestion.With(DepartementCommercialSignaletique.ServerCreate(idDepartementCommercial), dc);
                s.Predictible = dc.Predictible;
                // Tells the client whether the owning entity's nationality is Canada.
                s._AjIsNationaliteCanada = dc.Societe_ActeurJuridique.IdLocaliteNationalite == Localite.IdCanada;
                s.NoBtlf = dc.NoBtlf;
                // The stored short is cast to the enum here and cast back in the update.
                s.ActivitéDépartementCommercial = (ActivitéDépartementCommercial)dc.IdActiviteDepartementCommercial;
                return s;
            });
        }

        /// <summary>
        /// Updates the three department columns and touches the row before submitting.
        /// </summary>
        public void UpdateDepartementCommercialSignaletique(DepartementCommercialSignaletique departementCommercialSignaletique)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                var s = departementCommercialSignaletique;
                // Single throws when no department has this id.
                var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == s.IdDepartementCommercial);
                dc.Predictible = s.Predictible;
                dc.NoBtlf = s.NoBtlf;
                dc.IdActiviteDepartementCommercial = (short)s.ActivitéDépartementCommercial;
                DomainGestion.Touch(dc, rdc);
                rdc.SubmitChanges("ActeurJuridique.UpdateDepartementCommercialSignaletique");
            });
        }

        /// <summary>
        /// Counts the department's dependent rows for the deletion warning; optional parts that are
        /// null count 0.
        /// </summary>
        public string GetDepartementCommercialDeletionImpact(int idDepartementCommercial)
        {
            return Run(rdc =>
            {
                var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == idDepartementCommercial);
                return ContactDomainService.ImpactText(new Dictionary<string, int>
                {
                    { "lien(s) de commercialisation", dc.Commercialisation_Lien.Count },
                    { "enregistrement(s) distribué(s)", dc.Enregistrement_Distribution.Count },
                    { "mouvement(s) DILICOM", dc.ImportsDILICOM_MouvementArticle.Count },
                    { "fichier(s) ONIX", dc.ImportsFichiers_FichierONIX.Count },
                    { "lien(s) de contact", dc.Contact_Contactable == null ? 0 : dc.Contact_Contactable.Contact_Lien.Count },
                    { "adresse(s)", dc.MoyenDeLiaison_Adressable == null ? 0 : dc.MoyenDeLiaison_Adressable.MoyenDeLiaison_Adresse.Count },
                });
            });
        }

        /// <summary>
        /// Returns false on a wrong password; otherwise it queues the department through the
        /// helper, submits and returns true.
        /// </summary>
        public bool DeleteDepartementCommercial(int idDepartementCommercial, string password)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            return Run(rdc =>
            {
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                DeleteDepartementCommercial(rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == idDepartementCommercial), rdc);
                rdc.SubmitChanges("ActeurJuridique.DeleteDepartementCommercial");
                return true;
            });
        }

        /// <summary>
        /// Queues the department's management and lock rows and then the department, without
        /// submitting. DeleteActeurJuridique and the public overload each submit after calling it.
        /// </summary>
        private static void DeleteDepartementCommercial(Societe_DepartementCommercial dc, RefonteDataContext rdc)
        {
            rdc.Societe_GestionDepartementCommercial.DeleteAllOnSubmit(dc.Societe_GestionDepartementCommercial.ToList());
            rdc.Societe_GestionLockDepartementCommercial.DeleteAllOnSubmit(dc.Societe_GestionLockDepartementCommercial.ToList());
            rdc.Societe_DepartementCommercial.DeleteOnSubmit(dc);
        }

        #endregion

        #region Editorial department

        /// <summary>
        /// Reads the editorial department's card with the same appellation ordering as the legal
        /// entity's: open appellations first, then DateDebut descending.
        /// </summary>
        public DepartementEditorialSignaletique GetDepartementEditorialSignaletique(int idDepartementEditorial)
        {
            return Run(rdc =>
            {
                // Single throws when no editorial department has this id.
                var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == idDepartementEditorial);
                var s = DomainGestion.With(DepartementEditorialSignaletique.ServerCreate(idDepartementEditorial), de);
                s.AppellationList = de.Societe_AppellationDepartementEditorial.OrderBy(a => a.DateFin != "").ThenByDescending(a => a.DateDebut)
                    .Select(a => Appellations.New(a.Id, a.FormeClassement, a.DateDebut, a.DateFin,
                        a.Societe_LibelleDepartementEditorial.Select(l => Appellations.NewLibelle(l.Id, l.IdTypeLibelle, l.FormeLongue, null, l.IdLocalitePays)))).ToList();
                s.DateDebut = de.DateDebut;
                s.CnufEditeur = de.CnufEditeur;
                s.Commentaire = de.Commentaire;
                s.CommentaireEditorial = de.CommentaireEditorial;
                return s;
            });
        }

        /// <summary>
        /// Writes the editorial department's appellations, labels and columns with the same
        /// matching as the legal entity's update.
        /// </summary>
        public void UpdateDepartementEditorialSignaletique(DepartementEditorialSignaletique departementEditorialSignaletique)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            Run(rdc =>
            {
                var s = departementEditorialSignaletique;
                var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == s.IdDepartementEditorial);
                // A dropped appellation goes with its labels (NO ACTION foreign keys), as on deletion.
                foreach (var dbA in de.Societe_AppellationDepartementEditorial.Where(a => s.AppellationList == null || !s.AppellationList.Any(x => x.Id == a.Id)).ToList())
                    rdc.Societe_LibelleDepartementEditorial.DeleteAllOnSubmit(dbA.Societe_LibelleDepartementEditorial.ToList());
                // Matched on Id; new appellations and labels are attached to their parents through
                // navigation properties.
                rdc.UpdateDbRecords(de.Societe_AppellationDepartementEditorial.ToList(), s.AppellationList, a => a.Id, a => a.Id,
                    () => new Societe_AppellationDepartementEditorial { Societe_DepartementEditorial = de },
                    (dbA, a) =>
                    {
                        Appellations.Set(a, v => dbA.FormeClassement = v, v => dbA.DateDebut = v, v => dbA.DateFin = v);
                        rdc.UpdateDbRecords(dbA.Societe_LibelleDepartementEditorial.ToList(), a.LibelleList, l => l.Id, l => l.Id,
                            () => new Societe_LibelleDepartementEditorial { Societe_AppellationDepartementEditorial = dbA },
                            (dbL, l) => { dbL.IdTypeLibelle = l.IdTypeLibelle; dbL.FormeLongue = l.FormeLongue ?? ""; dbL.IdLocalitePays = l.IdLocalitePays; return true; });
                        return true;
                    });
                // Null strings are stored as "".
                de.DateDebut = s.DateDebut ?? "";
                de.CnufEditeur = s.CnufEditeur ?? "";
                de.Commentaire = s.Commentaire ?? "";
                de.CommentaireEditorial = s.CommentaireEditorial ?? "";
                // Touch follows all queued changes and comes before the single submit.
                DomainGestion.Touch(de, rdc);
                rdc.SubmitChanges("ActeurJuridique.UpdateDepartementEditorialSignaletique");
            });
        }

        /// <summary>
        /// Counts brands, contact links and addresses; optional parts that are null count 0.
        /// </summary>
        public string GetDepartementEditorialDeletionImpact(int idDepartementEditorial)
        {
            return Run(rdc =>
            {
                var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == idDepartementEditorial);
                return ContactDomainService.ImpactText(new Dictionary<string, int>
                {
                    { "marque(s)", de.Societe_Marque.Count },
                    { "lien(s) de contact", de.Contact_Contactable == null ? 0 : de.Contact_Contactable.Contact_Lien.Count },
                    { "adresse(s)", de.MoyenDeLiaison_Adressable == null ? 0 : de.MoyenDeLiaison_Adressable.MoyenDeLiaison_Adresse.Count },
                });
            });
        }

        /// <summary>
        /// Returns false on a wrong password; otherwise it queues the department's rows, submits
        /// once and returns true.
        /// </summary>
        public bool DeleteDepartementEditorial(int idDepartementEditorial, string password)
        {
            CustomPrincipal.DemandRole(SocieteEcriture);
            return Run(rdc =>
            {
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == idDepartementEditorial);
                // Labels are queued before their appellation, as for the legal entity.
                foreach (var a in de.Societe_AppellationDepartementEditorial.ToList())
                {
                    rdc.Societe_LibelleDepartementEditorial.DeleteAllOnSubmit(a.Societe_LibelleDepartementEditorial.ToList());
                    rdc.Societe_AppellationDepartementEditorial.DeleteOnSubmit(a);
                }
                rdc.Societe_GestionDepartementEditorial.DeleteAllOnSubmit(de.Societe_GestionDepartementEditorial.ToList());
                rdc.Societe_GestionLockDepartementEditorial.DeleteAllOnSubmit(de.Societe_GestionLockDepartementEditorial.ToList());
                // The department row is queued last, after its appellations and management rows.
                rdc.Societe_DepartementEditorial.DeleteOnSubmit(de);
                rdc.SubmitChanges("ActeurJuridique.DeleteDepartementEditorial");
                return true;
            });
        }

        #endregion
    }
}
