/*
 * Reads and saves a corporate body's author data: its signalétique, its forms, its state and
 * status, and the inputs for its ObvoLio link. Each method works inside Run on the data context it
 * is given and loads the Collectivite_Collectivite row by id with Single, so an unknown or
 * repeated id throws. Data comes from two sides: the Welnolia fiche and form rows, which the
 * updates write, and the linked ObvoLio notice, which is only read. Every update demands the
 * author write role first, changes rows, calls DomainGestion.Touch and submits once under a label
 * naming the operation.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Corporate-body authors: forms, signalétique, management, ObvoLio link.</summary>
    public class CollectiviteDomainService : ServiceBase, ICollectiviteDomainService
    {
        public CollectiviteSignaletique GetCollectiviteSignaletique(int idCollectivite)
        {
            return Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == idCollectivite);
                // DomainGestion.With fills the new signalétique from the body row; the Welnolia
                // fields below are set only when a fiche exists, so a body never saved keeps the
                // values ServerCreate gave them.
                var s = DomainGestion.With(CollectiviteSignaletique.ServerCreate(idCollectivite), c);
                s.IdNoticeObvoLioPrevu = c.IdNoticeObvoLioPrevu;
                var f = c.Collectivite_Fiche;
                if (f != null)
                {
                    s.IdGenreCollectiviteWelnolia = f.IdGenre;
                    // The fiche's two nationality columns become one value;
                    // UpdateCollectiviteSignaletique splits it back with the other Nationalites
                    // overload.
                    s.IdNationaliteWelnolia = DomainGestion.Nationalites(f.IdNationalite, f.IdNationalite2);
                    // Null text columns are handed out as empty strings, the same fallback the
                    // update applies when writing.
                    s.NoteNationaliteWelnolia = f.NoteNationalite ?? "";
                    s.DateDebutWelnolia = f.DateDebut;
                    s.DateFinWelnolia = f.DateFin;
                    s.CommentaireWelnolia = f.Commentaire ?? "";
                    s.SourceWelnolia = f.Source ?? "";
                    s.AdresseWelnolia = f.Adresse ?? "";
                    s.IdLangueEcritureWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesEcriture, null);
                    s.IdLangueTraductionWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesTraduction, null);
                }
                // The ObvoLio side is read through the notice link and stays unset when the body
                // has no notice or the notice has no corporate body row.
                var b = c.Collectivite_NoticeObvoLio == null ? null : c.Collectivite_NoticeObvoLio.ObvoLio_Collectivite;
                if (b != null)
                {
                    s.IdGenreCollectiviteObvoLio = b.IdGenre;
                    // The ObvoLio record has a single nationality, so 0 fills the second slot.
                    s.IdNationaliteObvoLio = DomainGestion.Nationalites(b.IdNationalite, 0);
                    s.DateDebutObvoLio = b.DateDebut;
                    s.DateFinObvoLio = b.DateFin;
                    // Unlike the Welnolia side, ObvoLio texts are copied without an empty-string
                    // fallback, so a null stays null.
                    s.SourceObvoLio = b.Source;
                    s.AdresseObvoLio = b.Adresse;
                    s.IdLangueEcritureObvoLio = GlobalDataService.IdLanguesXmlToList(b.IdLanguesEcriture, null);
                    s.IdLangueTraductionObvoLio = GlobalDataService.IdLanguesXmlToList(b.IdLanguesTraduction, null);
                    s.ARK = b.ARK;
                    s.ISNI = b.ISNI;
                }
                return s;
            });
        }

        public void UpdateCollectiviteSignaletique(CollectiviteSignaletique collectiviteSignaletique)
        {
            // The role is demanded before Run, so no row is read or changed without it.
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var s = collectiviteSignaletique;
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == s.IdCollectivite);
                var f = c.Collectivite_Fiche;
                // A body saved for the first time has no fiche: one is created, linked to the body
                // and queued, then filled like an existing one.
                if (f == null)
                {
                    f = new Collectivite_Fiche { Collectivite_Collectivite = c };
                    rdc.Collectivite_Fiche.InsertOnSubmit(f);
                }
                f.IdGenre = s.IdGenreCollectiviteWelnolia;
                int? nationalite; int nationalite2;
                // Splits the combined nationality value back into the fiche's two columns.
                DomainGestion.Nationalites(s.IdNationaliteWelnolia, out nationalite, out nationalite2);
                f.IdNationalite = nationalite;
                f.IdNationalite2 = nationalite2;
                f.NoteNationalite = s.NoteNationaliteWelnolia ?? "";
                f.DateDebut = s.DateDebutWelnolia;
                f.DateFin = s.DateFinWelnolia;
                f.Commentaire = s.CommentaireWelnolia ?? "";
                f.Source = s.SourceWelnolia ?? "";
                f.Adresse = s.AdresseWelnolia ?? "";
                f.IdLanguesEcriture = GlobalDataService.IdLanguesListToXml(s.IdLangueEcritureWelnolia, true);
                f.IdLanguesTraduction = GlobalDataService.IdLanguesListToXml(s.IdLangueTraductionWelnolia, true);
                // The planned ObvoLio notice id lives on the body row, not on the fiche.
                c.IdNoticeObvoLioPrevu = s.IdNoticeObvoLioPrevu;
                // Touch is called before SubmitChanges so whatever it changes is saved in the same
                // submit.
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Collectivite.UpdateCollectiviteSignaletique");
            });
        }

        public AuteurFormesData GetCollectiviteFormes(int idCollectivite)
        {
            return Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == idCollectivite);
                var data = DomainGestion.With(new AuteurFormesData { Id = idCollectivite, IdCategorie = Constants.Auteur.Categorie.IdCollectivite }, c);
                // Welnolia forms go in first, ordered by type then rank and parsed from their XML,
                // with the last AddForme flag false; the ObvoLio forms follow with the flag true.
                foreach (var f in c.Collectivite_Forme.OrderBy(f => f.IdTypeForme).ThenBy(f => f.RangForme))
                    AuteurFormeXml.AddForme(data, f.IdTypeForme, AuteurFormeXml.CollectiviteFromXml(new CollectiviteFormeData(f.Id, (byte)Source.Welnolia), f.Forme), false);
                if (c.Collectivite_NoticeObvoLio != null)
                {
                    // ObvoLio forms are ordered by id and carry only their normalised form, placed
                    // in FormeAuLong.
                    foreach (var f in c.Collectivite_NoticeObvoLio.ObvoLio_Collectivite.ObvoLio_CollectiviteForme.OrderBy(f => f.Id))
                        AuteurFormeXml.AddForme(data, f.IdTypeForme, new CollectiviteFormeData(f.Id, (byte)Source.ObvoLio) { FormeAuLong = f.FormeNormee }, true);
                }
                return data;
            });
        }

        public void UpdateCollectiviteFormes(AuteurFormesData auteurFormesData)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == auteurFormesData.Id);
                // Reconciles the body's current form rows with the forms
                // AuteurFormeXml.FormesWelnolia takes from the data, keyed by row Id and form Id;
                // new rows come from the factory already tied to the body, and the setter writes
                // type, rank and XML.
                rdc.UpdateDbRecords(c.Collectivite_Forme.ToList(), AuteurFormeXml.FormesWelnolia(auteurFormesData), f => f.Id, e => e.Forme.Id,
                    () => new Collectivite_Forme { Collectivite_Collectivite = c },
                    (f, e) =>
                    {
                        f.IdTypeForme = e.IdTypeForme;
                        f.RangForme = e.Rang;
                        // Each incoming form must be a MatiereFormeCollectiviteData, or the cast
                        // throws before anything is submitted.
                        f.Forme = AuteurFormeXml.CollectiviteToXml((MatiereFormeCollectiviteData)e.Forme);
                        return true;
                    });
                // The body's cached authority forms are queued for deletion in the same submit, so
                // no cache row built from the old forms is left.
                rdc.Cache_CollectiviteFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CollectiviteFormeAutorite.Where(x => x.IdCollectivite == c.Id));
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Collectivite.UpdateCollectiviteFormes");
            });
        }

        public EntiteGestion GetCollectiviteGestion(int idCollectivite)
        {
            return Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == idCollectivite);
                // The state and status stored on the row are passed with the entity reference to
                // DomainGestion.Get.
                return DomainGestion.Get(EntiteReference.NewForCollectivite(idCollectivite), c.IdEtat, c.IdStatut, c);
            });
        }

        public void UpdateCollectiviteGestion(EntiteGestion entiteGestion)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == entiteGestion.EntiteReference.Id);
                // Historique receives the current state and status before they are overwritten;
                // when it returns null the method returns without touching or submitting anything.
                var h = DomainGestion.Historique(c.IdEtat, c.IdStatut, entiteGestion, () => new Collectivite_Historique { IdCollectivite = c.Id }, rdc);
                if (h == null) return;
                rdc.Collectivite_Historique.InsertOnSubmit(h);
                // Only after the history row is queued are the new state and status written,
                // narrowed to byte for the columns.
                c.IdEtat = (byte)entiteGestion.Etat;
                c.IdStatut = (byte)entiteGestion.Statut;
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Collectivite.UpdateCollectiviteGestion");
            });
        }

        public LiaisonObvoLio GetCollectiviteObvoLio(int idCollectivite)
        {
            return Run(rdc =>
            {
                var c = rdc.Collectivite_Collectivite.Single(x => x.Id == idCollectivite);
                // Passes the notice id (null without a notice), whether an authority-type form
                // exists, whether any Welnolia data exists as a fiche or a form, and the current
                // link level.
                return DomainGestion.ObvoLio(EntiteReference.NewForCollectivite(idCollectivite), c,
                    c.Collectivite_NoticeObvoLio == null ? null : c.Collectivite_NoticeObvoLio.IdNotice,
                    c.Collectivite_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite),
                    c.Collectivite_Fiche != null || c.Collectivite_Forme.Any(), c.NiveauLiaisonObvoLio, rdc);
            });
        }
    }
}
