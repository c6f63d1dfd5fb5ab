/*
 * Edits series rows through a RefonteDataContext. Each write checks the caller's role, runs inside
 * Run, loads the Serie_Serie row, applies the change, stamps the update time and user, and submits
 * once under a named transaction. Most single-part updates go through Update.
 * CreateOrUpdateNewSerie reuses the same Apply helpers for a series made or edited from a record's
 * edit. Reads build client data objects from the row, its fiche and SerieDataService. Delete
 * queues every dependent row before the series itself, and Profondeur walks collection links to
 * measure nesting depth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using TypeLiaison = SynoVex.Welnolia.Refonte.Constants.Serie.TypeLiaison;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Editing series on the model: signalétique, titles, brands, authors, links, models, indexation, management, deletion.</summary>
    public class SerieDomainService : ServiceBase, ISerieDomainService
    {
        /// <summary>The role the client opens the series panels with.</summary>
        internal const string Role = "Serie";

        /// <summary>Series are also proposed from a record's edit.</summary>
        private const string RoleEnregistrement = "Enregistrement";

        /// <summary>A series made from a record's edit is a proposal until checked.</summary>
        public SerieListData CreateOrUpdateNewSerie(int? idSerie, SerieSignaletique signaletique, SerieTitres titres, SerieMarqueLiaisonsData marques, SerieLiens liens)
        {
            // Either role is accepted here, whereas the updates that go through Update demand Role
            // itself.
            CustomPrincipal.DemandAnyRole(Role, RoleEnregistrement);
            return Run(rdc =>
            {
                Serie_Serie serie;
                // An id that matches no series throws from Load. With no id, a new row is built as
                // an active proposal from the Welnolia source, linked at the Welnolia-only ObvoLio
                // level.
                if (idSerie.HasValue)
                {
                    serie = Load(idSerie.Value, rdc);
                }
                else
                {
                    serie = new Serie_Serie
                    {
                        QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id, IdEtat = Etat.Propose.GetId(), IdStatut = Statut.Actif.GetId(),
                        IdSource = Source.Welnolia.GetId(), NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.WelnoliaUniquement.GetId()
                    };
                    // The insert is only queued, so the Apply helpers can hang fiche and link rows
                    // on the new entity before the single SubmitChanges.
                    rdc.Serie_Serie.InsertOnSubmit(serie);
                }
                // Each part is applied only when given, so a null part leaves that stored data
                // unchanged and the caller can send just what it edited.
                if (signaletique != null)
                    ApplySignaletique(serie, signaletique, rdc);
                if (titres != null)
                    ApplyTitres(serie, titres, rdc);
                if (marques != null)
                    ApplyMarques(serie, marques, rdc);
                if (liens != null)
                    ApplyLiens(serie, liens, rdc);
                // Touch stamps both new and existing series, so creation and last update start out
                // with the same time.
                Touch(serie, rdc);
                rdc.SubmitChanges("Serie.CreateOrUpdateNewSerie");
                // The list data is read after the submit, from the same context, so a new series
                // is read once it has been written.
                return SerieDataService.GetSerieListData(serie.Id, rdc);
            });
        }

        public SerieSignaletique GetSerieSignaletique(int idSerie)
        {
            return Run(rdc =>
            {
                var serie = Load(idSerie, rdc);
                // The Welnolia fields come from the fiche and the ObvoLio fields from the data
                // service. When either source is missing, its block is skipped and those fields
                // keep the defaults from ServerCreate.
                var data = SerieSignaletique.ServerCreate(idSerie);
                data.IdNoticeObvoLioPrevu = serie.IdNoticeObvoLioPrevu;
                var fiche = serie.Serie_Fiche;
                if (fiche != null)
                {
                    data.IdCategorieSerieWelnolia = fiche.IdCategorie;
                    data.IdPeriodiciteWelnolia = fiche.IdPeriodicite;
                    data.IdLangueWelnolia = fiche.IdLangues;
                    // Text fields come back as "" rather than null. ApplySignaletique stores a
                    // blank ISSN as null, so on reading it shows as "".
                    data.ISSNWelnolia = fiche.ISSN ?? "";
                    data.PresentationWelnolia = fiche.Presentation ?? "";
                    data.ConsigneWelnolia = fiche.Consigne ?? "";
                    data.DateDebutWelnolia = fiche.DateDebut;
                    data.DateFinWelnolia = fiche.DateFin;
                    data.IdTypeNumerotationWelnolia = fiche.IdTypeNumerotation;
                    data.GraphiqueWelnolia = fiche.Graphique;
                    data.MentionResponsabilite = fiche.MentionResponsabilite;
                }
                var obvolio = DataServices.SerieDataService.GetSerieDataObvoLio(idSerie, rdc);
                if (obvolio != null)
                {
                    data.IdCategorieSerieObvoLio = obvolio.IdCategorieSerie;
                    data.IdPeriodiciteObvoLio = obvolio.IdPeriodicite;
                    data.IdLangueObvoLio = obvolio.IdLangue;
                    data.ISSNObvoLio = obvolio.ISSN;
                    data.DateDebutObvoLio = obvolio.DateDebut;
                    data.DateFinObvoLio = obvolio.DateFin;
                    data.IdTypeNumerotationObvoLio = obvolio.IdTypeNumerotation;
                }
                return data;
            });
        }

        public void UpdateSerieSignaletique(SerieSignaletique signaletique) => Update(signaletique.IdSerie, "Serie.UpdateSerieSignaletique", (serie, rdc) => ApplySignaletique(serie, signaletique, rdc));

        public SerieTitres GetSerieTitres(int idSerie)
        {
            return Run(rdc => SerieDataService.GetTitres(idSerie, rdc));
        }

        public void UpdateSerieTitres(int idSerie, SerieTitres titres) => Update(idSerie, "Serie.UpdateSerieTitres", (serie, rdc) => ApplyTitres(serie, titres, rdc));

        public IList<SerieMarqueLiaisonsData> GetSerieMarques(int[] idsSerie)
        {
            // Makes one GetMarques call per id, in input order, so duplicate ids give duplicate
            // entries. The cast gives the IList that the interface returns.
            return Run(rdc => (IList<SerieMarqueLiaisonsData>)idsSerie.Select(id => SerieDataService.GetMarques(id, rdc)).ToList());
        }

        public void UpdateSerieMarques(int idSerie, SerieMarqueLiaisonsData marques) => Update(idSerie, "Serie.UpdateSerieMarques", (serie, rdc) => ApplyMarques(serie, marques, rdc));

        /// <summary>
        /// After a record's save, the series proposed while editing it and finally left unused (no record, no title being
        /// written, no other series pointing to them) are deleted; the used ones stay proposals.
        /// </summary>
        public void CheckPropositionsSeries(ICollection<int> idsSerie)
        {
            CustomPrincipal.DemandAnyRole(Role, RoleEnregistrement);
            var ids = idsSerie.ToList();
            byte propose = Etat.Propose.GetId();
            Run(rdc =>
            {
                // The whole filter runs in the query. Of the given ids, only series that are still
                // proposals and have no record link, no title-writing link and no series linking
                // to them are deleted; the others are left as they are.
                foreach (var serie in rdc.Serie_Serie.Where(s => ids.Contains(s.Id) && s.IdEtat == propose
                    && !s.Enregistrement_LiaisonSerie.Any() && !s.Enregistrement_RedactionTitre.Any() && !s.Liaison_SerieLie.Any()).ToList())
                {
                    Delete(serie, rdc);
                }
                // Submits even when nothing matched, which then writes nothing.
                rdc.SubmitChanges("Serie.CheckPropositionsSeries");
            });
        }

        public IList<SerieAuteurs> GetSerieAuteurs(int[] idsSerie)
        {
            return Run(rdc => (IList<SerieAuteurs>)idsSerie.Select(id => DataServices.SerieDataService.GetAuteurs(id, rdc)).ToList());
        }

        public void UpdateSerieAuteurs(int idSerie, SerieAuteurs auteurs)
        {
            Update(idSerie, "Serie.UpdateSerieAuteurs", (serie, rdc) =>
            {
                // Replaces all the author links. The old ones are deleted and the new ones are
                // inserted with Rang 1, 2, 3… in the given order, so a null list clears the
                // authors.
                rdc.Serie_LiaisonAuteur.DeleteAllOnSubmit(serie.Serie_LiaisonAuteur);
                byte rang = 0;
                foreach (var auteur in auteurs.Auteurs ?? new SerieAuteurData[0])
                    rdc.Serie_LiaisonAuteur.InsertOnSubmit(new Serie_LiaisonAuteur
                    {
                        IdSerie = serie.Id, IdAuteur = auteur.AuteurERL.EntiteReference.Id, IdCodeContribution = auteur.IdContribution, Rang = ++rang
                    });
            });
        }

        /// <summary>The links, each with the collection levels of its series (the client caps collection nesting).</summary>
        public SerieLiens GetSerieLiens(int idSerie, bool forSerieLiee = false)
        {
            return Run(rdc =>
            {
                var liens = SerieLiens.ServerCreate(idSerie);
                // Profondeur over Parents gives the levels above and over Enfants the levels
                // below. For example, if A is in collection B and B is in collection C, A gets
                // NbNiveauCollection 2.
                liens.NbNiveauCollection = Profondeur(idSerie, id => Parents(id, rdc));
                liens.NbNiveauSousCollection = Profondeur(idSerie, id => Enfants(id, rdc));
                // With forSerieLiee only the two depths are filled and the list of links stays
                // empty.
                if (!forSerieLiee)
                {
                    // Links are listed by their Id. For each one the linked series' list data is
                    // read once for its title and ISSN, and its own depths are walked in both
                    // directions.
                    foreach (var liaison in rdc.Serie_Liaison.Where(l => l.IdSerie == idSerie).OrderBy(l => l.Id).ToList())
                    {
                        var lie = SerieDataService.GetSerieListData(liaison.IdSerieLie, rdc);
                        var lien = SerieLien.ServerCreate(liaison.Id);
                        lien.IdSerieLie = liaison.IdSerieLie;
                        lien.IdTypeLiaison = liaison.IdTypeLiaison;
                        lien.IdSource = liaison.IdSource;
                        lien.TitreAutorite = lie.TitreNorme;
                        lien.ISSN = lie.ISSN;
                        lien.NbNiveauCollection = Profondeur(liaison.IdSerieLie, id => Parents(id, rdc));
                        lien.NbNiveauSousCollection = Profondeur(liaison.IdSerieLie, id => Enfants(id, rdc));
                        liens.Liens.Add(lien);
                    }
                }
                return liens;
            });
        }

        public void UpdateSerieLiens(SerieLiens liens) => Update(liens.IdSerie, "Serie.UpdateSerieLiens", (serie, rdc) => ApplyLiens(serie, liens, rdc));

        public ModelesData GetSerieModeles(int idSerie)
        {
            return Run(rdc =>
            {
                var modeles = new ModelesData(idSerie);
                DataServices.SerieDataService.GetSerieModeles(modeles, Load(idSerie, rdc));
                return modeles;
            });
        }

        public void UpdateSerieModeles(ModelesData modeles)
        {
            Update(modeles.IdSerie, "Serie.UpdateSerieModeles", (serie, rdc) =>
            {
                // Replaces the accompanying material. Blank descriptions are dropped, the rest are
                // trimmed, and Rang counts kept entries only: "A", " ", " B " become "A" rank 1
                // and "B" rank 2.
                rdc.Serie_MaterielAccompagnement.DeleteAllOnSubmit(serie.Serie_MaterielAccompagnement);
                short rang = 0;
                foreach (var materiel in (modeles.MaterielsAccompagnement ?? new MaterielData[0]).Where(m => !string.IsNullOrWhiteSpace(m.Description)))
                    rdc.Serie_MaterielAccompagnement.InsertOnSubmit(new Serie_MaterielAccompagnement { IdSerie = serie.Id, Rang = ++rang, Texte = materiel.Description.Trim() });
                // Stored and given models are paired by Id. New rows are made for this series, and
                // each paired row gets the category and the profile serialized to binary.
                rdc.UpdateDbRecords(serie.Serie_Modele, modeles.Modeles ?? new ModeleBaseData[0], m => m.Id, m => m.Id,
                    () => new Serie_Modele { IdSerie = serie.Id },
                    (db, m) =>
                    {
                        db.IdCategorie = m.IdCategorie;
                        // Returning true reports the row as changed every time.
                        db.ModelePDD = SerializationHelper.ConvertToBinary(m.Profil);
                        return true;
                    });
            });
        }

        public IndexationData GetIndexationData(int idSerie)
        {
            return Run(rdc =>
            {
                var data = new IndexationData();
                DataServices.SerieDataService.FillIndexationData(data, idSerie, rdc);
                return data;
            });
        }

        public void UpdateIndexationData(int idSerie, IndexationData indexationData)
        {
            Update(idSerie, "Serie.UpdateIndexationData", (serie, rdc) =>
            {
                // Themes and genres are keyed by id and ranked through SetRang, which reports a
                // change only when the stored rank differs. A null list is taken as empty.
                rdc.UpdateDbSet(serie.Serie_LiaisonTheme, indexationData.Theme ?? new int[0], l => l.IdTheme, id => id,
                    id => new Serie_LiaisonTheme { IdSerie = serie.Id, IdTheme = id }, (db, id, rang) => SetRang(() => db.Rang, r => db.Rang = r, rang));
                rdc.UpdateDbSet(serie.Serie_LiaisonGenre, indexationData.Genre ?? new int[0], l => l.IdGenre, id => id,
                    id => new Serie_LiaisonGenre { IdSerie = serie.Id, IdGenre = id }, (db, id, rang) => SetRang(() => db.Rang, r => db.Rang = r, rang));
                // Publics are deduplicated first and carry no rank. Themes and genres are not
                // deduplicated.
                rdc.UpdateDbSet(serie.Serie_LiaisonPublic, (indexationData.Public ?? new int[0]).Distinct(), l => l.IdPublic,
                    id => new Serie_LiaisonPublic { IdSerie = serie.Id, IdPublic = id });
                // Dewey rows are keyed by the pair (IdDewey, IdNotationGeographique), so one Dewey
                // with two geographic notations gives two rows. New rows start with an empty
                // literature country code, which the update step then fills.
                rdc.UpdateDbSet(serie.Serie_LiaisonDewey, indexationData.Dewey ?? new LienDewey[0], l => (l.IdDewey, l.IdNotationGeographique), d => (d.IdDewey, d.IdNotationGeographique),
                    key => new Serie_LiaisonDewey { IdSerie = serie.Id, IdDewey = key.Item1, IdNotationGeographique = key.Item2, CodePaysLitterature = "" },
                    (db, d, rang) =>
                    {
                        db.OeuvreOuCritique = LienDeweyUtils.OCToDb(d.OeuvreOuCritique);
                        db.CodePaysLitterature = d.CodePaysLitterature ?? "";
                        // The rank is cast to byte with no check.
                        db.Rang = (byte)rang;
                        return true;
                    });
            });
        }

        public EntiteGestion GetSerieGestion(int idSerie)
        {
            return Run(rdc =>
            {
                var serie = Load(idSerie, rdc);
                var gestion = EntiteGestion.ServerCreate(new EntiteReference(TypeEntite.IdSerie, idSerie));
                // The stored bytes are cast straight to the Etat and Statut enums.
                gestion.Etat = (Etat)serie.IdEtat;
                gestion.Statut = (Statut)serie.IdStatut;
                return gestion;
            });
        }

        /// <summary>
        /// SetGestion writes a history row and touches the series only when the state or the status
        /// actually changes.
        /// </summary>
        public void UpdateSerieGestion(EntiteGestion gestion) => Update(gestion.EntiteReference.Id, "Serie.UpdateSerieGestion", (serie, rdc) => SetGestion(serie, gestion.Etat.GetId(), gestion.Statut.GetId(), rdc));

        public LiaisonObvoLio GetSerieObvoLio(int idSerie)
        {
            return Run(rdc =>
            {
                var serie = Load(idSerie, rdc);
                // With no ObvoLio link the notice id is null, and so are NoObvoLio and the UNIMARC
                // text.
                string idNotice = serie.Serie_LiaisonObvoLio?.IdObvoLio;
                return new LiaisonObvoLio(new EntiteReference(TypeEntite.IdSerie, idSerie))
                {
                    IdNotice = idNotice,
                    NoObvoLio = idNotice == null ? null : ObvoLio_Notice.NoObvoLioComplet(idNotice),
                    IsFormeAutoriteWelnolia = serie.Serie_Fiche?.Serie_Appellation.Any() ?? false,
                    HasWelnoliaData = serie.Serie_Fiche != null,
                    _Unimarc = idNotice == null ? null : Unimarc(idNotice, rdc),
                    IdNiveauLiaisonObvoLio = serie.NiveauLiaisonObvoLio
                };
            });
        }

        public void ModificationGroupee(ModificationGroupee modificationGroupee)
        {
            CustomPrincipal.DemandRole(Role);
            // A null id list is taken as empty, so nothing is changed.
            var ids = (modificationGroupee.IdsSerie ?? new int[0]).ToList();
            Run(rdc =>
            {
                // Series are loaded group by group through MatiereService.Chunks instead of with
                // one Contains over every id.
                foreach (var chunk in MatiereService.Chunks(ids))
                {
                    foreach (var serie in rdc.Serie_Serie.Where(s => chunk.Contains(s.Id)).ToList())
                    {
                        // For any flag left unset, the series' current value is passed back, so
                        // SetGestion sees no change for that part and records none.
                        SetGestion(serie, modificationGroupee.ChangeEtat ? modificationGroupee.IdEtat.GetId() : serie.IdEtat,
                            modificationGroupee.ChangeStatut ? modificationGroupee.IdStatut.GetId() : serie.IdStatut, rdc);
                        if (modificationGroupee.ChangeCategorie)
                        {
                            // Fiche creates a fiche when it is missing. Touch is called here
                            // because SetGestion touches only on a state or status change.
                            Fiche(serie, rdc).IdCategorie = modificationGroupee.IdCategorie;
                            Touch(serie, rdc);
                        }
                    }
                }
                // All the grouped changes go in one submit.
                rdc.SubmitChanges("Serie.ModificationGroupee");
            });
        }

        public string GetSerieDeletionImpact(int idSerie)
        {
            return Run(rdc => SerieDataService.GetSerieDeletionImpact(idSerie, rdc));
        }

        public bool DeleteSerie(int idSerie, string password)
        {
            CustomPrincipal.DemandRole(Role);
            return Run(rdc =>
            {
                // A wrong password returns false with nothing changed.
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                string impact = SerieDataService.GetSerieDeletionImpact(idSerie, rdc);
                // A non-empty impact text throws, so a series that is still in use is never
                // deleted.
                if (!string.IsNullOrEmpty(impact))
                    throw new InvalidOperationException(impact);
                Delete(Load(idSerie, rdc), rdc);
                rdc.SubmitChanges("Serie.DeleteSerie");
                return true;
            });
        }

        /// <summary>
        /// The longest chain of steps from a series (its collection levels above or below): 0 for none, loops ignored.
        /// </summary>
        public static int Profondeur(int id, Func<int, IEnumerable<int>> suivants, ISet<int> vus = null)
        {
            // vus holds the current path, seeded with the start id. A series is added before
            // recursing and removed after, so a loop back onto the path is skipped while the same
            // series can still be reached along another branch. With A→B, B→C and C→A, starting
            // from A gives 2.
            vus = vus ?? new HashSet<int> { id };
            int profondeur = 0;
            // Distinct keeps a series listed twice by one step from being walked twice. The
            // results are copied to a list before recursing.
            foreach (int suivant in suivants(id).Distinct().ToList())
            {
                if (vus.Add(suivant))
                {
                    profondeur = Math.Max(profondeur, 1 + Profondeur(suivant, suivants, vus));
                    vus.Remove(suivant);
                }
            }
            return profondeur;
        }

        /// <summary>The series a series is in (its collection link, or a series listing it as sub-collection); macro-bibliographic links aside.</summary>
        private static IEnumerable<int> Parents(int id, RefonteDataContext rdc)
        {
            // A series' parent is either the target of its own Collection link or a series that
            // lists it through a SousCollection link. In both cases the other end is returned.
            short collection = (short)TypeLiaison.Collection, sousCollection = (short)TypeLiaison.SousCollection;
            byte macro = Source.MacroBibliographique.GetId();
            return rdc.Serie_Liaison.Where(l => l.IdSource != macro && ((l.IdSerie == id && l.IdTypeLiaison == collection) || (l.IdSerieLie == id && l.IdTypeLiaison == sousCollection)))
                .Select(l => l.IdSerie == id ? l.IdSerieLie : l.IdSerie).ToList();
        }

        private static IEnumerable<int> Enfants(int id, RefonteDataContext rdc)
        {
            short collection = (short)TypeLiaison.Collection, sousCollection = (short)TypeLiaison.SousCollection;
            byte macro = Source.MacroBibliographique.GetId();
            // This mirrors Parents: its own SousCollection targets, and series whose Collection
            // link points to it.
            return rdc.Serie_Liaison.Where(l => l.IdSource != macro && ((l.IdSerie == id && l.IdTypeLiaison == sousCollection) || (l.IdSerieLie == id && l.IdTypeLiaison == collection)))
                .Select(l => l.IdSerie == id ? l.IdSerieLie : l.IdSerie).ToList();
        }

        private static Serie_Serie Load(int idSerie, RefonteDataContext rdc)
        {
            // An unknown id throws EntityNotFoundException instead of returning null.
            return rdc.Serie_Serie.SingleOrDefault(s => s.Id == idSerie) ?? throw new EntityNotFoundException(typeof(SerieData), idSerie);
        }

        private static void Update(int idSerie, string typeTransaction, Action<Serie_Serie, RefonteDataContext> update)
        {
            // Every single-part update checks Role, then loads, applies, touches and submits under
            // the given transaction name, all in one context.
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var serie = Load(idSerie, rdc);
                update(serie, rdc);
                Touch(serie, rdc);
                rdc.SubmitChanges(typeTransaction);
            });
        }

        private static void Touch(Serie_Serie serie, RefonteDataContext rdc)
        {
            serie.QuandMiseAJour = rdc.Now;
            serie.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
        }

        private static bool SetRang(Func<byte> get, Action<byte> set, int rang)
        {
            // Returns whether the rank was changed. A stored 2 with rank 2 gives false, and a
            // stored 2 with rank 3 sets 3 and gives true.
            if (get() == rang)
                return false;
            set((byte)rang);
            return true;
        }

        private static void SetGestion(Serie_Serie serie, byte idEtat, byte idStatut, RefonteDataContext rdc)
        {
            // Nothing is written when neither value changes.
            if (serie.IdEtat == idEtat && serie.IdStatut == idStatut)
                return;
            // The history row holds only the parts that change, with null for the unchanged one. A
            // state change at the same status records IdEtat and leaves IdStatut null.
            rdc.Serie_Historique.InsertOnSubmit(new Serie_Historique
            {
                IdSerie = serie.Id, Quand = rdc.Now, IdUtilisateur = CustomPrincipal.Current.Id,
                IdEtat = serie.IdEtat != idEtat ? idEtat : (byte?)null, IdStatut = serie.IdStatut != idStatut ? idStatut : (byte?)null
            });
            serie.IdEtat = idEtat;
            serie.IdStatut = idStatut;
            Touch(serie, rdc);
        }

        /// <summary>The series' Welnolia fiche, made when it has none yet.</summary>
        private static Serie_Fiche Fiche(Serie_Serie serie, RefonteDataContext rdc)
        {
            // A new fiche is made only when the series has none. It starts with an empty
            // MentionResponsabilite, is linked to the series and is queued for insert.
            if (serie.Serie_Fiche != null)
                return serie.Serie_Fiche;
            var fiche = new Serie_Fiche { MentionResponsabilite = "" };
            fiche.Serie_Serie = serie;
            rdc.Serie_Fiche.InsertOnSubmit(fiche);
            return fiche;
        }

        private static void ApplySignaletique(Serie_Serie serie, SerieSignaletique s, RefonteDataContext rdc)
        {
            // A blank planned notice id or ISSN is stored as null and any other value is trimmed.
            // The remaining fields are copied as given, nulls included.
            serie.IdNoticeObvoLioPrevu = string.IsNullOrWhiteSpace(s.IdNoticeObvoLioPrevu) ? null : s.IdNoticeObvoLioPrevu.Trim();
            var fiche = Fiche(serie, rdc);
            fiche.IdCategorie = s.IdCategorieSerieWelnolia;
            fiche.IdPeriodicite = s.IdPeriodiciteWelnolia;
            fiche.IdLangues = s.IdLangueWelnolia;
            fiche.ISSN = string.IsNullOrWhiteSpace(s.ISSNWelnolia) ? null : s.ISSNWelnolia.Trim();
            fiche.Presentation = s.PresentationWelnolia;
            fiche.Consigne = s.ConsigneWelnolia;
            fiche.DateDebut = s.DateDebutWelnolia;
            fiche.DateFin = s.DateFinWelnolia;
            fiche.IdTypeNumerotation = s.IdTypeNumerotationWelnolia;
            fiche.Graphique = s.GraphiqueWelnolia;
            fiche.MentionResponsabilite = s.MentionResponsabilite ?? "";
        }

        private static void ApplyTitres(Serie_Serie serie, SerieTitres titres, RefonteDataContext rdc)
        {
            var fiche = Fiche(serie, rdc);
            // Titles are stored as XML. Appellations are paired with the given ones by Id and new
            // ones are hung on the fiche.
            fiche.TitreCle = TitreCalipseUtils.TitreDetailsToXml(titres.TitreCle);
            fiche.TitreAbrege = TitreCalipseUtils.TitreDetailsToXml(titres.TitreAbrege);
            fiche.TitreCouverture = TitreCalipseUtils.TitreDetailsToXml(titres.TitreCouverture);
            fiche.TitreDos = TitreCalipseUtils.TitreDetailsToXml(titres.TitreDos);
            fiche.TitreJaquette = TitreCalipseUtils.TitreDetailsToXml(titres.TitreJaquette);
            fiche.Titre4emeCouverture = TitreCalipseUtils.TitreDetailsToXml(titres.Titre4emeCouverture);
            fiche.TitreSignificatif = titres.TitreSignificatif;
            rdc.UpdateDbRecords(fiche.Serie_Appellation, titres.Appellations ?? new Appellation[0], a => a.Id, a => a.Id,
                () => new Serie_Appellation { Serie_Fiche = fiche },
                (db, a) =>
                {
                    // Variants that convert to null are dropped. With none left, Variante is null
                    // rather than an empty element.
                    var variantes = (a.Variantes ?? new TitreDetails.SingleTitre[0]).Select(TitreCalipseUtils.SingleTitreToXml).Where(v => v != null).ToList();
                    db.IdTypeAppellation = a.IdTypeAppellation;
                    db.Titre = TitreCalipseUtils.TitreDetailsToXml(a.Titre);
                    db.Variante = variantes.Count == 0 ? null : new XElement("ts", variantes);
                    db.DateDebut = a.DateDebut ?? "";
                    db.DateFin = a.DateFin ?? "";
                    return true;
                });
        }

        private static void ApplyMarques(Serie_Serie serie, SerieMarqueLiaisonsData marques, RefonteDataContext rdc)
        {
            // Replaces all the brand links. Active brands come first, then historical ones, with
            // one rank running across both: two active and one historical give ranks 1 and 2
            // unflagged, then rank 3 flagged historical.
            rdc.Serie_LiaisonMarque.DeleteAllOnSubmit(serie.Serie_LiaisonMarque);
            byte rang = 0;
            foreach (var marque in (marques.Actives ?? new SerieMarqueLiaisonData[0]).Select(m => Tuple.Create(m, false))
                .Concat((marques.Historiques ?? new SerieMarqueLiaisonData[0]).Select(m => Tuple.Create(m, true))))
            {
                rdc.Serie_LiaisonMarque.InsertOnSubmit(new Serie_LiaisonMarque
                {
                    Serie_Serie = serie, IdMarque = marque.Item1.Marque.EntiteReference.Id, Rang = ++rang, Historique = marque.Item2,
                    DateDebut = marque.Item1.DateDebut, DateFin = marque.Item1.DateFin, Coediteur = marque.Item1.Coéditeur
                });
            }
        }

        private static void ApplyLiens(Serie_Serie serie, SerieLiens liens, RefonteDataContext rdc)
        {
            // Links are paired with the given ones by Id. New ones are attached to this series,
            // and each gets its target, type and source.
            rdc.UpdateDbRecords(serie.Serie_Liaison, liens.Liens ?? new List<SerieLien>(), l => l.Id, l => l.Id,
                () => new Serie_Liaison { Serie_Serie = serie },
                (db, l) =>
                {
                    db.IdSerieLie = l.IdSerieLie;
                    db.IdTypeLiaison = l.IdTypeLiaison;
                    db.IdSource = l.IdSource;
                    return true;
                });
        }

        private static string Unimarc(string idNotice, RefonteDataContext rdc)
        {
            // Returns null when the notice has no stored UNIMARC data. Otherwise it reads only the
            // first record, and returns null if there is none.
            var unimarc = rdc.ObvoLio_Notice.Where(n => n.Id == idNotice).Select(n => n.Unimarc).SingleOrDefault();
            if (unimarc == null)
                return null;
            using (var stream = new MemoryStream(unimarc.ToArray()))
            {
                var reader = new DataLayer.ObvoLio.Unimarc.Reader(stream);
                return reader.Next() ? reader.ToUnimarcText() : null;
            }
        }

        /// <summary>Deletes a series with its fiche, titles, links, indexation, models, management rows and the inherited marketing links it takes or leaves; a series subject stops pointing to it.</summary>
        public static void Delete(Serie_Serie serie, RefonteDataContext rdc)
        {
            // Nothing is removed until the caller submits. Links are deleted in both directions,
            // and the fiche's appellations are deleted with the fiche.
            if (serie.Serie_Fiche != null)
            {
                rdc.Serie_Appellation.DeleteAllOnSubmit(serie.Serie_Fiche.Serie_Appellation);
                rdc.Serie_Fiche.DeleteOnSubmit(serie.Serie_Fiche);
            }
            rdc.Serie_LiaisonMarque.DeleteAllOnSubmit(serie.Serie_LiaisonMarque);
            rdc.Serie_LiaisonAuteur.DeleteAllOnSubmit(serie.Serie_LiaisonAuteur);
            rdc.Serie_Liaison.DeleteAllOnSubmit(serie.Serie_Liaison);
            rdc.Serie_Liaison.DeleteAllOnSubmit(serie.Liaison_SerieLie);
            rdc.Serie_LiaisonTheme.DeleteAllOnSubmit(serie.Serie_LiaisonTheme);
            rdc.Serie_LiaisonGenre.DeleteAllOnSubmit(serie.Serie_LiaisonGenre);
            rdc.Serie_LiaisonPublic.DeleteAllOnSubmit(serie.Serie_LiaisonPublic);
            rdc.Serie_LiaisonDewey.DeleteAllOnSubmit(serie.Serie_LiaisonDewey);
            rdc.Serie_Modele.DeleteAllOnSubmit(serie.Serie_Modele);
            rdc.Serie_MaterielAccompagnement.DeleteAllOnSubmit(serie.Serie_MaterielAccompagnement);
            rdc.Serie_Gestion.DeleteAllOnSubmit(serie.Serie_Gestion);
            rdc.Serie_GestionLock.DeleteAllOnSubmit(serie.Serie_GestionLock);
            rdc.Serie_Historique.DeleteAllOnSubmit(serie.Serie_Historique);
            rdc.Serie_ControleAction.DeleteAllOnSubmit(serie.Serie_ControleAction);
            if (serie.Serie_LiaisonObvoLio != null)
                rdc.Serie_LiaisonObvoLio.DeleteOnSubmit(serie.Serie_LiaisonObvoLio);
            // The inherited marketing links it takes or leaves explicitly go with it (its own links keep it, see the impact).
            if (serie.Commercialisation_Commercialisable != null)
                rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(serie.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.ToList());
            // The list is copied first so the loop does not enumerate the collection it changes.
            // Subject rows stay and only lose their series reference.
            foreach (var matiere in serie.Matiere_Serie.ToList())
                matiere.Serie_Serie = null;
            rdc.Serie_Serie.DeleteOnSubmit(serie);
        }
    }
}
