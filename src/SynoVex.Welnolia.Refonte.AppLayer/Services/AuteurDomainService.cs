/*
 * Keeps authors: each Auteur_Auteur row is tied through a join row to a person, a corporate body
 * or a congress, and Reservoir finds that record for reads and for TouchReservoir. Public write
 * methods demand the author write role, work inside Run on the data context rdc, queue inserts,
 * changes and deletions, and commit with SubmitChanges tagged by operation. A merge starts with
 * GetAuteurMerge, whose checks come from MergeConflicts. UpdateAuteurMerge then either moves
 * everything with MoveAll and the MoveUsages overloads and removes the other author with Delete,
 * or only hands works over with MoveOeuvres. DeleteAuteur and the merge share Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Authors whatever their kind: creation, information, links, indexation, merge, subject sharing, deletion, grouped state change.</summary>
    public class AuteurDomainService : ServiceBase, IAuteurDomainService
    {
        #region Creation

        public EntiteReference CreatePersonneForme(PersonneFormeData personneFormeData)
        {
            // The role check runs before Run, so a caller without author write rights changes
            // nothing in the database.
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            return Run(rdc =>
            {
                // The new person starts as proposed, active, from Welnolia, linked only on the
                // Welnolia side, with an undetermined subject use and the current user as creator.
                var p = new Personne_Personne { IdEmploiMatiere = EmploiMatiere.IdIndéterminé, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
                p.IdEtat = (byte)Etat.Propose; p.IdStatut = (byte)Statut.Actif; p.IdSource = (byte)Source.Welnolia; p.NiveauLiaisonObvoLio = (byte)NiveauLiaisonObvoLio.WelnoliaUniquement; p.IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia;
                rdc.Personne_Personne.InsertOnSubmit(p);
                // The form points to p as an object rather than by id, because p has no id until
                // SubmitChanges writes it. Its authority form is rank 1, and the name fields plus
                // the XML body both come from personneFormeData.
                rdc.Personne_Forme.InsertOnSubmit(new Personne_Forme
                {
                    Personne_Personne = p, IdTypeForme = TypeForme.IdAutorite, RangForme = 1,
                    IdTypeNom = personneFormeData.IdTypeNom, IdFormeNom = personneFormeData.IdFormeNom, IdLangueForme = personneFormeData.IdLangueFormeNom,
                    Forme = AuteurFormeXml.PersonneToXml(personneFormeData)
                });
                // NewAuteur only queues the author row. The join row ties author and person as
                // objects, so the single SubmitChanges below writes person, form, author and link
                // together.
                var a = NewAuteur(Categorie.IdPersonnePhysique, rdc);
                rdc.Auteur_AuteurPersonne.InsertOnSubmit(new Auteur_AuteurPersonne { Auteur_Auteur = a, Personne_Personne = p });
                rdc.SubmitChanges("Auteur.CreatePersonneForme");
                // a.Id is read after SubmitChanges, once the author row has been written.
                return EntiteReference.NewForAuteur(a.Id);
            });
        }

        public EntiteReference CreateCollectiviteForme(CollectiviteFormeData collectiviteFormeData)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            return Run(rdc =>
            {
                // Same starting values as a new person. The body's form carries no name type, name
                // form or language fields; all of its content goes into the XML.
                var c = new Collectivite_Collectivite { IdEmploiMatiere = EmploiMatiere.IdIndéterminé, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
                c.IdEtat = (byte)Etat.Propose; c.IdStatut = (byte)Statut.Actif; c.IdSource = (byte)Source.Welnolia; c.NiveauLiaisonObvoLio = (byte)NiveauLiaisonObvoLio.WelnoliaUniquement; c.IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia;
                rdc.Collectivite_Collectivite.InsertOnSubmit(c);
                rdc.Collectivite_Forme.InsertOnSubmit(new Collectivite_Forme
                {
                    Collectivite_Collectivite = c, IdTypeForme = TypeForme.IdAutorite, RangForme = 1,
                    Forme = AuteurFormeXml.CollectiviteToXml(collectiviteFormeData)
                });
                var a = NewAuteur(Categorie.IdCollectivite, rdc);
                rdc.Auteur_AuteurCollectivite.InsertOnSubmit(new Auteur_AuteurCollectivite { Auteur_Auteur = a, Collectivite_Collectivite = c });
                rdc.SubmitChanges("Auteur.CreateCollectiviteForme");
                return EntiteReference.NewForAuteur(a.Id);
            });
        }

        public EntiteReference CreateCongresForme(CongresFormeData congresFormeData)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            return Run(rdc =>
            {
                // Unlike persons and bodies, a congress gets no subject use value here.
                var c = new Congres_Congres { QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
                c.IdEtat = (byte)Etat.Propose; c.IdStatut = (byte)Statut.Actif; c.IdSource = (byte)Source.Welnolia; c.NiveauLiaisonObvoLio = (byte)NiveauLiaisonObvoLio.WelnoliaUniquement; c.IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia;
                rdc.Congres_Congres.InsertOnSubmit(c);
                rdc.Congres_Forme.InsertOnSubmit(new Congres_Forme
                {
                    Congres_Congres = c, IdTypeForme = TypeForme.IdAutorite, RangForme = 1,
                    Forme = AuteurFormeXml.CollectiviteToXml(congresFormeData, congresFormeData.Congres)
                });
                var a = NewAuteur(Categorie.IdCongres, rdc);
                rdc.Auteur_AuteurCongres.InsertOnSubmit(new Auteur_AuteurCongres { Auteur_Auteur = a, Congres_Congres = c });
                rdc.SubmitChanges("Auteur.CreateCongresForme");
                return EntiteReference.NewForAuteur(a.Id);
            });
        }

        /// <summary>
        /// Callers must tie the returned row to its person, body or congress and submit it
        /// themselves. NoteBiographique and PhotoMimeType start as empty strings, and
        /// UpdateAuteurInformation also stores "" in place of null for them, so this code never
        /// writes null to either.
        /// </summary>
        internal static Auteur_Auteur NewAuteur(byte idCategorie, RefonteDataContext rdc)
        {
            var a = new Auteur_Auteur { IdCategorie = idCategorie, NoteBiographique = "", PhotoMimeType = "" };
            rdc.Auteur_Auteur.InsertOnSubmit(a);
            return a;
        }

        #endregion

        #region Information, links, indexation

        public AuteurInformation GetAuteurInformation(int idAuteur)
        {
            return Run(rdc =>
            {
                // Single throws when no author has this id, and so do the other methods below that
                // look up an author this way.
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                var info = AuteurInformation.ServerCreate(idAuteur);
                var reservoir = Reservoir(a);
                // Management data is taken from the person, body or congress only when Reservoir
                // finds one; otherwise info is returned without it.
                if (reservoir != null) DomainGestion.With(info, reservoir);
                info.NoteBiographique = a.NoteBiographique;
                info.PhotoBinary = a.PhotoBinary;
                info.PhotoMimeType = a.PhotoMimeType;
                // Distinctions and prizes are listed by row id, so the client sees them in the
                // order the rows were created.
                foreach (var d in a.Auteur_DistinctionObtenue.OrderBy(d => d.Id))
                {
                    var distinction = AuteurDistinction.ServerCreate(d.Id);
                    distinction.Nom = d.Nom;
                    distinction.IdDistinctionHonorifique = d.IdDistinctionHonorifique;
                    info.DistinctionsObtenues.Add(distinction);
                }
                foreach (var p in a.Auteur_PrixLitteraireObtenu.OrderBy(p => p.Id))
                {
                    var prix = AuteurPrixLitteraire.ServerCreate(p.Id);
                    prix.IdPrixLitteraire = p.IdPrixLitteraire;
                    prix.IdPrixLitteraireCode = p.IdPrixLitteraireCode;
                    prix.Nom = p.Nom;
                    prix.DateAttribution = p.DateAttribution;
                    prix.IdPays = p.IdPays;
                    info.PrixLitterairesObtenus.Add(prix);
                }
                return info;
            });
        }

        public void UpdateAuteurInformation(AuteurInformation auteurInformation)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == auteurInformation.IdAuteur);
                // Null text from the client is stored as an empty string. The photo bytes are
                // stored as given, null included.
                a.NoteBiographique = auteurInformation.NoteBiographique ?? "";
                a.PhotoBinary = auteurInformation.PhotoBinary;
                a.PhotoMimeType = auteurInformation.PhotoMimeType ?? "";
                // The factory ties each row UpdateDbRecords creates to this author, and both key
                // selectors match client items to rows by Id. The update lambda returns true after
                // copying the fields.
                rdc.UpdateDbRecords(a.Auteur_DistinctionObtenue.ToList(), auteurInformation.DistinctionsObtenues, d => d.Id, d => d.Id,
                    () => new Auteur_DistinctionObtenue { Auteur_Auteur = a },
                    (dbD, d) => { dbD.Nom = d.Nom ?? ""; dbD.IdDistinctionHonorifique = d.IdDistinctionHonorifique; return true; });
                rdc.UpdateDbRecords(a.Auteur_PrixLitteraireObtenu.ToList(), auteurInformation.PrixLitterairesObtenus, p => p.Id, p => p.Id,
                    () => new Auteur_PrixLitteraireObtenu { Auteur_Auteur = a },
                    (dbP, p) =>
                    {
                        dbP.IdPrixLitteraire = p.IdPrixLitteraire;
                        dbP.IdPrixLitteraireCode = p.IdPrixLitteraireCode;
                        dbP.Nom = p.Nom ?? "";
                        // A missing award date is stored as "", so a null date sent here reads
                        // back from GetAuteurInformation as an empty string.
                        dbP.DateAttribution = p.DateAttribution ?? "";
                        dbP.IdPays = p.IdPays;
                        return true;
                    });
                TouchReservoir(a, rdc);
                rdc.SubmitChanges("Auteur.UpdateAuteurInformation");
            });
        }

        public AuteurLiens GetAuteurLiens(int idAuteur)
        {
            return Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                var liens = AuteurLiens.ServerCreate(idAuteur);
                var reservoir = Reservoir(a);
                if (reservoir != null) DomainGestion.With(liens, reservoir);
                // Links are listed by their type's rank, then by id, so links of the same type
                // keep their creation order.
                var dbLiens = a.Auteur_Liaison.OrderBy(l => l.Auteur_TypeLiaison.Rang).ThenBy(l => l.Id).ToList();
                // The authority forms of every linked author are fetched in one call, over
                // distinct ids, rather than once per link.
                var formes = AuteurDataService.GetFormesAutorites(dbLiens.Select(l => l.IdAuteurLie).Distinct().ToList(), true, rdc, false);
                foreach (var l in dbLiens)
                {
                    AuteurDataService.FormeAutorite forme;
                    // When no form is found, forme stays null. The link is still listed, with
                    // category 0 and empty labels.
                    formes.TryGetValue(l.IdAuteurLie, out forme);
                    liens.Liens.Add(new AuteurLien(l.Id, l.IdAuteurLie, l.IdTypeLiaison, l.IdSource)
                    {
                        FormeAutorite = new FormeBaseData(null, forme == null ? (byte)0 : forme.IdCategorie, l.IdSource) { LibelleTete = forme == null ? "" : forme.Libelle, FormeAuLong = forme == null ? "" : forme.Libelle }
                    });
                }
                return liens;
            });
        }

        /// <summary>Saves the author's links; each link made or dropped makes or drops its inverse on the linked author.</summary>
        public void UpdateAuteurLiens(AuteurLiens auteurLiens)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == auteurLiens.IdAuteur);
                // Maps each link type to its inverse. A type with no IdInverse is its own inverse,
                // so a type 5 with no inverse maps to 5 and the linked author gets the same type
                // back.
                var inverses = rdc.Auteur_TypeLiaison.ToDictionary(t => t.Id, t => t.IdInverse ?? t.Id);
                // This snapshot must be taken before UpdateDbRecords changes the rows; taken
                // afterwards it would equal the new state and no inverse would change.
                var before = a.Auteur_Liaison.Select(l => Tuple.Create(l.IdAuteurLie, l.IdTypeLiaison)).ToList();
                rdc.UpdateDbRecords(a.Auteur_Liaison.ToList(), auteurLiens.Liens, l => l.Id, l => l.Id,
                    () => new Auteur_Liaison { Auteur_Auteur = a },
                    (dbL, l) => { dbL.IdAuteurLie = l.IdAuteurLie; dbL.IdTypeLiaison = l.IdTypeLiaison; dbL.IdSource = l.IdSource; return true; });
                var after = auteurLiens.Liens.Select(l => Tuple.Create(l.IdAuteurLie, l.IdTypeLiaison)).ToList();
                // Except compares (linked author, type) tuples by value and drops duplicates. With
                // before {(7,2)} and after {(7,3)}, the loop below deletes author 7's link back to
                // this author of type inverse(2), and the next loop adds one of type inverse(3).
                foreach (var removed in before.Except(after))
                {
                    var inverse = inverses[removed.Item2];
                    rdc.Auteur_Liaison.DeleteAllOnSubmit(rdc.Auteur_Liaison.Where(l => l.IdAuteur == removed.Item1 && l.IdAuteurLie == a.Id && l.IdTypeLiaison == inverse));
                }
                foreach (var added in after.Except(before))
                {
                    var inverse = inverses[added.Item2];
                    // The inverse is inserted only when the linked author does not already hold
                    // it, so saving the same links twice adds no second row. It is always marked
                    // as a Welnolia link, whatever the source of the link it mirrors.
                    if (!rdc.Auteur_Liaison.Any(l => l.IdAuteur == added.Item1 && l.IdAuteurLie == a.Id && l.IdTypeLiaison == inverse))
                        rdc.Auteur_Liaison.InsertOnSubmit(new Auteur_Liaison { IdAuteur = added.Item1, IdAuteurLie = a.Id, IdTypeLiaison = inverse, IdSource = (byte)Source.Welnolia });
                }
                TouchReservoir(a, rdc);
                rdc.SubmitChanges("Auteur.UpdateAuteurLiens");
            });
        }

        public AuteurIndexationData GetIndexationData(int idAuteur)
        {
            return Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                var data = new AuteurIndexationData
                {
                    IdTheme = a.Auteur_LiaisonTheme.OrderBy(t => t.Rang).Select(t => t.IdTheme).ToList(),
                    Dewey = a.Auteur_LiaisonDewey.OrderBy(d => d.Rang).Select(d => new LienDewey
                    {
                        IdDewey = d.IdDewey,
                        IdNotationGeographique = d.IdNotationGeographique,
                        OeuvreOuCritique = LienDeweyUtils.OCFromDb(d.OeuvreOuCritique),
                        CodePaysLitterature = d.CodePaysLitterature
                    }).ToList()
                };
                var reservoir = Reservoir(a);
                // Here the value DomainGestion.With returns is the result, not the data object
                // itself.
                return reservoir == null ? data : DomainGestion.With(data, reservoir);
            });
        }

        public void UpdateIndexationData(int idAuteur, AuteurIndexationData indexationData)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                // A null theme list counts as empty, so every theme row of the author is dropped.
                // Duplicate theme ids are collapsed by Distinct before UpdateDbSet matches rows by
                // theme id, and each kept row gets the rank UpdateDbSet passes in.
                rdc.UpdateDbSet(a.Auteur_LiaisonTheme.ToList(), (indexationData.IdTheme ?? new List<int>()).Distinct(), t => t.IdTheme, t => t,
                    id => new Auteur_LiaisonTheme { Auteur_Auteur = a, IdTheme = id },
                    (dbT, id, rang) => { dbT.Rang = (byte)rang; return true; });
                // Dewey entries are deduplicated on the DeweyKey tuple, keeping the first of each,
                // so two entries that differ only in CodePaysLitterature count as one.
                var deweys = (indexationData.Dewey ?? new List<LienDewey>()).GroupBy(DeweyKey).Select(g => g.First()).ToList();
                // Rows whose key is no longer sent are deleted. ToList fixes the set before it is
                // handed to DeleteAllOnSubmit.
                rdc.Auteur_LiaisonDewey.DeleteAllOnSubmit(a.Auteur_LiaisonDewey.Where(d => !deweys.Any(x => DeweyKey(x).Equals(DeweyKey(d)))).ToList());
                byte rangDewey = 0;
                foreach (var d in deweys)
                {
                    // Rows queued for deletion above have keys absent from deweys, so this lookup
                    // only finds rows that stay.
                    var dbD = a.Auteur_LiaisonDewey.FirstOrDefault(x => DeweyKey(x).Equals(DeweyKey(d)));
                    if (dbD == null)
                    {
                        dbD = new Auteur_LiaisonDewey { Auteur_Auteur = a, IdDewey = d.IdDewey, IdNotationGeographique = d.IdNotationGeographique, OeuvreOuCritique = LienDeweyUtils.OCToDb(d.OeuvreOuCritique) };
                        rdc.Auteur_LiaisonDewey.InsertOnSubmit(dbD);
                    }
                    // Ranks restart at 1 and follow the client's order: three entries get 1, 2 and
                    // 3. CodePaysLitterature is not part of the key, so it is updated in place.
                    dbD.Rang = ++rangDewey;
                    dbD.CodePaysLitterature = d.CodePaysLitterature;
                }
                TouchReservoir(a, rdc);
                rdc.SubmitChanges("Auteur.UpdateIndexationData");
            });
        }

        /// <summary>
        /// Both overloads build the same tuple, converting the work-or-criticism value with OCToDb,
        /// so client items and rows compare equal when they name the same Dewey link.
        /// </summary>
        private static Tuple<int, int, string> DeweyKey(LienDewey d) => Tuple.Create(d.IdDewey, d.IdNotationGeographique, LienDeweyUtils.OCToDb(d.OeuvreOuCritique));
        private static Tuple<int, int, string> DeweyKey(Auteur_LiaisonDewey d) => Tuple.Create(d.IdDewey, d.IdNotationGeographique, d.OeuvreOuCritique);

        #endregion

        #region Merge

        public AuteurMerge GetAuteurMerge(int idAuteur, int idAuteurOther)
        {
            return Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                var o = rdc.Auteur_Auteur.Single(x => x.Id == idAuteurOther);
                var merge = AuteurMerge.ServerCreate(idAuteur, idAuteurOther);
                var ra = Reservoir(a); var ro = Reservoir(o);
                if (ra != null) DomainGestion.With(merge, ra);
                // The other author's management data is its last update time and user, or its
                // creation time and user when it was never updated.
                if (ro != null) merge.ServerSetOtherGestion(0, ro.QuandMiseAJour ?? ro.QuandCreation, ro.IdUtilisateurMiseAJour ?? ro.IdUtilisateurCreation);
                merge.ThisIdsOeuvre = a.Oeuvre_LiaisonAuteur.Select(l => l.IdOeuvre).Distinct().ToList();
                merge.OtherIdsOeuvre = o.Oeuvre_LiaisonAuteur.Select(l => l.IdOeuvre).Distinct().ToList();
                // Records are reached through each work link, so an author's record ids are those
                // of records attached to its works.
                merge.ThisIdsEnregistrement = a.Oeuvre_LiaisonAuteur.SelectMany(l => l.Enregistrement_LiaisonAuteur).Select(l => l.IdEnregistrement).Distinct().ToList();
                merge.OtherIdsEnregistrement = o.Oeuvre_LiaisonAuteur.SelectMany(l => l.Enregistrement_LiaisonAuteur).Select(l => l.IdEnregistrement).Distinct().ToList();
                // List data is read once for the union of both sides' works, and likewise once for
                // their records.
                merge._OeuvreListDataDict = DataServices.OeuvreDataService.GetOeuvreListData(merge.ThisIdsOeuvre.Union(merge.OtherIdsOeuvre).ToList(), rdc, false);
                merge._EnregistrementListDataDict = DataServices.EnregistrementDataService.GetEnregistrementListData(merge.ThisIdsEnregistrement.Union(merge.OtherIdsEnregistrement).ToList(), rdc, false);
                // Dewey and theme counts are for the union of both authors. With two Dewey keys
                // each and one shared, the count is 3 and gives no warning; with no key shared it
                // is 4, which is above 3 and warns.
                var conflicts = MergeConflicts(idAuteur == idAuteurOther, a.IdCategorie != o.IdCategorie, HasNotice(a), HasNotice(o),
                    HasFormeAutoriteWelnolia(a), HasFormeAutoriteWelnolia(o), HasMatiere(a), HasMatiere(o),
                    a.Auteur_LiaisonDewey.Select(DeweyKey).Union(o.Auteur_LiaisonDewey.Select(DeweyKey)).Count(),
                    a.Auteur_LiaisonTheme.Select(t => t.IdTheme).Union(o.Auteur_LiaisonTheme.Select(t => t.IdTheme)).Count(),
                    merge.ThisIdsOeuvre.Count > 0 && merge.OtherIdsOeuvre.Count > 0);
                // Only identical authors, differing categories and a notice on both sides are
                // blocking errors. Every other conflict is a warning, and the merge is allowed
                // only when no error was found.
                merge._MergeErrors = conflicts.Where(c => c == MergeConflict.Identique || c == MergeConflict.CategorieDifférenteError || c == MergeConflict.DoubleObvolioError).ToList();
                merge._MergeWarnings = conflicts.Except(merge._MergeErrors).ToList();
                merge._CanMerge = merge._MergeErrors.Count == 0;
                return merge;
            });
        }

        /// <summary>The merge conflicts of two authors (MergeConflict ids), errors and warnings alike.</summary>
        public static List<byte> MergeConflicts(bool identique, bool categoriesDifferentes, bool noticeThis, bool noticeOther,
            bool formeAutoriteThis, bool formeAutoriteOther, bool matiereThis, bool matiereOther, int nbDewey, int nbThemes, bool oeuvresDesDeux)
        {
            // Pure and without database access. Conflicts are listed in the order of these checks.
            // The subject checks give a double warning when both have a subject, a single warning
            // when one has, and nothing when neither has.
            var conflicts = new List<byte>();
            if (identique) conflicts.Add(MergeConflict.Identique);
            if (categoriesDifferentes) conflicts.Add(MergeConflict.CategorieDifférenteError);
            if (noticeThis && noticeOther) conflicts.Add(MergeConflict.DoubleObvolioError);
            if (formeAutoriteThis && formeAutoriteOther) conflicts.Add(MergeConflict.DoubleFormeAutoritéWarning);
            if (matiereThis && matiereOther) conflicts.Add(MergeConflict.DoubleMatièreWarning);
            else if (matiereThis || matiereOther) conflicts.Add(MergeConflict.SimpleMatièreWarning);
            if (nbDewey > 3) conflicts.Add(MergeConflict.TropDeweyWarning);
            if (nbThemes > 3) conflicts.Add(MergeConflict.TropThèmeWarning);
            if (oeuvresDesDeux) conflicts.Add(MergeConflict.DoubleOeuvreWarning);
            return conflicts;
        }

        /// <summary>
        /// A full merge moves everything of one author to the other and deletes it; otherwise each work
        /// goes to the author whose list holds it.
        /// </summary>
        public void UpdateAuteurMerge(AuteurMerge auteurMerge)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == auteurMerge.ThisIdAuteur);
                var o = rdc.Auteur_Auteur.Single(x => x.Id == auteurMerge.OtherIdAuteur);
                // Repeats the three blocking checks of GetAuteurMerge, so the save does not depend
                // on what the client was shown earlier.
                if (a.Id == o.Id || a.IdCategorie != o.IdCategorie || (HasNotice(a) && HasNotice(o)))
                    throw new InvalidOperationException("Ces deux auteurs ne peuvent pas être fusionnés");
                if (auteurMerge.MergeCompletelyToThis || auteurMerge.MergeCompletelyToOther)
                {
                    // If both full-merge flags are set, the merge goes into this author.
                    var keep = auteurMerge.MergeCompletelyToThis ? a : o;
                    var gone = auteurMerge.MergeCompletelyToThis ? o : a;
                    MoveAll(gone, keep, rdc);
                    TouchReservoir(keep, rdc);
                    // The moves are written first, and the gone author is fetched again before
                    // Delete, so Delete only queues deletion for what is still attached to it
                    // after the moves.
                    rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
                    Delete(rdc.Auteur_Auteur.Single(x => x.Id == gone.Id), rdc);
                    rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
                    return;
                }
                // In a partial merge no author is deleted; only work links change hands, and both
                // sides are touched.
                MoveOeuvres(auteurMerge, a, o);
                TouchReservoir(a, rdc);
                TouchReservoir(o, rdc);
                rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
            });
        }

        /// <summary>
        /// Gives each work to the author whose list alone holds it (a work both lists hold stays as it is). The client
        /// (AuteurCompareMergeViewModel.MySave) sends the two work lists in the record id sets.
        /// </summary>
        public static void MoveOeuvres(AuteurMerge auteurMerge, Auteur_Auteur a, Auteur_Auteur o)
        {
            // These sets hold work ids despite the record-list names, and a null list counts as
            // empty.
            var toThis = new HashSet<int>(auteurMerge.ThisIdsEnregistrement ?? new List<int>());
            var toOther = new HashSet<int>(auteurMerge.OtherIdsEnregistrement ?? new List<int>());
            // ToList snapshots both link lists, since reassigning a link moves it between the two
            // collections while the loop runs.
            foreach (var l in a.Oeuvre_LiaisonAuteur.Concat(o.Oeuvre_LiaisonAuteur).ToList())
            {
                // A link moves to this author only when its work is in this list alone and this
                // author has no link with the same work and contribution code. For example, work
                // 12 in toThis only moves the other author's link (12, X) unless this author
                // already has (12, X); in that case it stays put.
                if (toThis.Contains(l.IdOeuvre) && !toOther.Contains(l.IdOeuvre) && l.IdAuteur != a.Id && !a.Oeuvre_LiaisonAuteur.Any(x => x.IdOeuvre == l.IdOeuvre && x.IdCodeContribution == l.IdCodeContribution))
                    l.Auteur_Auteur = a;
                else if (toOther.Contains(l.IdOeuvre) && !toThis.Contains(l.IdOeuvre) && l.IdAuteur != o.Id && !o.Oeuvre_LiaisonAuteur.Any(x => x.IdOeuvre == l.IdOeuvre && x.IdCodeContribution == l.IdCodeContribution))
                    l.Auteur_Auteur = o;
            }
        }

        /// <summary>Moves the links, awards, indexation (3 at most) and ObvoLio record of one author to another.</summary>
        private static void MoveAll(Auteur_Auteur gone, Auteur_Auteur keep, RefonteDataContext rdc)
        {
            foreach (var l in gone.Oeuvre_LiaisonAuteur.ToList())
            {
                // A work link is moved as it is when keep has nothing equal. Otherwise its record
                // links are merged into keep's matching link and it is deleted, so keep never
                // holds two links with the same work and contribution.
                var same = keep.Oeuvre_LiaisonAuteur.FirstOrDefault(x => x.IdOeuvre == l.IdOeuvre && x.IdCodeContribution == l.IdCodeContribution);
                if (same == null) { l.Auteur_Auteur = keep; continue; }
                foreach (var el in l.Enregistrement_LiaisonAuteur.ToList())
                {
                    if (!same.Enregistrement_LiaisonAuteur.Any(x => x.IdEnregistrement == el.IdEnregistrement))
                        rdc.Enregistrement_LiaisonAuteur.InsertOnSubmit(new Enregistrement_LiaisonAuteur { IdEnregistrement = el.IdEnregistrement, Oeuvre_LiaisonAuteur = same, FormeNominale = el.FormeNominale, Privilege = el.Privilege });
                    rdc.Enregistrement_LiaisonAuteur.DeleteOnSubmit(el);
                }
                rdc.Oeuvre_LiaisonAuteur.DeleteOnSubmit(l);
            }
            // Series, title redaction and editorial root links, distinctions and prizes move as
            // they are, with no duplicate check.
            foreach (var l in gone.Serie_LiaisonAuteur.ToList()) l.Auteur_Auteur = keep;
            foreach (var l in gone.Enregistrement_RedactionTitreLiaisonAuteur.ToList()) l.Auteur_Auteur = keep;
            foreach (var l in gone.Enregistrement_RacineEditorialeRevueLiaisonAuteur.ToList()) l.Auteur_Auteur = keep;
            foreach (var d in gone.Auteur_DistinctionObtenue.ToList()) d.Auteur_Auteur = keep;
            foreach (var p in gone.Auteur_PrixLitteraireObtenu.ToList()) p.Auteur_Auteur = keep;
            foreach (var l in gone.Auteur_Liaison.ToList())
            {
                // An outgoing link is dropped when it would point keep to itself or repeat a link
                // keep already has with the same author and type; otherwise it moves.
                if (l.IdAuteurLie == keep.Id || keep.Auteur_Liaison.Any(x => x.IdAuteurLie == l.IdAuteurLie && x.IdTypeLiaison == l.IdTypeLiaison)) rdc.Auteur_Liaison.DeleteOnSubmit(l);
                else l.Auteur_Auteur = keep;
            }
            foreach (var l in gone.Liaison_AuteurLie.ToList())
            {
                // The same rule for links other authors hold toward gone: those from keep itself
                // or already made toward keep are dropped, and the rest are repointed to keep.
                if (l.IdAuteur == keep.Id || keep.Liaison_AuteurLie.Any(x => x.IdAuteur == l.IdAuteur && x.IdTypeLiaison == l.IdTypeLiaison)) rdc.Auteur_Liaison.DeleteOnSubmit(l);
                else l.IdAuteurLieAuteur_Auteur = keep;
            }
            var themes = keep.Auteur_LiaisonTheme.Select(t => t.IdTheme).ToList();
            byte rangTheme = (byte)themes.Count;
            // Themes are capped at three. With n themes on keep, at most 3 − n new ones are taken
            // from gone, in gone's rank order, numbered n+1 onward. If keep has 2 themes and gone
            // has 3 new ones, only the first is added, with rank 3. When n is 3 or more, Math.Max
            // takes none.
            foreach (var t in gone.Auteur_LiaisonTheme.Where(t => !themes.Contains(t.IdTheme)).OrderBy(t => t.Rang).Take(Math.Max(0, 3 - themes.Count)).ToList())
                rdc.Auteur_LiaisonTheme.InsertOnSubmit(new Auteur_LiaisonTheme { IdAuteur = keep.Id, IdTheme = t.IdTheme, Rang = ++rangTheme });
            var deweys = keep.Auteur_LiaisonDewey.Select(DeweyKey).ToList();
            byte rang = (byte)deweys.Count;
            // Dewey links follow the same cap and numbering as themes. Gone's own rows are copied
            // rather than moved; Delete removes them later.
            foreach (var d in gone.Auteur_LiaisonDewey.Where(d => !deweys.Contains(DeweyKey(d))).OrderBy(d => d.Rang).Take(Math.Max(0, 3 - deweys.Count)).ToList())
                rdc.Auteur_LiaisonDewey.InsertOnSubmit(new Auteur_LiaisonDewey { IdAuteur = keep.Id, IdDewey = d.IdDewey, IdNotationGeographique = d.IdNotationGeographique, OeuvreOuCritique = d.OeuvreOuCritique, CodePaysLitterature = d.CodePaysLitterature, Rang = ++rang });
            // Each block runs only when both authors are of the same kind, which the category
            // check of UpdateAuteurMerge ensures.
            if (gone.Auteur_AuteurPersonne != null && keep.Auteur_AuteurPersonne != null)
            {
                var from = gone.Auteur_AuteurPersonne.Personne_Personne; var to = keep.Auteur_AuteurPersonne.Personne_Personne;
                MoveUsages(from, to, rdc);
                // The cached authority form of the kept person is dropped after its forms change.
                MatiereFiche.Of(Constants.Matiere.Categorie.IdNomPersonne, to).DeleteCacheFormeAutorite(rdc);
                // The ObvoLio notice moves only when the kept record has none, and the link level
                // travels with it.
                if (from.Personne_NoticeObvoLio != null && to.Personne_NoticeObvoLio == null)
                {
                    var idNotice = from.Personne_NoticeObvoLio.IdNotice;
                    rdc.Personne_NoticeObvoLio.DeleteOnSubmit(from.Personne_NoticeObvoLio);
                    // The notice leaves first: one notice stands for one record (as MatiereFiche.MoveNoticeFrom).
                    rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
                    rdc.Personne_NoticeObvoLio.InsertOnSubmit(new Personne_NoticeObvoLio { IdPersonne = to.Id, IdNotice = idNotice });
                    to.NiveauLiaisonObvoLio = from.NiveauLiaisonObvoLio;
                }
            }
            if (gone.Auteur_AuteurCollectivite != null && keep.Auteur_AuteurCollectivite != null)
            {
                var from = gone.Auteur_AuteurCollectivite.Collectivite_Collectivite; var to = keep.Auteur_AuteurCollectivite.Collectivite_Collectivite;
                // Congress fiches that point to the gone body are repointed to the kept one before
                // its other usages move.
                foreach (var f in from.Congres_Fiche.ToList()) f.Collectivite_Collectivite = to;
                MoveUsages(from, to, rdc);
                MatiereFiche.Of(Constants.Matiere.Categorie.IdCollectivite, to).DeleteCacheFormeAutorite(rdc);
                if (from.Collectivite_NoticeObvoLio != null && to.Collectivite_NoticeObvoLio == null)
                {
                    var idNotice = from.Collectivite_NoticeObvoLio.IdNotice;
                    rdc.Collectivite_NoticeObvoLio.DeleteOnSubmit(from.Collectivite_NoticeObvoLio);
                    // The notice leaves first: one notice stands for one record (as MatiereFiche.MoveNoticeFrom).
                    rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
                    rdc.Collectivite_NoticeObvoLio.InsertOnSubmit(new Collectivite_NoticeObvoLio { IdCollectivite = to.Id, IdNotice = idNotice });
                    to.NiveauLiaisonObvoLio = from.NiveauLiaisonObvoLio;
                }
            }
            if (gone.Auteur_AuteurCongres != null && keep.Auteur_AuteurCongres != null)
            {
                var from = gone.Auteur_AuteurCongres.Congres_Congres; var to = keep.Auteur_AuteurCongres.Congres_Congres;
                MoveUsages(from, to, rdc);
                MatiereFiche.Of(MatiereFiche.CongresAuteur, to).DeleteCacheFormeAutorite(rdc);
                if (from.Congres_NoticeObvoLio != null && to.Congres_NoticeObvoLio == null)
                {
                    var idNotice = from.Congres_NoticeObvoLio.IdNotice;
                    rdc.Congres_NoticeObvoLio.DeleteOnSubmit(from.Congres_NoticeObvoLio);
                    // The notice leaves first: one notice stands for one record (as MatiereFiche.MoveNoticeFrom).
                    rdc.SubmitChanges("Auteur.UpdateAuteurMerge");
                    rdc.Congres_NoticeObvoLio.InsertOnSubmit(new Congres_NoticeObvoLio { IdCongres = to.Id, IdNotice = idNotice });
                    to.NiveauLiaisonObvoLio = from.NiveauLiaisonObvoLio;
                }
            }
        }

        /// <summary>
        /// A merged person's subject heading (merged into the kept person's own when it has one), forms, uniform titles and the
        /// records' redaction rows naming it go to the kept person: the merged one is deleted.
        /// </summary>
        public static void MoveUsages(Personne_Personne from, Personne_Personne to, RefonteDataContext rdc)
        {
            // When only the merged person has a subject authority, that authority is handed over
            // and the kept person takes its subject use.
            if (from.Matiere_AutoritePersonne != null && to.Matiere_AutoritePersonne == null)
            {
                to.IdEmploiMatiere = from.IdEmploiMatiere;
                from.Matiere_AutoritePersonne.Personne_Personne = to;
            }
            else if (from.Matiere_AutoritePersonne != null)
            {
                // When both have one, the merged authority's links go to the kept authority and
                // the merged one is deleted. When the merged person has none, nothing happens
                // here.
                MatiereDomainService.MoveLiens(from.Matiere_AutoritePersonne.IdAutorite, to.Matiere_AutoritePersonne.IdAutorite, rdc);
                MatiereDomainService.Delete(MatiereFiche.Of(Constants.Matiere.Categorie.IdNomPersonne, from), rdc);
            }
            // Forms are copied in every case, whichever of the branches above ran.
            MatiereFiche.Of(Constants.Matiere.Categorie.IdNomPersonne, to).CopyFormesFrom(MatiereFiche.Of(Constants.Matiere.Categorie.IdNomPersonne, from), rdc);
            foreach (var t in from.TitreForme_TitreForme.ToList())
                t.Personne_Personne = to;
            foreach (var l in from.Enregistrement_RedactionTitreLiaisonAuteur.ToList())
                l.Personne_Personne = to;
            foreach (var l in from.Enregistrement_RedactionLiaisonTitreForme.ToList())
                l.Personne_Personne = to;
        }

        /// <summary>
        /// A merged body's subject heading, forms, uniform titles (as host), exhibitions (as organiser) and the records' redaction rows
        /// naming it go to the kept body.
        /// </summary>
        public static void MoveUsages(Collectivite_Collectivite from, Collectivite_Collectivite to, RefonteDataContext rdc)
        {
            // Same three cases as for a person: hand over, fold in and delete, or nothing.
            if (from.Matiere_AutoriteCollectivite != null && to.Matiere_AutoriteCollectivite == null)
            {
                to.IdEmploiMatiere = from.IdEmploiMatiere;
                from.Matiere_AutoriteCollectivite.Collectivite_Collectivite = to;
            }
            else if (from.Matiere_AutoriteCollectivite != null)
            {
                MatiereDomainService.MoveLiens(from.Matiere_AutoriteCollectivite.IdAutorite, to.Matiere_AutoriteCollectivite.IdAutorite, rdc);
                MatiereDomainService.Delete(MatiereFiche.Of(Constants.Matiere.Categorie.IdCollectivite, from), rdc);
            }
            MatiereFiche.Of(Constants.Matiere.Categorie.IdCollectivite, to).CopyFormesFrom(MatiereFiche.Of(Constants.Matiere.Categorie.IdCollectivite, from), rdc);
            foreach (var t in from.TitreForme_TitreForme.ToList())
                t.Collectivite_Collectivite = to;
            foreach (var l in from.Enregistrement_RedactionTitreLiaisonAuteur.ToList())
                l.Collectivite_Collectivite = to;
            foreach (var l in from.Enregistrement_RedactionLiaisonTitreForme.ToList())
                l.Collectivite_Collectivite = to;
            foreach (var l in from.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.ToList())
                l.Collectivite_Collectivite = to;
            foreach (var o in from.TitreForme_LiaisonCollectiviteOrganisatrice.ToList())
            {
                // A row is copied only if the kept body does not already organise that exhibition,
                // keeping the old rank. The merged body's row is deleted either way.
                if (!to.TitreForme_LiaisonCollectiviteOrganisatrice.Any(x => x.IdExposition == o.IdExposition))
                    rdc.TitreForme_LiaisonCollectiviteOrganisatrice.InsertOnSubmit(new TitreForme_LiaisonCollectiviteOrganisatrice { IdExposition = o.IdExposition, IdCollectivite = to.Id, RangCollectivite = o.RangCollectivite });
                rdc.TitreForme_LiaisonCollectiviteOrganisatrice.DeleteOnSubmit(o);
            }
        }

        /// <summary>A merged congress's forms and the records' redaction rows naming it go to the kept congress.</summary>
        public static void MoveUsages(Congres_Congres from, Congres_Congres to, RefonteDataContext rdc)
        {
            // A congress has no subject authority here, so only forms and redaction rows move.
            MatiereFiche.Of(MatiereFiche.CongresAuteur, to).CopyFormesFrom(MatiereFiche.Of(MatiereFiche.CongresAuteur, from), rdc);
            foreach (var l in from.Enregistrement_RedactionTitreLiaisonAuteur.ToList())
                l.Congres_Congres = to;
        }

        #endregion

        #region Subject sharing, deletion, grouped change

        /// <summary>Makes a person or corporate-body author also a subject authority; null when it already is one or cannot be.</summary>
        public string PartagerCommeMatiere(int idAuteur)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            return Run(rdc =>
            {
                var a = rdc.Auteur_Auteur.Single(x => x.Id == idAuteur);
                string key = null;
                // The person case is tried first. An author whose person already has a subject
                // falls through to the body check and, failing it, returns null; a congress author
                // always returns null.
                if (a.Auteur_AuteurPersonne != null && a.Auteur_AuteurPersonne.Personne_Personne.Matiere_AutoritePersonne == null)
                {
                    var p = a.Auteur_AuteurPersonne.Personne_Personne;
                    rdc.Matiere_AutoritePersonne.InsertOnSubmit(new Matiere_AutoritePersonne { Matiere_Autorite = NewMatiere(Constants.Matiere.Categorie.IdNomPersonne, rdc), Personne_Personne = p });
                    // The record now may also serve as a subject, and it is touched like any
                    // changed record.
                    p.IdEmploiMatiere = EmploiMatiere.IdPeut;
                    DomainGestion.Touch(p, rdc);
                    key = Constants.Personne.Personne.NoCalipseMatiere(p.Id);
                }
                else if (a.Auteur_AuteurCollectivite != null && a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Matiere_AutoriteCollectivite == null)
                {
                    var c = a.Auteur_AuteurCollectivite.Collectivite_Collectivite;
                    rdc.Matiere_AutoriteCollectivite.InsertOnSubmit(new Matiere_AutoriteCollectivite { Matiere_Autorite = NewMatiere(Constants.Matiere.Categorie.IdCollectivite, rdc), Collectivite_Collectivite = c });
                    c.IdEmploiMatiere = EmploiMatiere.IdPeut;
                    DomainGestion.Touch(c, rdc);
                    key = Constants.Collectivite.Collectivite.NoCalipseMatiere(c.Id);
                }
                // Nothing is submitted when no authority was created.
                if (key != null)
                    rdc.SubmitChanges("Auteur.PartagerCommeMatiere");
                return key;
            });
        }

        private static Matiere_Autorite NewMatiere(byte idCategorie, RefonteDataContext rdc)
        {
            // The authority is only queued. The caller ties it through the join row it inserts,
            // and both are written by the caller's SubmitChanges.
            var m = new Matiere_Autorite { IdCategorie = idCategorie, Commentaire = "" };
            rdc.Matiere_Autorite.InsertOnSubmit(m);
            return m;
        }

        /// <summary>What refers to the author (ObvoLio records counted); deletion waits for an empty message.</summary>
        public AuteurDeleteData GetAuteurDeletionImpact(int idAuteur)
        {
            // Read only, with no role check here. DeleteAuteur recomputes the same impact before
            // it deletes anything.
            return Run(rdc => AuteurDataService.GetAuteurDeletionImpact(idAuteur, true, rdc));
        }

        public bool DeleteAuteur(int idAuteur, string password)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            return Run(rdc =>
            {
                // A wrong password returns false with nothing changed. A non-empty impact message
                // throws, so only authors with nothing left referring to them are removed.
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                var impact = AuteurDataService.GetAuteurDeletionImpact(idAuteur, true, rdc);
                if (!string.IsNullOrEmpty(impact.Message))
                    throw new InvalidOperationException("Auteur non supprimable : " + impact.Message);
                Delete(rdc.Auteur_Auteur.Single(x => x.Id == idAuteur), rdc);
                rdc.SubmitChanges("Auteur.DeleteAuteur");
                return true;
            });
        }

        /// <summary>Queues the deletion of an author, its own rows and its person, corporate body or congress; a subject keeps its person or body.</summary>
        public static void Delete(Auteur_Auteur a, RefonteDataContext rdc)
        {
            // Links are deleted in both directions, those held by the author and those pointing to
            // it.
            rdc.Auteur_Liaison.DeleteAllOnSubmit(a.Auteur_Liaison.ToList());
            rdc.Auteur_Liaison.DeleteAllOnSubmit(a.Liaison_AuteurLie.ToList());
            rdc.Auteur_DistinctionObtenue.DeleteAllOnSubmit(a.Auteur_DistinctionObtenue.ToList());
            rdc.Auteur_PrixLitteraireObtenu.DeleteAllOnSubmit(a.Auteur_PrixLitteraireObtenu.ToList());
            rdc.Auteur_LiaisonDewey.DeleteAllOnSubmit(a.Auteur_LiaisonDewey.ToList());
            rdc.Auteur_LiaisonTheme.DeleteAllOnSubmit(a.Auteur_LiaisonTheme.ToList());
            rdc.Auteur_Gestion.DeleteAllOnSubmit(a.Auteur_Gestion.ToList());
            rdc.Auteur_GestionLock.DeleteAllOnSubmit(a.Auteur_GestionLock.ToList());
            rdc.Auteur_ControleAction.DeleteAllOnSubmit(a.Auteur_ControleAction.ToList());
            if (a.Auteur_AuteurInconnu != null) rdc.Auteur_AuteurInconnu.DeleteOnSubmit(a.Auteur_AuteurInconnu);
            // A person that is also a subject stays, now marked for subject use only; only the
            // join row goes.
            if (a.Auteur_AuteurPersonne != null && a.Auteur_AuteurPersonne.Personne_Personne.Matiere_AutoritePersonne != null)
            {
                // Only the author goes, as MatiereDomainService.Delete keeps an author's person the other way round.
                a.Auteur_AuteurPersonne.Personne_Personne.IdEmploiMatiere = EmploiMatiere.IdPeutUniquement;
                rdc.Auteur_AuteurPersonne.DeleteOnSubmit(a.Auteur_AuteurPersonne);
            }
            else if (a.Auteur_AuteurPersonne != null)
            {
                // Otherwise the person goes with its forms, management, locks, history, cache
                // rows, fiche and notice.
                var p = a.Auteur_AuteurPersonne.Personne_Personne;
                rdc.Auteur_AuteurPersonne.DeleteOnSubmit(a.Auteur_AuteurPersonne);
                rdc.Personne_Forme.DeleteAllOnSubmit(p.Personne_Forme.ToList());
                rdc.Personne_Gestion.DeleteAllOnSubmit(p.Personne_Gestion.ToList());
                rdc.Personne_GestionLock.DeleteAllOnSubmit(p.Personne_GestionLock.ToList());
                rdc.Personne_Historique.DeleteAllOnSubmit(p.Personne_Historique.ToList());
                rdc.Cache_PersonneFormeAutorite.DeleteAllOnSubmit(rdc.Cache_PersonneFormeAutorite.Where(c => c.IdPersonne == p.Id));
                if (p.Personne_Fiche != null) rdc.Personne_Fiche.DeleteOnSubmit(p.Personne_Fiche);
                if (p.Personne_NoticeObvoLio != null) rdc.Personne_NoticeObvoLio.DeleteOnSubmit(p.Personne_NoticeObvoLio);
                rdc.Personne_Personne.DeleteOnSubmit(p);
            }
            if (a.Auteur_AuteurCollectivite != null && a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Matiere_AutoriteCollectivite != null)
            {
                a.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdEmploiMatiere = EmploiMatiere.IdPeutUniquement;
                rdc.Auteur_AuteurCollectivite.DeleteOnSubmit(a.Auteur_AuteurCollectivite);
            }
            else if (a.Auteur_AuteurCollectivite != null)
            {
                var c = a.Auteur_AuteurCollectivite.Collectivite_Collectivite;
                rdc.Auteur_AuteurCollectivite.DeleteOnSubmit(a.Auteur_AuteurCollectivite);
                rdc.Collectivite_Forme.DeleteAllOnSubmit(c.Collectivite_Forme.ToList());
                rdc.Collectivite_Gestion.DeleteAllOnSubmit(c.Collectivite_Gestion.ToList());
                rdc.Collectivite_GestionLock.DeleteAllOnSubmit(c.Collectivite_GestionLock.ToList());
                rdc.Collectivite_Historique.DeleteAllOnSubmit(c.Collectivite_Historique.ToList());
                rdc.Cache_CollectiviteFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CollectiviteFormeAutorite.Where(x => x.IdCollectivite == c.Id));
                if (c.Collectivite_Fiche != null) rdc.Collectivite_Fiche.DeleteOnSubmit(c.Collectivite_Fiche);
                if (c.Collectivite_NoticeObvoLio != null) rdc.Collectivite_NoticeObvoLio.DeleteOnSubmit(c.Collectivite_NoticeObvoLio);
                rdc.Collectivite_Collectivite.DeleteOnSubmit(c);
            }
            // A congress has no subject side here, so it is always deleted with its own rows.
            if (a.Auteur_AuteurCongres != null)
            {
                var c = a.Auteur_AuteurCongres.Congres_Congres;
                rdc.Auteur_AuteurCongres.DeleteOnSubmit(a.Auteur_AuteurCongres);
                rdc.Congres_Forme.DeleteAllOnSubmit(c.Congres_Forme.ToList());
                rdc.Congres_Gestion.DeleteAllOnSubmit(c.Congres_Gestion.ToList());
                rdc.Congres_GestionLock.DeleteAllOnSubmit(c.Congres_GestionLock.ToList());
                rdc.Congres_Historique.DeleteAllOnSubmit(c.Congres_Historique.ToList());
                rdc.Cache_CongresFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CongresFormeAutorite.Where(x => x.IdCongres == c.Id));
                if (c.Congres_Fiche != null) rdc.Congres_Fiche.DeleteOnSubmit(c.Congres_Fiche);
                if (c.Congres_NoticeObvoLio != null) rdc.Congres_NoticeObvoLio.DeleteOnSubmit(c.Congres_NoticeObvoLio);
                rdc.Congres_Congres.DeleteOnSubmit(c);
            }
            // The author row is queued last, after every row that hangs on it.
            rdc.Auteur_Auteur.DeleteOnSubmit(a);
        }

        /// <summary>Gives the state to every listed person, corporate body and congress (authors by their own kind), with history.</summary>
        public void ModificationGroupee(DataContracts.Auteur.ModificationGroupee modificationGroupee)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var etat = (byte)modificationGroupee.IdEtat;
                // Ids of listed authors are turned into their person, body and congress ids. Union
                // with the explicitly listed ids means a record named both ways is changed once.
                var idsAuteur = (modificationGroupee.IdsAuteur ?? new List<int>()).ToList();
                var idsPersonne = (modificationGroupee.IdsPersonne ?? new List<int>()).Union(rdc.Auteur_AuteurPersonne.Where(x => idsAuteur.Contains(x.IdAuteur)).Select(x => x.IdPersonne)).ToList();
                var idsCollectivite = (modificationGroupee.IdsCollectivite ?? new List<int>()).Union(rdc.Auteur_AuteurCollectivite.Where(x => idsAuteur.Contains(x.IdAuteur)).Select(x => x.IdCollectivite)).ToList();
                var idsCongres = (modificationGroupee.IdsCongres ?? new List<int>()).Union(rdc.Auteur_AuteurCongres.Where(x => idsAuteur.Contains(x.IdAuteur)).Select(x => x.IdCongres)).ToList();
                int user = CustomPrincipal.Current.Id;
                // Only records whose state differs are changed. Each one gets a history row with
                // the user and time, then is touched. Of three persons with one already in the
                // target state, two get history rows.
                foreach (var p in rdc.Personne_Personne.Where(x => idsPersonne.Contains(x.Id) && x.IdEtat != etat))
                {
                    rdc.Personne_Historique.InsertOnSubmit(new Personne_Historique { IdPersonne = p.Id, Quand = rdc.Now, IdUtilisateur = user, IdEtat = etat });
                    p.IdEtat = etat;
                    DomainGestion.Touch(p, rdc);
                }
                foreach (var c in rdc.Collectivite_Collectivite.Where(x => idsCollectivite.Contains(x.Id) && x.IdEtat != etat))
                {
                    rdc.Collectivite_Historique.InsertOnSubmit(new Collectivite_Historique { IdCollectivite = c.Id, Quand = rdc.Now, IdUtilisateur = user, IdEtat = etat });
                    c.IdEtat = etat;
                    DomainGestion.Touch(c, rdc);
                }
                foreach (var c in rdc.Congres_Congres.Where(x => idsCongres.Contains(x.Id) && x.IdEtat != etat))
                {
                    rdc.Congres_Historique.InsertOnSubmit(new Congres_Historique { IdCongres = c.Id, Quand = rdc.Now, IdUtilisateur = user, IdEtat = etat });
                    c.IdEtat = etat;
                    DomainGestion.Touch(c, rdc);
                }
                rdc.SubmitChanges("Auteur.ModificationGroupee");
            });
        }

        #endregion

        #region The author's person, corporate body or congress

        private static IEntityReservoir Reservoir(Auteur_Auteur a)
        {
            // Checked in the order person, body, congress, and the first found is returned; null
            // when the author has none of them.
            if (a.Auteur_AuteurPersonne != null) return a.Auteur_AuteurPersonne.Personne_Personne;
            if (a.Auteur_AuteurCollectivite != null) return a.Auteur_AuteurCollectivite.Collectivite_Collectivite;
            if (a.Auteur_AuteurCongres != null) return a.Auteur_AuteurCongres.Congres_Congres;
            return null;
        }

        private static void TouchReservoir(Auteur_Auteur a, RefonteDataContext rdc)
        {
            var reservoir = Reservoir(a);
            if (reservoir != null) DomainGestion.Touch(reservoir, rdc);
        }

        private static bool HasNotice(Auteur_Auteur a)
        {
            return (a.Auteur_AuteurPersonne != null && a.Auteur_AuteurPersonne.Personne_Personne.Personne_NoticeObvoLio != null)
                || (a.Auteur_AuteurCollectivite != null && a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_NoticeObvoLio != null)
                || (a.Auteur_AuteurCongres != null && a.Auteur_AuteurCongres.Congres_Congres.Congres_NoticeObvoLio != null);
        }

        private static bool HasFormeAutoriteWelnolia(Auteur_Auteur a)
        {
            // Counts only Welnolia forms of the authority type, whatever other forms exist.
            return (a.Auteur_AuteurPersonne != null && a.Auteur_AuteurPersonne.Personne_Personne.Personne_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite))
                || (a.Auteur_AuteurCollectivite != null && a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Collectivite_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite))
                || (a.Auteur_AuteurCongres != null && a.Auteur_AuteurCongres.Congres_Congres.Congres_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite));
        }

        private static bool HasMatiere(Auteur_Auteur a)
        {
            // A congress author never counts as having a subject.
            return (a.Auteur_AuteurPersonne != null && a.Auteur_AuteurPersonne.Personne_Personne.Matiere_AutoritePersonne != null)
                || (a.Auteur_AuteurCollectivite != null && a.Auteur_AuteurCollectivite.Collectivite_Collectivite.Matiere_AutoriteCollectivite != null);
        }

        #endregion
    }
}
