/*
 * Reads and saves the parts of a person author's record card: its name forms, its descriptive
 * fields, its state and status, and its link to an ObvoLio record. Each method loads the
 * Personne_Personne row by id with Single inside Run. The update methods first demand the
 * author-writing role, then change the row and its children, mark it updated through
 * DomainGestion.Touch and submit once under a label. DomainGestion holds the management helpers
 * these methods share: version stamp, update mark, history rows, link levels and nationality
 * conversion. AuteurFormeXml converts forms to and from the compact XML stored in the form rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Person authors: forms, signalétique, management, ObvoLio link.</summary>
    public class PersonneDomainService : ServiceBase, IPersonneDomainService
    {
        public AuteurFormesData GetPersonneFormes(int idPersonne)
        {
            return Run(rdc =>
            {
                // Single throws when no person has this id, before anything is read.
                var p = rdc.Personne_Personne.Single(pp => pp.Id == idPersonne);
                // The version stamp comes from the person row, so the forms carry the person's
                // last update and not each form's.
                var data = DomainGestion.With(new AuteurFormesData { Id = idPersonne, IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique }, p);
                // Ordering by type then rank makes AddForme append rejected and parallel forms in
                // rank order; if several authority rows exist, the last one read wins.
                foreach (var f in p.Personne_Forme.OrderBy(f => f.IdTypeForme).ThenBy(f => f.RangForme))
                {
                    // The name fields come from the XML, while the name type, name form and
                    // language come from their own columns.
                    var forme = AuteurFormeXml.PersonneFromXml(new PersonneFormeData(f.Id, (byte)Source.Welnolia), f.Forme);
                    forme.IdTypeNom = f.IdTypeNom;
                    forme.IdFormeNom = f.IdFormeNom;
                    forme.IdLangueFormeNom = f.IdLangueForme;
                    AuteurFormeXml.AddForme(data, f.IdTypeForme, forme, false);
                }
                if (p.Personne_NoticeObvoLio != null)
                {
                    // ObvoLio forms have no rank and are added in Id order, carrying only their
                    // normalized text as FormeAuLong.
                    foreach (var f in p.Personne_NoticeObvoLio.ObvoLio_Personne.ObvoLio_PersonneForme.OrderBy(f => f.Id))
                        AuteurFormeXml.AddForme(data, f.IdTypeForme, new PersonneFormeData(f.Id, (byte)Source.ObvoLio) { FormeAuLong = f.FormeNormee }, true);
                }
                return data;
            });
        }

        public void UpdatePersonneFormes(AuteurFormesData formes)
        {
            // The role check runs before any data access, so a caller without the role changes
            // nothing.
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == formes.Id);
                // Existing rows are matched by their Id to incoming forms by the form's Id. The
                // factory makes a new row attached to p, and the updater copies type, rank, name
                // ids and XML. Each form passed in must be a MatiereFormePersonneData, or the cast
                // throws.
                rdc.UpdateDbRecords(p.Personne_Forme.ToList(), AuteurFormeXml.FormesWelnolia(formes), f => f.Id, e => e.Forme.Id,
                    () => new Personne_Forme { Personne_Personne = p },
                    (f, e) =>
                    {
                        var forme = (MatiereFormePersonneData)e.Forme;
                        f.IdTypeForme = e.IdTypeForme;
                        f.RangForme = e.Rang;
                        f.IdTypeNom = forme.IdTypeNom;
                        f.IdFormeNom = forme.IdFormeNom;
                        f.IdLangueForme = forme.IdLangueFormeNom;
                        f.Forme = AuteurFormeXml.PersonneToXml(forme);
                        return true;
                    });
                // The person's cached authority-form rows are deleted in the same submit as the
                // form changes.
                rdc.Cache_PersonneFormeAutorite.DeleteAllOnSubmit(rdc.Cache_PersonneFormeAutorite.Where(c => c.IdPersonne == formes.Id));
                DomainGestion.Touch(p, rdc);
                // One SubmitChanges commits the form rows, the cache deletion and the update mark
                // together.
                rdc.SubmitChanges("Personne.UpdatePersonneFormes");
            });
        }

        public PersonneSignaletique GetPersonneSignaletique(int idPersonne)
        {
            return Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == idPersonne);
                // The fiche holds the Welnolia values; when there is no fiche, those fields keep
                // what ServerCreate gave them.
                var s = DomainGestion.With(PersonneSignaletique.ServerCreate(idPersonne), p);
                s.IdNoticeObvoLioPrevu = p.IdNoticeObvoLioPrevu;
                var f = p.Personne_Fiche;
                if (f != null)
                {
                    s.IdSexeWelnolia = f.IdSexe;
                    s.IdNationaliteWelnolia = DomainGestion.Nationalites(f.IdNationalite, f.IdNationalite2);
                    s.IdPaysNaissance = f.IdPaysNaissance;
                    // Notes, comment and source are returned as empty strings, never null.
                    s.NoteNationaliteWelnolia = f.NoteNationalite ?? "";
                    s.DateNaissanceWelnolia = f.DateNaissance;
                    s.DateMortWelnolia = f.DateMort;
                    s.IdProfessionWelnolia = f.IdProfession;
                    s.NoteProfessionWelnolia = f.NoteProfession ?? "";
                    s.IdEpoqueWelnolia = f.IdEpoque;
                    s.IdPeriodeHistoriqueWelnolia = f.IdPeriodeHistorique;
                    s.CommentaireWelnolia = f.Commentaire ?? "";
                    s.SourceWelnolia = f.Source ?? "";
                    s.IdLangueEcritureWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesEcriture, null);
                    s.IdLangueTraductionWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesTraduction, null);
                }
                // ObvoLio fields are filled only when a notice is attached and that notice has a
                // person record.
                var b = p.Personne_NoticeObvoLio == null ? null : p.Personne_NoticeObvoLio.ObvoLio_Personne;
                if (b != null)
                {
                    s.IdSexeObvoLio = b.IdSexe;
                    // An ObvoLio record has a single nationality, so 0 is passed as the absent
                    // second one.
                    s.IdNationaliteObvoLio = DomainGestion.Nationalites(b.IdNationalite, 0);
                    s.DateNaissanceObvoLio = b.DateNaissance;
                    s.DateMortObvoLio = b.DateMort;
                    byte epoque, periode;
                    // The ObvoLio epoch and historical period are not stored but derived from the
                    // birth and death dates.
                    PersonneDataService.GetEpoquePeriodeHistorique(b.DateNaissance, b.DateMort, out epoque, out periode);
                    s.IdEpoqueObvoLio = epoque;
                    s.IdPeriodeHistoriqueObvoLio = periode;
                    s.SourceObvoLio = b.Source;
                    s.IdLangueEcritureObvoLio = GlobalDataService.IdLanguesXmlToList(b.IdLanguesEcriture, null);
                    s.IdLangueTraductionObvoLio = GlobalDataService.IdLanguesXmlToList(b.IdLanguesTraduction, null);
                    s.ARK = b.ARK;
                    s.ISNI = b.ISNI;
                }
                return s;
            });
        }

        public void UpdatePersonneSignaletique(PersonneSignaletique signaletique)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == signaletique.IdPersonne);
                var f = p.Personne_Fiche;
                // A person without a fiche gets one inserted here, so the first save creates it.
                if (f == null)
                {
                    f = new Personne_Fiche { Personne_Personne = p };
                    rdc.Personne_Fiche.InsertOnSubmit(f);
                }
                f.IdSexe = signaletique.IdSexeWelnolia;
                int? nationalite; int nationalite2;
                // The list is split back into two columns: [12, 7] gives 12 and 7, [12] gives 12
                // and 0, and an empty or null list gives null and 0.
                DomainGestion.Nationalites(signaletique.IdNationaliteWelnolia, out nationalite, out nationalite2);
                f.IdNationalite = nationalite;
                f.IdNationalite2 = nationalite2;
                f.IdPaysNaissance = signaletique.IdPaysNaissance;
                // Null texts are saved as empty strings.
                f.NoteNationalite = signaletique.NoteNationaliteWelnolia ?? "";
                f.DateNaissance = signaletique.DateNaissanceWelnolia;
                f.DateMort = signaletique.DateMortWelnolia;
                f.IdProfession = signaletique.IdProfessionWelnolia;
                f.NoteProfession = signaletique.NoteProfessionWelnolia ?? "";
                f.IdEpoque = signaletique.IdEpoqueWelnolia;
                f.IdPeriodeHistorique = signaletique.IdPeriodeHistoriqueWelnolia;
                f.Commentaire = signaletique.CommentaireWelnolia ?? "";
                f.Source = signaletique.SourceWelnolia ?? "";
                f.IdLanguesEcriture = GlobalDataService.IdLanguesListToXml(signaletique.IdLangueEcritureWelnolia, true);
                f.IdLanguesTraduction = GlobalDataService.IdLanguesListToXml(signaletique.IdLangueTraductionWelnolia, true);
                // The planned ObvoLio notice id is saved on the person row, not on the fiche.
                p.IdNoticeObvoLioPrevu = signaletique.IdNoticeObvoLioPrevu;
                DomainGestion.Touch(p, rdc);
                rdc.SubmitChanges("Personne.UpdatePersonneSignaletique");
            });
        }

        public EntiteGestion GetPersonneGestion(int idPersonne)
        {
            return Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == idPersonne);
                return DomainGestion.Get(EntiteReference.NewForPersonnePhysique(idPersonne), p.IdEtat, p.IdStatut, p);
            });
        }

        public void UpdatePersonneGestion(EntiteGestion gestion)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == gestion.EntiteReference.Id);
                // Historique compares the stored state and status with the requested ones, so it
                // must run before they are overwritten below. When neither changes, it returns
                // null and the method ends without marking or submitting anything.
                var h = DomainGestion.Historique(p.IdEtat, p.IdStatut, gestion, () => new Personne_Historique { IdPersonne = p.Id }, rdc);
                if (h == null) return;
                rdc.Personne_Historique.InsertOnSubmit(h);
                p.IdEtat = (byte)gestion.Etat;
                p.IdStatut = (byte)gestion.Statut;
                DomainGestion.Touch(p, rdc);
                rdc.SubmitChanges("Personne.UpdatePersonneGestion");
            });
        }

        public LiaisonObvoLio GetPersonneObvoLio(int idPersonne)
        {
            return Run(rdc =>
            {
                var p = rdc.Personne_Personne.Single(pp => pp.Id == idPersonne);
                // The link is built from the person row: the notice id if an ObvoLio record is
                // attached, whether a Welnolia authority form exists, and whether any Welnolia
                // data exists at all (a fiche or any form).
                return DomainGestion.ObvoLio(EntiteReference.NewForPersonnePhysique(idPersonne), p,
                    p.Personne_NoticeObvoLio == null ? null : p.Personne_NoticeObvoLio.IdNotice,
                    p.Personne_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite),
                    p.Personne_Fiche != null || p.Personne_Forme.Any(), p.NiveauLiaisonObvoLio, rdc);
            });
        }
    }

    /// <summary>Management fields shared by the record-card parts: version stamps, update marks, state history, ObvoLio link, nationalities.</summary>
    internal static class DomainGestion
    {
        /// <summary>
        /// Stamps the data with version 0 and the last update time and user, falling back to the
        /// creation ones: a row never updated reports when and by whom it was created.
        /// </summary>
        public static T With<T>(T data, IEntityReservoir entity) where T : DomainBase
        {
            data.ServerSetGestion(0, entity.QuandMiseAJour ?? entity.QuandCreation, entity.IdUtilisateurMiseAJour ?? entity.IdUtilisateurCreation);
            return data;
        }

        /// <summary>Marks the entity as updated now by the caller.</summary>
        public static void Touch(IEntityReservoir entity, RefonteDataContext rdc)
        {
            // The time comes from rdc.Now and the user from the current principal; SubmitChanges
            // is left to the caller.
            entity.QuandMiseAJour = rdc.Now;
            entity.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
        }

        public static EntiteGestion Get(EntiteReference entiteReference, byte idEtat, byte idStatut, IEntityReservoir entity)
        {
            var gestion = With(EntiteGestion.ServerCreate(entiteReference), entity);
            // The stored byte ids are cast straight to the Etat and Statut enums.
            gestion.Etat = (Etat)idEtat;
            gestion.Statut = (Statut)idStatut;
            return gestion;
        }

        /// <summary>The history row of a state or status change (null when neither changes): only the changed values are set.</summary>
        public static T Historique<T>(byte idEtat, byte idStatut, EntiteGestion gestion, Func<T> newHistorique, RefonteDataContext rdc) where T : IEntityReservoirHistoriqueWithEtatStatutRapprochement
        {
            // Example: stored state 1 and status 2, with requested state 3 and status 2, give a
            // row with IdEtat 3 and IdStatut null. Requested 1 and 2 give default(T), which is
            // null for a class, so no row is made.
            bool etat = idEtat != (byte)gestion.Etat, statut = idStatut != (byte)gestion.Statut;
            if (!etat && !statut) return default(T);
            var h = newHistorique();
            // Time and user come from the same sources that Touch uses.
            h.Quand = rdc.Now;
            h.IdUtilisateur = CustomPrincipal.Current.Id;
            h.IdEtat = etat ? (byte?)gestion.Etat : null;
            h.IdStatut = statut ? (byte?)gestion.Statut : null;
            return h;
        }

        public static LiaisonObvoLio ObvoLio(EntiteReference entiteReference, IEntityReservoir entity, string idNotice, bool formeAutoriteWelnolia, bool hasWelnoliaData, byte niveau, RefonteDataContext rdc)
        {
            var liaison = With(new LiaisonObvoLio(entiteReference), entity);
            liaison.IdNotice = idNotice;
            // The full ObvoLio number is computed only when there is a notice id.
            liaison.NoObvoLio = idNotice == null ? null : ObvoLio_Notice.NoObvoLioComplet(idNotice);
            liaison.IsFormeAutoriteWelnolia = formeAutoriteWelnolia;
            liaison.HasWelnoliaData = hasWelnoliaData;
            liaison.IdNiveauLiaisonObvoLio = niveau;
            // The allowed levels depend only on whether a notice id is present.
            liaison.IdNiveauLiaisonObvoLioAllowed = NiveauxAllowed(idNotice != null);
            if (idNotice != null)
            {
                // SingleOrDefault gives null when no notice row has this id, and _Unimarc is then
                // null, as it is for a null Unimarc column; otherwise the Unimarc data is rendered
                // as text.
                var unimarc = rdc.ObvoLio_Notice.Where(n => n.Id == idNotice).Select(n => n.Unimarc).SingleOrDefault();
                liaison._Unimarc = unimarc == null ? null : new ObvoLioUnimarcHelper(unimarc).ToText();
            }
            return liaison;
        }

        /// <summary>Link levels an entity can be given: the mixed and ObvoLio ones when it has an ObvoLio record, the Welnolia ones otherwise.</summary>
        public static IList<byte> NiveauxAllowed(bool hasNoticeObvoLio)
        {
            var niveaux = hasNoticeObvoLio
                ? new[] { NiveauLiaisonObvoLio.MixteDouteux, NiveauLiaisonObvoLio.MixteCalcule, NiveauLiaisonObvoLio.MixteConfirme, NiveauLiaisonObvoLio.ObvoLioPur }
                : new[] { NiveauLiaisonObvoLio.WelnoliaPur, NiveauLiaisonObvoLio.WelnoliaUniquement, NiveauLiaisonObvoLio.CandidatMixte };
            return niveaux.Select(n => (byte)n).ToList();
        }

        /// <summary>The nationalities of a record (0 = none) as the list the signalétique shows; null when none.</summary>
        public static List<int> Nationalites(int? nationalite, int nationalite2)
        {
            // Zeros are dropped: (null, 5) gives [5], (3, 0) gives [3], (3, 5) gives [3, 5], and
            // (null, 0) gives null.
            var list = new[] { nationalite ?? 0, nationalite2 }.Where(n => n != 0).ToList();
            return list.Count == 0 ? null : list;
        }

        /// <summary>
        /// The inverse of the overload above: zeros are skipped, the first id goes to the nullable
        /// column and the second to the one that uses 0 for none. Ids past the second are dropped.
        /// </summary>
        public static void Nationalites(IList<int> list, out int? nationalite, out int nationalite2)
        {
            var ids = (list ?? new int[0]).Where(n => n != 0).ToList();
            nationalite = ids.Count > 0 ? ids[0] : (int?)null;
            nationalite2 = ids.Count > 1 ? ids[1] : 0;
        }
    }

    /// <summary>Author forms between the data contracts and the XML the Personne/Collectivite/Congres.Forme rows hold (read by FormeXml).</summary>
    public static class AuteurFormeXml
    {
        /// <summary>A form to save with its type and rank.</summary>
        public class FormeRang
        {
            /// <summary>
            /// UpdatePersonneFormes casts Forme to MatiereFormePersonneData; Rang counts from 1
            /// within each form type.
            /// </summary>
            public FormeBaseData Forme;
            public byte IdTypeForme;
            public byte Rang;
        }

        public static void AddForme(MatiereFormesData data, byte idTypeForme, FormeBaseData forme, bool obvolio)
        {
            // Type ids other than authority, rejected and parallel are ignored. An authority form
            // replaces any earlier one, while the other two kinds are appended.
            switch (idTypeForme)
            {
                case TypeForme.IdAutorite:
                    if (obvolio) data.FormeAutoriteObvoLio = forme; else data.FormeAutoriteWelnolia = forme;
                    break;
                case TypeForme.IdRejetee:
                    (obvolio ? data.FormesRejeteesObvoLio : data.FormesRejeteesWelnolia).Add(forme);
                    break;
                case TypeForme.IdParallele:
                    (obvolio ? data.FormesParallelesObvoLio : data.FormesParallelesWelnolia).Add(forme);
                    break;
            }
        }

        /// <summary>The Welnolia forms to save, authority form first, each list ranked from 1.</summary>
        public static List<FormeRang> FormesWelnolia(MatiereFormesData data)
        {
            // Example: an authority form, two rejected forms and one parallel form get ranks 1; 1
            // and 2; 1, since ranks restart per type. A null list counts as empty.
            var list = new List<FormeRang>();
            if (data.FormeAutoriteWelnolia != null)
                list.Add(new FormeRang { Forme = data.FormeAutoriteWelnolia, IdTypeForme = TypeForme.IdAutorite, Rang = 1 });
            list.AddRange((data.FormesRejeteesWelnolia ?? new List<FormeBaseData>()).Select((f, i) => new FormeRang { Forme = f, IdTypeForme = TypeForme.IdRejetee, Rang = (byte)(i + 1) }));
            list.AddRange((data.FormesParallelesWelnolia ?? new List<FormeBaseData>()).Select((f, i) => new FormeRang { Forme = f, IdTypeForme = TypeForme.IdParallele, Rang = (byte)(i + 1) }));
            return list;
        }

        private static void Add(XElement x, string name, string value)
        {
            // Blank values produce no element, so reading them back gives the empty string; other
            // values are trimmed.
            if (!string.IsNullOrWhiteSpace(value)) x.Add(new XElement(name, value.Trim()));
        }

        private static XElement Qualificatifs(IEnumerable<FormeCommunQualificatif> qualificatifs)
        {
            // Qualifiers with blank text are dropped, and when none are left no q element is
            // written.
            var list = (qualificatifs ?? new FormeCommunQualificatif[0]).Where(q => !string.IsNullOrWhiteSpace(q.Texte)).ToList();
            return list.Count == 0 ? null : new XElement("q", list.Select(q => new XElement("i", new XAttribute("n", q.IdTypeQualificatif), q.Texte.Trim())));
        }

        private static void ReadQualificatifs(XElement x, IList<FormeCommunQualificatif> qualificatifs)
        {
            // Each i must carry the n attribute, which is converted to int and then to byte.
            if (x.Element("q") == null) return;
            foreach (var i in x.Element("q").Elements("i"))
                qualificatifs.Add(new FormeCommunQualificatif { IdTypeQualificatif = (byte)(int)i.Attribute("n"), Texte = i.Value });
        }

        /// <summary>
        /// A person form: p surname, pr forename, in initial, tr rejected term, n numbering, nd direct name,
        /// e/r entry element and rest of the name, q/i qualifiers, x the form given whole.
        /// </summary>
        public static XElement PersonneToXml(MatiereFormePersonneData f)
        {
            var x = new XElement("f");
            // A direct name excludes the surname/forename split: when NomDirect is set, p, pr, in
            // and tr are not written.
            if (!string.IsNullOrWhiteSpace(f.NomDirect))
            {
                Add(x, "nd", f.NomDirect);
                // The numbering specific to the direct name wins, and the general numbering is
                // used only when it is blank.
                Add(x, "n", string.IsNullOrWhiteSpace(f.NumerotationNomDirect) ? f.Numerotation : f.NumerotationNomDirect);
            }
            else
            {
                Add(x, "p", f.Patronyme);
                Add(x, "pr", f.Prenom);
                Add(x, "in", f.InitialPrenom);
                // The composed-name numbering likewise wins over the general one.
                Add(x, "n", string.IsNullOrWhiteSpace(f.NumerotationNomCompose) ? f.Numerotation : f.NumerotationNomCompose);
                Add(x, "tr", f.TermeRejetee);
            }
            Add(x, "e", f.ElementEntree);
            Add(x, "r", f.ResteDuNom);
            // The whole form is stored only when no structured element was written. This is
            // checked before qualifiers are added, so qualifiers alone still allow x.
            if (!x.HasElements) Add(x, "x", f.FormeAuLong);
            var q = Qualificatifs(f.Qualificatifs);
            if (q != null) x.Add(q);
            return x;
        }

        public static T PersonneFromXml<T>(T f, XElement x) where T : MatiereFormePersonneData
        {
            // Every missing element is read as the empty string.
            f.Patronyme = (string)x.Element("p") ?? "";
            f.Prenom = (string)x.Element("pr") ?? "";
            f.InitialPrenom = (string)x.Element("in") ?? "";
            f.TermeRejetee = (string)x.Element("tr") ?? "";
            f.NomDirect = (string)x.Element("nd") ?? "";
            f.Numerotation = (string)x.Element("n") ?? "";
            // Only one n is stored, so it is copied to the direct-name numbering when nd is
            // present and to the composed-name numbering otherwise: nd with n "II" gives
            // NumerotationNomDirect "II".
            if (f.NomDirect.Length > 0) f.NumerotationNomDirect = f.Numerotation; else f.NumerotationNomCompose = f.Numerotation;
            f.ElementEntree = (string)x.Element("e") ?? "";
            f.ResteDuNom = (string)x.Element("r") ?? "";
            f.FormeAuLong = (string)x.Element("x") ?? "";
            // Qualifiers are appended to the list f already holds.
            ReadQualificatifs(x, f.Qualificatifs);
            return f;
        }

        private static XElement Niveau(MatiereFormeCollectiviteData.Nom nom, string marque)
        {
            var n = new XElement("n");
            // marque names an attribute set to 1; CollectiviteToXml passes "c" for the congress
            // level.
            if (marque != null) n.Add(new XAttribute(marque, 1));
            // Visible levels write no v attribute; hidden ones get v="0".
            if (!nom.Visible) n.Add(new XAttribute("v", 0));
            if (!string.IsNullOrWhiteSpace(nom.Article))
                n.Add(new XElement("a", new XAttribute("m", nom.MaintienArticle ? 1 : 0), nom.Article.Trim()));
            n.Add(new XElement("l", nom.Libelle.Trim()));
            var q = Qualificatifs(nom.Qualificatifs);
            if (q != null) n.Add(q);
            return n;
        }

        private static MatiereFormeCollectiviteData.Nom Nom(XElement n)
        {
            var nom = new MatiereFormeCollectiviteData.Nom
            {
                Visible = (string)n.Attribute("v") != "0",
                Libelle = (string)n.Element("l") ?? "",
            };
            var a = n.Element("a");
            if (a != null)
            {
                nom.Article = a.Value;
                nom.MaintienArticle = (string)a.Attribute("m") != "0";
            }
            ReadQualificatifs(n, nom.Qualificatifs);
            return nom;
        }

        /// <summary>
        /// A corporate-body form: a level n (t="1" the territory) for each non-empty name, in order: v="0" hidden,
        /// a article (m="0" not kept), l label, q/i qualifiers; x the form given whole when there is no level.
        /// A congress adds its own name last as the level c="1".
        /// </summary>
        public static XElement CollectiviteToXml(MatiereFormeCollectiviteData f, MatiereFormeCollectiviteData.Nom congres = null)
        {
            var x = new XElement("f");
            // The territory is written first as its own level, with t="1" and only a label.
            if (!string.IsNullOrWhiteSpace(f.Territoire))
                x.Add(new XElement("n", new XAttribute("t", 1), new XElement("l", f.Territoire.Trim())));
            // Empty names are skipped, so the remaining names close up when read back.
            foreach (var nom in f.Noms.Where(n => !n.IsEmpty()))
                x.Add(Niveau(nom, null));
            if (congres != null && !congres.IsEmpty())
                x.Add(Niveau(congres, "c"));
            // As for persons, the whole form is kept only when no level was written.
            if (!x.HasElements) Add(x, "x", f.FormeAuLong);
            return x;
        }

        public static T CollectiviteFromXml<T>(T f, XElement x) where T : MatiereFormeCollectiviteData
        {
            // The congress level is left out here, so only the corporate-body part is read.
            var niveaux = x.Elements("n").Where(n => (string)n.Attribute("c") != "1").ToList();
            // The first level marked t="1" is the territory; every other level becomes a name, in
            // document order.
            var territoire = niveaux.FirstOrDefault(n => (string)n.Attribute("t") == "1");
            f.Territoire = territoire == null ? "" : (string)territoire.Element("l") ?? "";
            f.Noms.Clear();
            foreach (var n in niveaux.Where(n => n != territoire))
                f.Noms.Add(Nom(n));
            // The name list is padded with empty names to at least four: a territory with two
            // names gives two read names and two empty ones, and more than four are all kept.
            while (f.Noms.Count < 4)
                f.Noms.Add(new MatiereFormeCollectiviteData.Nom());
            f.FormeAuLong = (string)x.Element("x") ?? "";
            return f;
        }

        public static CongresFormeData CongresFromXml(CongresFormeData f, XElement x)
        {
            // The corporate-body part is read first; then the level with c="1" becomes the
            // congress name, or an empty name when there is none.
            CollectiviteFromXml(f, x);
            var congres = x.Elements("n").FirstOrDefault(n => (string)n.Attribute("c") == "1");
            f.Congres = congres == null ? new MatiereFormeCollectiviteData.Nom() : Nom(congres);
            return f;
        }
    }
}
