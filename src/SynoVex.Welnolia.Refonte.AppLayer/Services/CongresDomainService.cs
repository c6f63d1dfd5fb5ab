/*
 * Reads and saves a congress author: its signalétique, forms, state and status, and its ObvoLio
 * link inputs, on the same pattern as the corporate-body service. Each method loads the
 * Congres_Congres row by id with Single inside Run, so an unknown id throws; Welnolia fiche and
 * form rows are written, while the linked ObvoLio notice is only read. The congress fiche also
 * carries an IdCollectivite, which is returned with the forms and saved by UpdateCongresFormes,
 * creating a fiche with empty texts when none exists yet. Updates demand the author write role,
 * call DomainGestion.Touch and submit once.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Congress authors: forms, signalétique, management, ObvoLio link.</summary>
    public class CongresDomainService : ServiceBase, ICongresDomainService
    {
        public CongresSignaletique GetCongresSignaletique(int idCongres)
        {
            return Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == idCongres);
                // The Welnolia fields are filled only from an existing fiche; without one they
                // keep what ServerCreate set.
                var s = DomainGestion.With(CongresSignaletique.ServerCreate(idCongres), c);
                s.IdNoticeObvoLioPrevu = c.IdNoticeObvoLioPrevu;
                var f = c.Congres_Fiche;
                if (f != null)
                {
                    s.IdGenreCongresWelnolia = f.IdGenre;
                    // Two nationality columns are merged into one value, which the update splits
                    // back on save.
                    s.IdNationaliteWelnolia = DomainGestion.Nationalites(f.IdNationalite, f.IdNationalite2);
                    s.NoteNationaliteWelnolia = f.NoteNationalite ?? "";
                    s.DateDebutWelnolia = f.DateDebut;
                    s.DateFinWelnolia = f.DateFin;
                    s.CommentaireWelnolia = f.Commentaire ?? "";
                    s.SourceWelnolia = f.Source ?? "";
                    s.AdresseWelnolia = f.Adresse ?? "";
                    s.IdLangueEcritureWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesEcriture, null);
                    s.IdLangueTraductionWelnolia = GlobalDataService.IdLanguesXmlToList(f.IdLanguesTraduction, null);
                }
                // Null when no notice is linked or the notice lacks a congress row; the ObvoLio
                // fields then stay unset.
                var b = c.Congres_NoticeObvoLio == null ? null : c.Congres_NoticeObvoLio.ObvoLio_Congres;
                if (b != null)
                {
                    s.IdGenreCongresObvoLio = b.IdGenre;
                    // A single ObvoLio nationality, with 0 as the absent second one.
                    s.IdNationaliteObvoLio = DomainGestion.Nationalites(b.IdNationalite, 0);
                    s.DateDebutObvoLio = b.DateDebut;
                    s.DateFinObvoLio = b.DateFin;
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

        public void UpdateCongresSignaletique(CongresSignaletique congresSignaletique)
        {
            // Checked before Run, so nothing is loaded without the author write role.
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var s = congresSignaletique;
                var c = rdc.Congres_Congres.Single(x => x.Id == s.IdCongres);
                var f = c.Congres_Fiche;
                // First save of a congress: a fiche is created, linked and queued before its
                // fields are set.
                if (f == null)
                {
                    f = new Congres_Fiche { Congres_Congres = c };
                    rdc.Congres_Fiche.InsertOnSubmit(f);
                }
                f.IdGenre = s.IdGenreCongresWelnolia;
                int? nationalite; int nationalite2;
                // Reverses the merge done by the read, filling both nationality columns.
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
                // The planned notice id is stored on the congress row itself.
                c.IdNoticeObvoLioPrevu = s.IdNoticeObvoLioPrevu;
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Congres.UpdateCongresSignaletique");
            });
        }

        public AuteurFormesData GetCongresFormes(int idCongres)
        {
            return Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == idCongres);
                var data = DomainGestion.With(new AuteurFormesData { Id = idCongres, IdCategorie = Constants.Auteur.Categorie.IdCongres }, c);
                // The linked corporate body comes from the fiche and is null when the congress has
                // none.
                data.IdCollectivite = c.Congres_Fiche == null ? null : c.Congres_Fiche.IdCollectivite;
                // Welnolia forms first, by type then rank, read from XML and flagged false;
                // ObvoLio forms follow by id, flagged true, with only their normalised text.
                foreach (var f in c.Congres_Forme.OrderBy(f => f.IdTypeForme).ThenBy(f => f.RangForme))
                    AuteurFormeXml.AddForme(data, f.IdTypeForme, AuteurFormeXml.CongresFromXml(new CongresFormeData(f.Id, (byte)Source.Welnolia), f.Forme), false);
                if (c.Congres_NoticeObvoLio != null)
                {
                    foreach (var f in c.Congres_NoticeObvoLio.ObvoLio_Congres.ObvoLio_CongresForme.OrderBy(f => f.Id))
                        AuteurFormeXml.AddForme(data, f.IdTypeForme, new CongresFormeData(f.Id, (byte)Source.ObvoLio) { FormeAuLong = f.FormeNormee }, true);
                }
                return data;
            });
        }

        public void UpdateCongresFormes(AuteurFormesData auteurFormesData)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == auteurFormesData.Id);
                // UpdateDbRecords aligns the congress's form rows with the Welnolia forms of the
                // data, keyed by row Id and form Id; the factory makes rows tied to the congress
                // and the setter writes type, rank and XML.
                rdc.UpdateDbRecords(c.Congres_Forme.ToList(), AuteurFormeXml.FormesWelnolia(auteurFormesData), f => f.Id, e => e.Forme.Id,
                    () => new Congres_Forme { Congres_Congres = c },
                    (f, e) =>
                    {
                        f.IdTypeForme = e.IdTypeForme;
                        f.RangForme = e.Rang;
                        var forme = (MatiereFormeCollectiviteData)e.Forme;
                        // A CongresFormeData also passes its Congres part into the XML; any other
                        // collectivity form passes null, and a form of another type fails the
                        // cast.
                        f.Forme = AuteurFormeXml.CollectiviteToXml(forme, forme is CongresFormeData ? ((CongresFormeData)forme).Congres : null);
                        return true;
                    });
                var fiche = c.Congres_Fiche;
                // A fiche is created here only when a corporate body is to be set; its text
                // columns get empty strings rather than nulls.
                if (fiche == null && auteurFormesData.IdCollectivite.HasValue)
                {
                    fiche = new Congres_Fiche { Congres_Congres = c, NoteNationalite = "", Commentaire = "", Source = "", Adresse = "" };
                    rdc.Congres_Fiche.InsertOnSubmit(fiche);
                }
                // An existing fiche always takes the requested value, so a null IdCollectivite
                // clears the link.
                if (fiche != null)
                    fiche.IdCollectivite = auteurFormesData.IdCollectivite;
                // Cached authority forms of the congress are dropped in the same submit as the new
                // forms.
                rdc.Cache_CongresFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CongresFormeAutorite.Where(x => x.IdCongres == c.Id));
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Congres.UpdateCongresFormes");
            });
        }

        public EntiteGestion GetCongresGestion(int idCongres)
        {
            return Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == idCongres);
                // Hands the stored state and status to DomainGestion.Get with a congress
                // reference.
                return DomainGestion.Get(EntiteReference.NewForCongres(idCongres), c.IdEtat, c.IdStatut, c);
            });
        }

        public void UpdateCongresGestion(EntiteGestion entiteGestion)
        {
            CustomPrincipal.DemandRole(Habilitation.Auteur.Ecriture);
            Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == entiteGestion.EntiteReference.Id);
                // The history row is built from the stored state and status before they change; a
                // null from Historique ends the call with nothing saved.
                var h = DomainGestion.Historique(c.IdEtat, c.IdStatut, entiteGestion, () => new Congres_Historique { IdCongres = c.Id }, rdc);
                if (h == null) return;
                rdc.Congres_Historique.InsertOnSubmit(h);
                // The new state and status are written only once the history row is queued.
                c.IdEtat = (byte)entiteGestion.Etat;
                c.IdStatut = (byte)entiteGestion.Statut;
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Congres.UpdateCongresGestion");
            });
        }

        public LiaisonObvoLio GetCongresObvoLio(int idCongres)
        {
            return Run(rdc =>
            {
                var c = rdc.Congres_Congres.Single(x => x.Id == idCongres);
                // Passes the notice id or null, whether an authority form exists, whether the
                // congress has any Welnolia fiche or form, and its current link level.
                return DomainGestion.ObvoLio(EntiteReference.NewForCongres(idCongres), c,
                    c.Congres_NoticeObvoLio == null ? null : c.Congres_NoticeObvoLio.IdNotice,
                    c.Congres_Forme.Any(f => f.IdTypeForme == TypeForme.IdAutorite),
                    c.Congres_Fiche != null || c.Congres_Forme.Any(), c.NiveauLiaisonObvoLio, rdc);
            });
        }
    }
}
