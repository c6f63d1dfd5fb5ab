/*
 * Edits subject headings: most public methods open a data context through Run, load a MatiereFiche
 * for the heading, read or change it, and for writes first demand the Matiere role and end with
 * one named SubmitChanges. MatiereFiche pairs the Matiere_Autorite row with its category record
 * and reaches forms, notice, history and link rows by reflection on names built from s_Categories,
 * so every category shares the same code. MatiereFormeXml converts between the XML kept in form
 * rows and the per-category FormeBaseData the client edits. Merges check MergeConflicts before
 * moving record and work links with MoveLiens, and deletion goes through Delete, which keeps a
 * person or body still used as an author.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Categorie = SynoVex.Welnolia.Refonte.Constants.Matiere.Categorie;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Editing subject headings on the model: forms, signalétique, information, management, merge, deletion.</summary>
    public class MatiereDomainService : ServiceBase, IMatiereDomainService
    {
        /// <summary>The role the client opens the subject panels with.</summary>
        internal const string Role = "Matiere";

        /// <summary>
        /// Without an id, creates a heading of the form's category: proposed or valid as
        /// proposition says, active, with the form's source, and linked to Welnolia only. With an
        /// id, loads it and drops the cached authority form so the author side does not read the
        /// old one. Either way the usage type and the geographic subdivision type are overwritten,
        /// null included. The returned id is read after SubmitChanges, once a new heading has been
        /// inserted.
        /// </summary>
        public int? CreateOrUpdateExNihilo(int? idMatiere, FormeBaseData forme, byte? idTypeEmploi, byte? idTypeSubdivGeo, bool proposition)
        {
            CustomPrincipal.DemandRole(Role);
            return Run(rdc =>
            {
                MatiereFiche fiche;
                if (idMatiere.HasValue)
                {
                    fiche = MatiereFiche.Load(idMatiere.Value, rdc);
                    fiche.DeleteCacheFormeAutorite(rdc);
                }
                else
                {
                    fiche = MatiereFiche.Create(forme.IdCategorie, rdc);
                    fiche.Entite.IdEtat = (proposition ? Etat.Propose : Etat.Valide).GetId();
                    fiche.Entite.IdStatut = Statut.Actif.GetId();
                    fiche.Entite.IdSource = forme.IdSource;
                    fiche.Entite.NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.WelnoliaUniquement.GetId();
                }
                fiche.Autorite.IdTypeEmploi = idTypeEmploi;
                fiche.Autorite.IdTypeSubGeo = idTypeSubdivGeo;
                // Reuses the lowest-ranked authority form when there is one, else adds a row;
                // further authority forms are left as they are, and the chosen one is rewritten at
                // rank 1.
                var autorite = fiche.Formes.Where(f => (byte)MatiereFiche.Get(f, "IdTypeForme") == TypeForme.IdAutorite)
                    .OrderBy(f => MatiereFiche.Get(f, "RangForme")).FirstOrDefault() ?? fiche.NewForme(rdc);
                fiche.WriteForme(autorite, forme, TypeForme.IdAutorite, 1);
                fiche.Touch(rdc);
                rdc.SubmitChanges("Matiere.CreateOrUpdateExNihilo");
                return (int?)fiche.Autorite.Id;
            });
        }

        public FormeBaseData GetMatiereFormeAutorite(int idMatiere, bool withSubdivision)
        {
            return Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // Welnolia forms come before the ObvoLio notice's, so the ObvoLio authority form
                // is returned only when the heading has no Welnolia one; null when neither exists.
                // Clearing subdivisions changes only the returned object.
                var forme = fiche.ReadFormes(TypeForme.IdAutorite).Concat(fiche.ReadFormesObvoLio(TypeForme.IdAutorite)).FirstOrDefault();
                if (forme != null && !withSubdivision)
                    forme.Subdivisions.Clear();
                return forme;
            });
        }

        public MatiereFormesData GetMatiereFormes(int idMatiere)
        {
            return Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // Each side's authority form is its first one (Welnolia by rank, ObvoLio in notice
                // order); rejected and parallel forms come whole, each side kept apart.
                return new MatiereFormesData
                {
                    Id = idMatiere,
                    IdCategorie = fiche.Autorite.IdCategorie,
                    FormeAutoriteWelnolia = fiche.ReadFormes(TypeForme.IdAutorite).FirstOrDefault(),
                    FormeAutoriteObvoLio = fiche.ReadFormesObvoLio(TypeForme.IdAutorite).FirstOrDefault(),
                    FormesRejeteesWelnolia = fiche.ReadFormes(TypeForme.IdRejetee),
                    FormesRejeteesObvoLio = fiche.ReadFormesObvoLio(TypeForme.IdRejetee),
                    FormesParallelesWelnolia = fiche.ReadFormes(TypeForme.IdParallele),
                    FormesParallelesObvoLio = fiche.ReadFormesObvoLio(TypeForme.IdParallele)
                };
            });
        }

        /// <summary>Saves the Welnolia forms (the ObvoLio ones come from the national library and stay as they are).</summary>
        public void UpdateMatiereFormes(MatiereFormesData formes)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var fiche = MatiereFiche.Load(formes.Id, rdc);
                // Rows to write as (form, type): authority first, then rejected, then parallel; a
                // null list counts as empty.
                var lignes = new List<Tuple<FormeBaseData, byte>>();
                if (formes.FormeAutoriteWelnolia != null)
                    lignes.Add(Tuple.Create(formes.FormeAutoriteWelnolia, TypeForme.IdAutorite));
                lignes.AddRange((formes.FormesRejeteesWelnolia ?? new FormeBaseData[0]).Select(f => Tuple.Create(f, TypeForme.IdRejetee)));
                lignes.AddRange((formes.FormesParallelesWelnolia ?? new FormeBaseData[0]).Select(f => Tuple.Create(f, TypeForme.IdParallele)));
                // Every current Welnolia form row by id; rows matched below are taken out, so what
                // remains at the end is what the client no longer sent.
                var existantes = fiche.Formes.ToDictionary(f => (int)MatiereFiche.Get(f, "Id"));
                // GroupBy keeps types in first-appearance order and input order within each, and
                // ranks restart at 1 per type. Example: rows 5 (authority), 7 and 8 (rejected);
                // the client sends authority 5, rejected 8 and a new rejected form: 5 is rewritten
                // at rank 1, 8 at rank 1, a new row gets rank 2, and 7 is deleted.
                foreach (var type in lignes.GroupBy(l => l.Item2))
                {
                    byte rang = 0;
                    foreach (var ligne in type)
                    {
                        object row;
                        // A form without id, with an id no current row has, or repeating an id
                        // already matched in this call gets a new row, since the first match
                        // removed that id from existantes.
                        if (!(ligne.Item1.Id.HasValue && existantes.TryGetValue(ligne.Item1.Id.Value, out row)))
                            row = fiche.NewForme(rdc);
                        else
                            existantes.Remove(ligne.Item1.Id.Value);
                        fiche.WriteForme(row, ligne.Item1, type.Key, ++rang);
                    }
                }
                // Rows are typed object, so each row's table is found from its runtime type.
                foreach (var row in existantes.Values)
                    rdc.GetTable(row.GetType()).DeleteOnSubmit(row);
                // The authority form may have changed, so its cached copy is dropped.
                fiche.DeleteCacheFormeAutorite(rdc);
                fiche.Touch(rdc);
                rdc.SubmitChanges("Matiere.UpdateMatiereFormes");
            });
        }

        public MatiereSignaletiqueData GetMatiereSignaletique(int idMatiere)
        {
            return Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // ARK is null when there is no notice or no ObvoLio record linked to it.
                return new MatiereSignaletiqueData
                {
                    IdAutorite = idMatiere,
                    IdNoticeObvoLioPrevu = (string)MatiereFiche.Get(fiche.Entite, "IdNoticeObvoLioPrevu"),
                    ARK = fiche.ObvoLio == null ? null : (string)MatiereFiche.Get(fiche.ObvoLio, "ARK")
                };
            });
        }

        /// <summary>Only the expected ObvoLio notice is the user's: the ARK comes with the notice.</summary>
        public void UpdateMatiereSignaletique(MatiereSignaletiqueData signaletique)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var fiche = MatiereFiche.Load(signaletique.IdAutorite, rdc);
                // A blank or whitespace value clears the expected notice; otherwise it is stored
                // trimmed.
                MatiereFiche.Set(fiche.Entite, "IdNoticeObvoLioPrevu", string.IsNullOrWhiteSpace(signaletique.IdNoticeObvoLioPrevu) ? null : signaletique.IdNoticeObvoLioPrevu.Trim());
                fiche.Touch(rdc);
                rdc.SubmitChanges("Matiere.UpdateMatiereSignaletique");
            });
        }

        public MatiereInformationsData GetMatiereInformations(int idMatiere)
        {
            return Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                var a = fiche.Autorite;
                // Unset orientation and equivalence flags read as false.
                var data = new MatiereInformationsData
                {
                    IdMatiere = idMatiere,
                    IdCategorie = a.IdCategorie,
                    IdTypeEmploi = a.IdTypeEmploi,
                    IdTypeSubdivGeo = a.IdTypeSubGeo,
                    RenvoiOrientation = a.RenvoiOrientation ?? false,
                    RenvoiEquivalence = a.RenvoiEquivalence ?? false,
                    HasGenreForme = a.HasGenreForme,
                    Commentaire = a.Commentaire,
                    NoteApplication = a.NoteApplication
                };
                var obvolio = fiche.ObvoLio;
                // ObvoLio values are added only when the notice links an ObvoLio record; usage and
                // subdivision types arrive as text and go through Parse, and HasGenreFormeObvoLio
                // stays null unless that record is an ObvoLio_Matiere.
                if (obvolio != null)
                {
                    data.IdTypeEmploiObvoLio = TypeEmploi.Parse((string)MatiereFiche.Get(obvolio, "TypeEmploiRameau"));
                    data.IdTypeSubdivGeoObvoLio = TypeSubGeo.Parse((string)MatiereFiche.Get(obvolio, "SubGeo"));
                    data.RenvoiOrientationObvoLio = (bool)MatiereFiche.Get(obvolio, "RenvoiOrientation");
                    data.RenvoiEquivalenceObvoLio = (bool)MatiereFiche.Get(obvolio, "RenvoiEquivalence");
                    data.NoteApplicationObvoLio = (string)MatiereFiche.Get(obvolio, "NoteApplication");
                    data.HasGenreFormeObvoLio = (obvolio as ObvoLio_Matiere)?.HasGenreForme;
                }
                return data;
            });
        }

        public void UpdateMatiereInformations(MatiereInformationsData informations)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var fiche = MatiereFiche.Load(informations.IdMatiere, rdc);
                var a = fiche.Autorite;
                // Each field shown is overwritten from the client's data; the category stays as it
                // was.
                a.IdTypeEmploi = informations.IdTypeEmploi;
                a.IdTypeSubGeo = informations.IdTypeSubdivGeo;
                a.RenvoiOrientation = informations.RenvoiOrientation;
                a.RenvoiEquivalence = informations.RenvoiEquivalence;
                a.HasGenreForme = informations.HasGenreForme;
                a.Commentaire = informations.Commentaire;
                a.NoteApplication = informations.NoteApplication;
                fiche.Touch(rdc);
                rdc.SubmitChanges("Matiere.UpdateMatiereInformations");
            });
        }

        public LiaisonObvoLio GetMatiereObvoLio(int idMatiere)
        {
            return Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // IdNotice is read once; the full ObvoLio number and the Unimarc are fetched only
                // when a notice is linked, else they stay null.
                string idNotice = fiche.IdNotice;
                return new LiaisonObvoLio(new EntiteReference(TypeEntite.IdMatiereAutorite, idMatiere))
                {
                    IdNotice = idNotice,
                    NoObvoLio = idNotice == null ? null : ObvoLio_Notice.NoObvoLioComplet(idNotice),
                    IsFormeAutoriteWelnolia = fiche.Formes.Any(f => (byte)MatiereFiche.Get(f, "IdTypeForme") == TypeForme.IdAutorite),
                    HasWelnoliaData = fiche.Formes.Count > 0,
                    _Unimarc = idNotice == null ? null : MatiereDataService.GetObvoLioUnimarc(idMatiere, rdc),
                    IdNiveauLiaisonObvoLio = fiche.Entite.NiveauLiaisonObvoLio
                };
            });
        }

        /// <summary>
        /// Each category's management pair: the getter names the entity type for the reference, the
        /// setter names the category for MatiereFiche.Of; Single throws when no row has the id.
        /// </summary>
        public EntiteGestion GetMatiereNomCommunGestion(int idNomCommun) => GetGestion(TypeEntite.IdMatiereNomCommun, idNomCommun, rdc => rdc.Matiere_NomCommun.Single(e => e.Id == idNomCommun));
        public void UpdateMatiereNomCommunGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdNomCommun, gestion, rdc => rdc.Matiere_NomCommun.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereNomCommunGestion");
        public EntiteGestion GetMatiereGenreFormeGestion(int idGenreForme) => GetGestion(TypeEntite.IdMatiereGenreForme, idGenreForme, rdc => rdc.Matiere_GenreForme.Single(e => e.Id == idGenreForme));
        public void UpdateMatiereGenreFormeGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdGenreForme, gestion, rdc => rdc.Matiere_GenreForme.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereGenreFormeGestion");
        public EntiteGestion GetMatiereNomGeographiqueGestion(int idGeographique) => GetGestion(TypeEntite.IdMatiereGeo, idGeographique, rdc => rdc.Matiere_Geographique.Single(e => e.Id == idGeographique));
        public void UpdateMatiereNomGeographiqueGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdNomGeographique, gestion, rdc => rdc.Matiere_Geographique.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereNomGeographiqueGestion");
        public EntiteGestion GetMatiereChronologiqueGestion(int idChronologique) => GetGestion(TypeEntite.IdMatiereChrono, idChronologique, rdc => rdc.Matiere_Chronologique.Single(e => e.Id == idChronologique));
        public void UpdateMatiereChronologiqueGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdChronologique, gestion, rdc => rdc.Matiere_Chronologique.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereChronologiqueGestion");
        public EntiteGestion GetMatiereOeuvreGestion(int idOeuvre) => GetGestion(TypeEntite.IdMatiereOeuvre, idOeuvre, rdc => rdc.Matiere_Oeuvre.Single(e => e.Id == idOeuvre));
        public void UpdateMatiereOeuvreGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdOeuvre, gestion, rdc => rdc.Matiere_Oeuvre.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereOeuvreGestion");
        public EntiteGestion GetMatiereSerieGestion(int idSerie) => GetGestion(TypeEntite.IdMatiereSerie, idSerie, rdc => rdc.Matiere_Serie.Single(e => e.Id == idSerie));
        public void UpdateMatiereSerieGestion(EntiteGestion gestion) => UpdateGestion(Categorie.IdSerie, gestion, rdc => rdc.Matiere_Serie.Single(e => e.Id == gestion.EntiteReference.Id), "Matiere.UpdateMatiereSerieGestion");

        /// <summary>
        /// A person or body heading not yet used as an author becomes one too: a new author on the same record.
        /// Returns the author's name, null when there is nothing to share.
        /// </summary>
        public string PartagerCommeAuteur(int idMatiere)
        {
            CustomPrincipal.DemandRole(Role);
            return Run(rdc =>
            {
                // Only a person or body with no author link yet is shared; any other category, or
                // one already an author, returns null with nothing saved.
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // Empty strings fill the author's note and photo type; the branch below sets the
                // author category.
                var auteur = new Auteur_Auteur { NoteBiographique = "", PhotoMimeType = "" };
                // The link row ties the new author to the existing person, and the person's
                // subject-use value is set to EmploiMatiere.IdPeut; the collectivity branch does
                // the same for a body.
                if (fiche.Entite is Personne_Personne personne && personne.Auteur_AuteurPersonne == null)
                {
                    auteur.IdCategorie = Constants.Auteur.Categorie.IdPersonnePhysique;
                    rdc.Auteur_AuteurPersonne.InsertOnSubmit(new Auteur_AuteurPersonne { Auteur_Auteur = auteur, Personne_Personne = personne });
                    personne.IdEmploiMatiere = EmploiMatiere.IdPeut;
                }
                else if (fiche.Entite is Collectivite_Collectivite collectivite && collectivite.Auteur_AuteurCollectivite == null)
                {
                    auteur.IdCategorie = Constants.Auteur.Categorie.IdCollectivite;
                    rdc.Auteur_AuteurCollectivite.InsertOnSubmit(new Auteur_AuteurCollectivite { Auteur_Auteur = auteur, Collectivite_Collectivite = collectivite });
                    collectivite.IdEmploiMatiere = EmploiMatiere.IdPeut;
                }
                else
                {
                    return null;
                }
                rdc.Auteur_Auteur.InsertOnSubmit(auteur);
                fiche.Touch(rdc);
                rdc.SubmitChanges("Matiere.PartagerCommeAuteur");
                // The label is read after SubmitChanges, from the list data of the saved heading.
                return DataServices.MatiereDataService.GetMatiereListData(new[] { idMatiere }, rdc)[idMatiere].Libelle;
            });
        }

        public MatiereMerge GetMatiereMerge(int idMatiere1, int idMatiere2)
        {
            return Run(rdc =>
            {
                // Reads only, so no role is demanded. The client can merge only when there is no
                // error; the other heading's last update is passed on only when both its date and
                // its user are set.
                var merge = MatiereMerge.ServerCreate(idMatiere1, idMatiere2);
                var fiche1 = MatiereFiche.Load(idMatiere1, rdc);
                var fiche2 = MatiereFiche.Load(idMatiere2, rdc);
                merge.ThisHasEnregistrement = fiche1.HasEnregistrements(rdc);
                merge.OtherHasEnregistrement = fiche2.HasEnregistrements(rdc);
                var errors = new List<byte>();
                var warnings = new List<byte>();
                MergeConflicts(fiche1.Conflit, fiche2.Conflit, errors, warnings);
                merge._MergeErrors = errors;
                merge._MergeWarnings = warnings;
                merge._CanMerge = errors.Count == 0;
                if (fiche2.Entite.QuandMiseAJour.HasValue && fiche2.Entite.IdUtilisateurMiseAJour.HasValue)
                    merge.ServerSetOtherGestion(0, fiche2.Entite.QuandMiseAJour.Value, fiche2.Entite.IdUtilisateurMiseAJour.Value);
                return merge;
            });
        }

        /// <summary>Moves the records of one heading to the other, and with a complete merge takes over its forms and notice, then deletes it.</summary>
        public void UpdateMatiereMerge(MatiereMerge merge)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                // The target is This when the client merges completely into it or moves records to
                // it; otherwise it is Other. Example: MergeCompletelyToOther alone makes Other the
                // target and This the source, deleted after its forms are copied.
                bool toThis = merge.MergeCompletelyToThis || merge.MoveEnregistrementToThis;
                var cible = MatiereFiche.Load(toThis ? merge.ThisIdMatiere : merge.OtherIdMatiere, rdc);
                var source = MatiereFiche.Load(toThis ? merge.OtherIdMatiere : merge.ThisIdMatiere, rdc);
                var errors = new List<byte>();
                // Conflicts are checked again here; warnings go to a discarded list, and only
                // errors stop the merge, their labels joined one per line into the exception.
                MergeConflicts(cible.Conflit, source.Conflit, errors, new List<byte>());
                if (errors.Count > 0)
                    throw new InvalidOperationException(string.Join(Environment.NewLine, errors.Select(MergeConflict.GetLibelle)));
                // Record and work links move in every mode; forms, notice and deletion follow only
                // in a complete merge.
                MoveLiens(source.Autorite.Id, cible.Autorite.Id, rdc);
                if (merge.MergeCompletelyToThis || merge.MergeCompletelyToOther)
                {
                    // Forms are copied before the source is deleted; when the target already has
                    // an authority form, the source's one arrives as rejected.
                    cible.CopyFormesFrom(source, rdc);
                    // The notice moves only to a target without one. MoveNoticeFrom calls
                    // SubmitChanges itself, so the link moves and form copies queued so far are
                    // saved at that point, before the source is deleted.
                    if (source.Notice != null && cible.Notice == null)
                        cible.MoveNoticeFrom(source, rdc, "Matiere.UpdateMatiereMerge");
                    cible.DeleteCacheFormeAutorite(rdc);
                    // The source is flagged by MoveNoticeFrom, so Delete does not delete the moved
                    // notice a second time.
                    Delete(source, rdc);
                }
                cible.Touch(rdc);
                rdc.SubmitChanges("Matiere.UpdateMatiereMerge");
            });
        }

        /// <summary>Sets the state of every heading of the batch.</summary>
        public void ModificationGroupee(ModificationGroupee modificationGroupee)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                // A null id list changes nothing; each heading keeps its status and takes the
                // batch's state, with a history row only when its state differs.
                foreach (int id in modificationGroupee.IdsMatiere ?? new int[0])
                {
                    var fiche = MatiereFiche.Load(id, rdc);
                    fiche.SetGestion(modificationGroupee.IdEtat.GetId(), fiche.Entite.IdStatut, rdc);
                }
                rdc.SubmitChanges("Matiere.ModificationGroupee");
            });
        }

        public MatiereDeleteData GetMatiereDeletionImpact(int idMatiere)
        {
            // DeleteMatiere runs the same impact check before deleting.
            return Run(rdc => MatiereDataService.GetMatiereDeletionImpact(idMatiere, true, rdc));
        }

        /// <summary>Deletes an unused heading; its person or body stays when an author still uses it.</summary>
        public bool DeleteMatiere(int idMatiere, string password)
        {
            CustomPrincipal.DemandRole(Role);
            return Run(rdc =>
            {
                // A wrong password returns false with nothing changed; a non-empty impact message
                // is thrown instead of deleting.
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                string impact = MatiereDataService.GetMatiereDeletionImpact(idMatiere, true, rdc).Message;
                if (!string.IsNullOrEmpty(impact))
                    throw new InvalidOperationException(impact);
                Delete(MatiereFiche.Load(idMatiere, rdc), rdc);
                rdc.SubmitChanges("Matiere.DeleteMatiere");
                return true;
            });
        }

        /// <summary>
        /// What stops or warns a merge of two headings (each given as id, category, notice, authority form, author, usage fields),
        /// in the MergeConflict codes the client shows.
        /// </summary>
        public static void MergeConflicts(MatiereConflit cible, MatiereConflit source, IList<byte> errors, IList<byte> warnings)
        {
            // Errors: the same heading twice, different categories, or a notice on both. Warnings:
            // authority forms on both, an author on both or on one, linked works on two work
            // headings, and differing usage type, geographic subdivision or reference flags.
            if (cible.Id == source.Id)
                errors.Add(MergeConflict.Identique);
            if (cible.IdCategorie != source.IdCategorie)
                errors.Add(MergeConflict.CategorieDifférenteError);
            if (cible.IdNotice != null && source.IdNotice != null)
                errors.Add(MergeConflict.DoubleObvolioError);
            if (cible.HasFormeAutorite && source.HasFormeAutorite)
                warnings.Add(MergeConflict.DoubleFormeAutoritéWarning);
            // The author warnings exclude each other: authors on both sides give only
            // DoubleAuteurWarning, on one side only SimpleAuteurWarning.
            if (cible.HasAuteur && source.HasAuteur)
                warnings.Add(MergeConflict.DoubleAuteurWarning);
            else if (cible.HasAuteur || source.HasAuteur)
                warnings.Add(MergeConflict.SimpleAuteurWarning);
            if (cible.IdCategorie == Categorie.IdOeuvre && source.IdCategorie == Categorie.IdOeuvre && cible.HasOeuvre && source.HasOeuvre)
                warnings.Add(MergeConflict.DoubleOeuvreWarning);
            if (cible.IdTypeEmploi != source.IdTypeEmploi)
                warnings.Add(MergeConflict.TypeEmploi);
            if (cible.IdTypeSubGeo != source.IdTypeSubGeo)
                warnings.Add(MergeConflict.SubdivisionGeo);
            // An unset flag counts as false: null against false adds nothing, null against true
            // adds a warning.
            if ((cible.RenvoiOrientation ?? false) != (source.RenvoiOrientation ?? false))
                warnings.Add(MergeConflict.RenvoiOrientation);
            if ((cible.RenvoiEquivalence ?? false) != (source.RenvoiEquivalence ?? false))
                warnings.Add(MergeConflict.RenvoiEquivalence);
        }

        /// <summary>Points the records' and works' subject links of one heading to another.</summary>
        internal static void MoveLiens(int idSource, int idCible, RefonteDataContext rdc)
        {
            // One query per table covers all six slots; then each slot holding the source id is
            // set to the target id. A null slot never equals the id, so it stays empty.
            foreach (var l in rdc.Enregistrement_LiaisonMatiere.Where(l => l.IdMatiere1 == idSource || l.IdMatiere2 == idSource || l.IdMatiere3 == idSource
                || l.IdMatiere4 == idSource || l.IdMatiere5 == idSource || l.IdMatiere6 == idSource))
            {
                foreach (var slot in new[] { "IdMatiere1", "IdMatiere2", "IdMatiere3", "IdMatiere4", "IdMatiere5", "IdMatiere6" })
                    if (Equals(MatiereFiche.Get(l, slot), idSource))
                        MatiereFiche.Set(l, slot, idCible);
            }
            // Work links get the same treatment; HasEnregistrements counts only record links, not
            // these.
            foreach (var l in rdc.Oeuvre_LiaisonMatiere.Where(l => l.IdMatiere1 == idSource || l.IdMatiere2 == idSource || l.IdMatiere3 == idSource
                || l.IdMatiere4 == idSource || l.IdMatiere5 == idSource || l.IdMatiere6 == idSource))
            {
                foreach (var slot in new[] { "IdMatiere1", "IdMatiere2", "IdMatiere3", "IdMatiere4", "IdMatiere5", "IdMatiere6" })
                    if (Equals(MatiereFiche.Get(l, slot), idSource))
                        MatiereFiche.Set(l, slot, idCible);
            }
        }

        /// <summary>Deletes a heading and its category record, keeping a person or body an author still uses.</summary>
        internal static void Delete(MatiereFiche fiche, RefonteDataContext rdc)
        {
            // Control actions go first, then the category record unless an author uses it, then
            // the link row and the heading itself; all of it is queued for the caller's
            // SubmitChanges.
            rdc.Matiere_ControleAction.DeleteAllOnSubmit(fiche.Autorite.Matiere_ControleAction);
            var personne = fiche.Entite as Personne_Personne;
            var collectivite = fiche.Entite as Collectivite_Collectivite;
            // A person or body kept for its author gets subject use EmploiMatiere.IdNePeutPas and
            // keeps its forms and history; only other records are removed through DeleteEntite.
            if (personne?.Auteur_AuteurPersonne != null)
                personne.IdEmploiMatiere = EmploiMatiere.IdNePeutPas;
            else if (collectivite?.Auteur_AuteurCollectivite != null)
                collectivite.IdEmploiMatiere = EmploiMatiere.IdNePeutPas;
            else
                fiche.DeleteEntite(rdc);
            fiche.DeleteLien(rdc);
            rdc.Matiere_Autorite.DeleteOnSubmit(fiche.Autorite);
        }

        private static EntiteGestion GetGestion(byte idTypeEntite, int id, Func<RefonteDataContext, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio> load)
        {
            return Run(rdc =>
            {
                // The stored state and status bytes are cast straight to the Etat and Statut
                // enums.
                var entite = load(rdc);
                var gestion = EntiteGestion.ServerCreate(new EntiteReference(idTypeEntite, id));
                gestion.Etat = (Etat)entite.IdEtat;
                gestion.Statut = (Statut)entite.IdStatut;
                return gestion;
            });
        }

        private static void UpdateGestion(byte idCategorie, EntiteGestion gestion, Func<RefonteDataContext, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio> load, string typeTransaction)
        {
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                // Of builds the fiche from the category record alone; SetGestion reads only
                // Entite, so the Autorite that Of may leave null is not used here.
                MatiereFiche.Of(idCategorie, load(rdc)).SetGestion(gestion.Etat.GetId(), gestion.Statut.GetId(), rdc);
                rdc.SubmitChanges(typeTransaction);
            });
        }
    }

    /// <summary>What a merge compares of a subject heading.</summary>
    public class MatiereConflit
    {
        /// <summary>
        /// Filled by MatiereFiche.Conflit; IdNotice is null when no notice is linked or it has
        /// moved away.
        /// </summary>
        public int Id;
        public byte IdCategorie;
        public string IdNotice;
        public bool HasFormeAutorite;
        public bool HasAuteur;
        public bool HasOeuvre;
        public byte? IdTypeEmploi;
        public byte? IdTypeSubGeo;
        public bool? RenvoiOrientation;
        public bool? RenvoiEquivalence;
    }

    /// <summary>
    /// A subject heading (Matiere.Autorite) and the record of its category, reached through the names the model gives every
    /// category alike (Xxx, XxxForme, XxxNoticeObvoLio, XxxHistorique, Matiere_AutoriteXxx).
    /// </summary>
    internal sealed class MatiereFiche
    {
        /// <summary>By category: suffix of its Matiere_Autorite link, record type, prefix of its forms/notice/history types, id column.</summary>
        private static readonly Dictionary<byte, string[]> s_Categories = new Dictionary<byte, string[]>
        {
            { Categorie.IdNomCommun, new[] { "NomCommun", "Matiere_NomCommun", "Matiere_NomCommun", "IdNomCommun" } },
            { Categorie.IdNomPersonne, new[] { "Personne", "Personne_Personne", "Personne_", "IdPersonne" } },
            { Categorie.IdCollectivite, new[] { "Collectivite", "Collectivite_Collectivite", "Collectivite_", "IdCollectivite" } },
            { Categorie.IdNomGeographique, new[] { "Geographique", "Matiere_Geographique", "Matiere_Geographique", "IdGeographique" } },
            { Categorie.IdChronologique, new[] { "Chronologique", "Matiere_Chronologique", "Matiere_Chronologique", "IdChronologique" } },
            { Categorie.IdOeuvre, new[] { "Oeuvre", "Matiere_Oeuvre", "Matiere_Oeuvre", "IdOeuvre" } },
            { Categorie.IdSerie, new[] { "Serie", "Matiere_Serie", "Matiere_Serie", "IdSerie" } },
            { Categorie.IdGenreForme, new[] { "GenreForme", "Matiere_GenreForme", "Matiere_GenreForme", "IdGenreForme" } },
            { CongresAuteur, new[] { "Congres", "Congres_Congres", "Congres_", "IdCongres" } },
        };

        /// <summary>Not a subject category: congresses are authors only, but their records are built alike.</summary>
        public const byte CongresAuteur = 100;

        /// <summary>
        /// The category's s_Categories entry. For a person: link property Matiere_AutoritePersonne,
        /// record property Personne_Personne, forms Personne_Forme, notice Personne_NoticeObvoLio,
        /// history Personne_Historique, id column IdPersonne; for a common noun the prefix gives
        /// Matiere_NomCommunForme and so on.
        /// </summary>
        private string[] m_Names;
        /// <summary>
        /// Set on the source by MoveNoticeFrom after its notice row is deleted and submitted;
        /// IdNotice and ObvoLio then read null, and DeleteEntite leaves the notice alone.
        /// </summary>
        private bool m_NoticeMoved;

        /// <summary>
        /// Null when built by Of from a record that has no heading link.
        /// </summary>
        public Matiere_Autorite Autorite { get; private set; }
        public IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio Entite { get; private set; }
        public byte IdCategorie { get; private set; }

        /// <summary>
        /// Reflection by property name on the runtime type; a name the type lacks makes GetProperty
        /// return null and the call throw NullReferenceException.
        /// </summary>
        public static object Get(object o, string property) => o.GetType().GetProperty(property).GetValue(o, null);
        public static void Set(object o, string property, object value) => o.GetType().GetProperty(property).SetValue(o, value, null);
        /// <summary>
        /// Looks the generated type up by name beside Matiere_Autorite; throwOnError makes an
        /// unknown name throw rather than return null.
        /// </summary>
        private static Type LinqType(string name) => typeof(Matiere_Autorite).Assembly.GetType(typeof(Matiere_Autorite).Namespace + "." + name, true);

        public static MatiereFiche Load(int idAutorite, RefonteDataContext rdc)
        {
            // A missing heading throws EntityNotFoundException, and a category absent from
            // s_Categories throws KeyNotFoundException. The record is reached through the link
            // row, then the link's record property.
            var autorite = rdc.Matiere_Autorite.SingleOrDefault(a => a.Id == idAutorite) ?? throw new EntityNotFoundException(typeof(MatiereData), idAutorite);
            var names = s_Categories[autorite.IdCategorie];
            return new MatiereFiche
            {
                Autorite = autorite, IdCategorie = autorite.IdCategorie, m_Names = names,
                Entite = (IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio)Get(Get(autorite, "Matiere_Autorite" + names[0]), names[1])
            };
        }

        /// <summary>The heading of a category record already loaded.</summary>
        public static MatiereFiche Of(byte idCategorie, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio entite)
        {
            var names = s_Categories[idCategorie];
            // The link property is looked up with ?. so a record type without one yields a fiche
            // with a null Autorite instead of throwing.
            var lien = entite.GetType().GetProperty("Matiere_Autorite" + names[0])?.GetValue(entite, null);
            return new MatiereFiche { Entite = entite, IdCategorie = idCategorie, m_Names = names, Autorite = lien == null ? null : (Matiere_Autorite)Get(lien, "Matiere_Autorite") };
        }

        /// <summary>A new heading and its category record, created by the caller.</summary>
        public static MatiereFiche Create(byte idCategorie, RefonteDataContext rdc)
        {
            var names = s_Categories[idCategorie];
            // Builds the record, heading and link by reflection and queues all three; nothing is
            // saved here. The record gets creation stamps and, when its type has IdEmploiMatiere,
            // EmploiMatiere.IdPeutUniquement.
            var entite = (IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio)Activator.CreateInstance(LinqType(names[1]));
            Set(entite, "QuandCreation", rdc.Now);
            Set(entite, "IdUtilisateurCreation", CustomPrincipal.Current.Id);
            if (entite.GetType().GetProperty("IdEmploiMatiere") != null)
                Set(entite, "IdEmploiMatiere", EmploiMatiere.IdPeutUniquement);
            rdc.GetTable(entite.GetType()).InsertOnSubmit(entite);
            var autorite = new Matiere_Autorite { IdCategorie = idCategorie, Commentaire = "" };
            rdc.Matiere_Autorite.InsertOnSubmit(autorite);
            var lien = Activator.CreateInstance(LinqType("Matiere_Autorite" + names[0]));
            // The link takes both objects through associations, so it works before either has an
            // id.
            Set(lien, "Matiere_Autorite", autorite);
            Set(lien, names[1], entite);
            rdc.GetTable(lien.GetType()).InsertOnSubmit(lien);
            return new MatiereFiche { Autorite = autorite, Entite = entite, IdCategorie = idCategorie, m_Names = names };
        }

        public int IdEntite => (int)Get(Entite, "Id");
        /// <summary>
        /// Built anew on each read as a list of untyped rows; changing the list does not change the
        /// record.
        /// </summary>
        public IList<object> Formes => ((IEnumerable)Get(Entite, m_Names[2] + "Forme")).Cast<object>().ToList();
        public object Notice => Get(Entite, m_Names[2] + "NoticeObvoLio");
        public string IdNotice => m_NoticeMoved || Notice == null ? null : (string)Get(Notice, "IdNotice");
        /// <summary>
        /// The ObvoLio record is the value of the notice's first property whose name starts with
        /// ObvoLio_; null once the notice has moved or when there is none.
        /// </summary>
        public object ObvoLio => m_NoticeMoved ? null : Notice?.GetType().GetProperties().First(p => p.Name.StartsWith("ObvoLio_")).GetValue(Notice, null);
        /// <summary>
        /// The ObvoLio record's forms, found under its type name plus Forme; empty when there is no
        /// ObvoLio record.
        /// </summary>
        private IEnumerable<object> RowsObvoLio => ObvoLio == null ? new object[0] : ((IEnumerable)Get(ObvoLio, ObvoLio.GetType().Name + "Forme")).Cast<object>();

        /// <summary>
        /// Computed on each read from the current forms and fields; this is what MergeConflicts
        /// compares.
        /// </summary>
        public MatiereConflit Conflit => new MatiereConflit
        {
            Id = Autorite.Id,
            IdCategorie = IdCategorie,
            IdNotice = IdNotice,
            HasFormeAutorite = Formes.Any(f => (byte)Get(f, "IdTypeForme") == TypeForme.IdAutorite),
            HasAuteur = (Entite as Personne_Personne)?.Auteur_AuteurPersonne != null || (Entite as Collectivite_Collectivite)?.Auteur_AuteurCollectivite != null,
            HasOeuvre = (Entite as Matiere_Oeuvre)?.IdOeuvreLie != null,
            IdTypeEmploi = Autorite.IdTypeEmploi,
            IdTypeSubGeo = Autorite.IdTypeSubGeo,
            RenvoiOrientation = Autorite.RenvoiOrientation,
            RenvoiEquivalence = Autorite.RenvoiEquivalence
        };

        public bool HasEnregistrements(RefonteDataContext rdc)
        {
            int id = Autorite.Id;
            // A link in any of the six record-link slots counts; work links do not.
            return rdc.Enregistrement_LiaisonMatiere.Any(l => l.IdMatiere1 == id || l.IdMatiere2 == id || l.IdMatiere3 == id || l.IdMatiere4 == id || l.IdMatiere5 == id || l.IdMatiere6 == id);
        }

        /// <summary>The Welnolia forms of a type, in rank order.</summary>
        public IList<FormeBaseData> ReadFormes(byte idTypeForme)
        {
            // Forms of the type sorted by rank; person forms also carry the name type, name form
            // and language columns, which are kept outside the XML.
            return Formes.Where(f => (byte)Get(f, "IdTypeForme") == idTypeForme).OrderBy(f => Get(f, "RangForme"))
                .Select(f =>
                {
                    var data = MatiereFormeXml.FromXml(IdCategorie, (int)Get(f, "Id"), Source.Welnolia.GetId(), (XElement)Get(f, "Forme"), (XElement)Get(f, "Subdivision"));
                    if (data is MatiereFormePersonneData personne && f is Personne_Forme row)
                    {
                        personne.IdTypeNom = row.IdTypeNom;
                        personne.IdFormeNom = row.IdFormeNom;
                        personne.IdLangueFormeNom = row.IdLangueForme;
                    }
                    return data;
                }).ToList();
        }

        /// <summary>The ObvoLio notice's forms of a type.</summary>
        public IList<FormeBaseData> ReadFormesObvoLio(byte idTypeForme)
        {
            // ObvoLio forms carry no Welnolia id and keep the notice's order, not sorted by rank.
            return RowsObvoLio.Where(f => (byte)Get(f, "IdTypeForme") == idTypeForme)
                .Select(f => MatiereFormeXml.FromXml(IdCategorie, null, Source.ObvoLio.GetId(), (XElement)Get(f, "Forme"), (XElement)Get(f, "Subdivision"))).ToList();
        }

        /// <summary>Ties a child row to the record: through its association when it has one, so a record not yet saved works too.</summary>
        public void Link(object row)
        {
            // A record created in this context has no Id yet; setting the association lets the
            // submit fill the id column.
            if (row.GetType().GetProperty(m_Names[1]) != null)
                Set(row, m_Names[1], Entite);
            else
                Set(row, m_Names[3], IdEntite);
        }

        public object NewForme(RefonteDataContext rdc)
        {
            // The new row is linked and queued with no form fields set; callers fill it through
            // WriteForme or by copying columns.
            var row = Activator.CreateInstance(LinqType(m_Names[2] + "Forme"));
            Link(row);
            rdc.GetTable(row.GetType()).InsertOnSubmit(row);
            return row;
        }

        /// <summary>
        /// Copies another record's forms to this one, each after this one's last of its type: this record keeps its own authority
        /// form, the other one's becoming a rejected form.
        /// </summary>
        public void CopyFormesFrom(MatiereFiche source, RefonteDataContext rdc)
        {
            // Highest rank per type already on this record; a type it lacks is absent, so
            // TryGetValue yields 0 and the first copied form of that type gets rank 1. hasAutorite
            // is fixed before copying, so a source with two authority forms, copied to a record
            // with none, keeps both as authority.
            var rangs = Formes.GroupBy(f => (byte)Get(f, "IdTypeForme")).ToDictionary(g => g.Key, g => g.Max(f => (byte)Get(f, "RangForme")));
            bool hasAutorite = rangs.ContainsKey(TypeForme.IdAutorite);
            foreach (var forme in source.Formes.OrderBy(f => Get(f, "IdTypeForme")).ThenBy(f => Get(f, "RangForme")))
            {
                byte idType = (byte)Get(forme, "IdTypeForme");
                // Example: the target has authority rank 1 and rejected ranks 1 and 2; the
                // source's authority form becomes rejected rank 3.
                if (idType == TypeForme.IdAutorite && hasAutorite)
                    idType = TypeForme.IdRejetee;
                rangs.TryGetValue(idType, out byte rang);
                rangs[idType] = ++rang;
                var row = NewForme(rdc);
                // Only columns the new row's type has are copied, so the person name columns cross
                // only between person forms; type and rank are then set from the values worked out
                // above.
                foreach (var column in new[] { "Forme", "ExisteSubdivision", "Subdivision", "IdTypeNom", "IdFormeNom", "IdLangueForme" })
                    if (row.GetType().GetProperty(column) != null)
                        Set(row, column, Get(forme, column));
                Set(row, "IdTypeForme", idType);
                Set(row, "RangForme", rang);
            }
        }

        public void WriteForme(object row, FormeBaseData forme, byte idTypeForme, byte rang)
        {
            // A form with no non-blank subdivision gets a null Subdivision and ExisteSubdivision
            // false.
            var subdivision = MatiereFormeXml.SubdivisionToXml(forme.Subdivisions);
            Set(row, "IdTypeForme", idTypeForme);
            Set(row, "RangForme", rang);
            Set(row, "Forme", MatiereFormeXml.ToXml(forme));
            Set(row, "Subdivision", subdivision);
            Set(row, "ExisteSubdivision", subdivision != null);
            // The person name columns live outside the XML, so they are written only when both the
            // row and the data are the person kinds.
            if (row is Personne_Forme personne && forme is MatiereFormePersonneData data)
            {
                personne.IdTypeNom = data.IdTypeNom;
                personne.IdFormeNom = data.IdFormeNom;
                personne.IdLangueForme = data.IdLangueFormeNom;
            }
        }

        /// <summary>
        /// Drops a person's, body's or congress's cached authority form, which the author side reads before its forms
        /// (PersonneDataService/CollectiviteDataService/CongresDataService), as PersonneDomainService/CollectiviteDomainService/CongresDomainService do.
        /// </summary>
        public void DeleteCacheFormeAutorite(RefonteDataContext rdc)
        {
            // Only persons, bodies and congresses have such a cache; for other categories this
            // does nothing. The rows are queued for deletion, not deleted yet.
            if (Entite is Personne_Personne personne)
                rdc.Cache_PersonneFormeAutorite.DeleteAllOnSubmit(rdc.Cache_PersonneFormeAutorite.Where(c => c.IdPersonne == personne.Id));
            else if (Entite is Collectivite_Collectivite collectivite)
                rdc.Cache_CollectiviteFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CollectiviteFormeAutorite.Where(c => c.IdCollectivite == collectivite.Id));
            else if (Entite is Congres_Congres congres)
                rdc.Cache_CongresFormeAutorite.DeleteAllOnSubmit(rdc.Cache_CongresFormeAutorite.Where(c => c.IdCongres == congres.Id));
        }

        /// <summary>Stamps the caller's update on the category record.</summary>
        public void Touch(RefonteDataContext rdc)
        {
            // The time comes from rdc.Now and the user from the current principal; GetMatiereMerge
            // shows this pair for the other heading.
            Entite.QuandMiseAJour = rdc.Now;
            Entite.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
        }

        /// <summary>Sets state and status, logging what changed in the record's history.</summary>
        public void SetGestion(byte idEtat, byte idStatut, RefonteDataContext rdc)
        {
            // No change means no history row and no update stamp. Otherwise the history holds only
            // what changed: a new state with the same status logs that state and a null status.
            if (idEtat == Entite.IdEtat && idStatut == Entite.IdStatut)
                return;
            AddHistorique(rdc, idEtat != Entite.IdEtat ? idEtat : (byte?)null, idStatut != Entite.IdStatut ? idStatut : (byte?)null, null);
            Entite.IdEtat = idEtat;
            Entite.IdStatut = idStatut;
            Touch(rdc);
        }

        public void AddHistorique(RefonteDataContext rdc, byte? idEtat, byte? idStatut, bool? rapprochement)
        {
            // The history type comes from the category prefix; Link ties it to the record.
            var historique = (IEntityReservoirHistoriqueWithEtatStatutRapprochement)Activator.CreateInstance(LinqType(m_Names[2] + "Historique"));
            Link(historique);
            historique.Quand = rdc.Now;
            historique.IdUtilisateur = CustomPrincipal.Current.Id;
            historique.IdEtat = idEtat;
            historique.IdStatut = idStatut;
            historique.Rapprochement = rapprochement;
            rdc.GetTable(historique.GetType()).InsertOnSubmit(historique);
        }

        /// <summary>Takes over the ObvoLio notice link of another heading of the category.</summary>
        public void MoveNoticeFrom(MatiereFiche source, RefonteDataContext rdc, string typeTransaction)
        {
            // The notice id is read before the row is deleted. The submit below saves every change
            // queued in the context, not only this deletion.
            string idNotice = source.IdNotice;
            var type = source.Notice.GetType();
            // The notice leaves first: one notice stands for one record.
            rdc.GetTable(type).DeleteOnSubmit(source.Notice);
            rdc.SubmitChanges(typeTransaction);
            source.m_NoticeMoved = true;
            // Same type as the source's notice; UpdateMatiereMerge refuses headings of different
            // categories, so both records share the notice types.
            var notice = Activator.CreateInstance(type);
            Link(notice);
            Set(notice, "IdNotice", idNotice);
            rdc.GetTable(notice.GetType()).InsertOnSubmit(notice);
            // The target records when and by whom it was matched, and its history logs a match
            // (rapprochement true) with no state or status.
            Set(Entite, "QuandRapprochement", (DateTime?)rdc.Now);
            Set(Entite, "IdUtilisateurRapprochement", (int?)CustomPrincipal.Current.Id);
            AddHistorique(rdc, null, null, true);
        }

        /// <summary>Deletes the category record with its forms, management rows, history and notice link.</summary>
        public void DeleteEntite(RefonteDataContext rdc)
        {
            // Child collections are found by category prefix; an empty one is skipped, since its
            // table is taken from the first row's type.
            foreach (var suffix in new[] { "Forme", "Gestion", "GestionLock", "Historique" })
            {
                var rows = ((IEnumerable)Get(Entite, m_Names[2] + suffix)).Cast<object>().ToList();
                if (rows.Count > 0)
                    rdc.GetTable(rows[0].GetType()).DeleteAllOnSubmit(rows);
            }
            // A notice already moved away is not deleted again.
            if (Notice != null && !m_NoticeMoved)
                rdc.GetTable(Notice.GetType()).DeleteOnSubmit(Notice);
            rdc.GetTable(Entite.GetType()).DeleteOnSubmit(Entite);
        }

        public void DeleteLien(RefonteDataContext rdc)
        {
            // The link row between heading and record; Delete removes it whether or not the record
            // itself is kept.
            var lien = Get(Autorite, "Matiere_Autorite" + m_Names[0]);
            rdc.GetTable(lien.GetType()).DeleteOnSubmit(lien);
        }
    }

    /// <summary>
    /// Subject forms as the model keeps them (local elements e, r, q, dd, df, x ... or ObvoLio subfields a, b ...) and as the
    /// client edits them (one FormeBaseData kind per category); subdivisions are one element per subdivision.
    /// </summary>
    public static class MatiereFormeXml
    {
        /// <summary>Subdivision element by category (1 to 8), the names FormeXml reads.</summary>
        private static readonly string[] s_SubdivisionTags = { "", "nc", "p", "c", "g", "ch", "o", "s", "gf" };

        /// <summary>ObvoLio subdivision subfields: x topic, y period, z place, j form.</summary>
        private static readonly Dictionary<string, byte> s_ObvoLioSubdivisions = new Dictionary<string, byte>
        {
            { "x", Categorie.IdNomCommun }, { "y", Categorie.IdChronologique }, { "z", Categorie.IdNomGeographique }, { "j", Categorie.IdGenreForme }
        };

        /// <summary>
        /// Any category not listed, common nouns included, falls to the common-noun rules.
        /// </summary>
        public static string Normee(byte idCategorie, XElement forme, XElement subdivision)
        {
            switch (idCategorie)
            {
                case Categorie.IdNomPersonne: return FormeXml.FormeNormeePersonne(forme, subdivision);
                case Categorie.IdCollectivite: return FormeXml.FormeNormeeCollectivite(forme, subdivision);
                case Categorie.IdNomGeographique: return FormeXml.FormeNormeeGeographique(forme, subdivision);
                case Categorie.IdChronologique: return FormeXml.FormeNormeeChronologique(forme, subdivision);
                case Categorie.IdOeuvre: return FormeXml.FormeNormeeOeuvre(forme, subdivision);
                case Categorie.IdSerie: return FormeXml.FormeNormeeSerie(forme, subdivision);
                case Categorie.IdGenreForme: return FormeXml.FormeNormeeGenreForme(forme, subdivision);
                default: return FormeXml.FormeNormeeNomCommun(forme, subdivision);
            }
        }

        /// <summary>
        /// One FormeBaseData kind per category, with the same common-noun default as Normee.
        /// </summary>
        public static FormeBaseData New(byte idCategorie, int? id, byte idSource)
        {
            switch (idCategorie)
            {
                case Categorie.IdNomPersonne: return new MatiereFormePersonneData(id, idSource);
                case Categorie.IdCollectivite: return new MatiereFormeCollectiviteData(id, idSource);
                case Categorie.IdNomGeographique: return new MatiereFormeGeographiqueData(id, idSource);
                case Categorie.IdChronologique: return new MatiereFormeChronologiqueData(id, idSource);
                case Categorie.IdOeuvre: return new MatiereFormeOeuvreData(id, idSource);
                case Categorie.IdSerie: return new MatiereFormeSerieData(id, idSource);
                case Categorie.IdGenreForme: return new MatiereFormeGenreFormeData(id, idSource);
                default: return new MatiereFormeNomCommunData(id, idSource);
            }
        }

        /// <summary>The form the client edits; an ObvoLio or free-text form comes whole in FormeAuLong.</summary>
        public static FormeBaseData FromXml(byte idCategorie, int? id, byte idSource, XElement forme, XElement subdivision)
        {
            var data = New(idCategorie, id, idSource);
            // S gives an empty string for a missing element; Q reads an element's q/i qualifiers,
            // a missing n attribute giving type 0.
            string S(string name) => (string)forme.Element(name) ?? "";
            List<FormeCommunQualificatif> Q(XElement parent) => (parent?.Element("q")?.Elements("i") ?? new XElement[0])
                .Select(i => new FormeCommunQualificatif { IdTypeQualificatif = (byte?)(int?)i.Attribute("n") ?? 0, Texte = i.Value }).ToList();
            // An a element marks an ObvoLio form, kept as its normalized text; an x element is
            // free text kept as is; only other forms are split into the category's fields.
            if (forme.Element("a") != null)
                data.FormeAuLong = Normee(idCategorie, forme, null);
            else if (forme.Element("x") != null)
                data.FormeAuLong = S("x");
            else switch (data)
            {
                case MatiereFormeNomCommunData d: d.ElementEntree = S("e"); d.TermeRejete = S("r"); d.DateDebut = S("dd"); d.DateFin = S("df"); d.Qualificatif = S("q"); break;
                case MatiereFormeGenreFormeData d: d.ElementEntree = S("e"); d.TermeRejete = S("r"); d.DateDebut = S("dd"); d.DateFin = S("df"); d.Qualificatif = S("q"); break;
                case MatiereFormeGeographiqueData d: d.ElementEntree = S("e"); d.TermeRejete = S("r"); d.Localisation1 = S("l1"); d.Localisation2 = S("l2"); d.Designation = S("d"); break;
                case MatiereFormeChronologiqueData d:
                    d.ElementEntree = S("e"); d.DateDebut = S("dd"); d.DateFin = S("df"); d.Qualificatif = S("q");
                    d.DateDebutAvJC = (string)forme.Element("dd")?.Attribute("jc") == "1";
                    d.DateFinAvJC = (string)forme.Element("df")?.Attribute("jc") == "1";
                    break;
                case MatiereFormeSerieData d: d.Titre = S("t"); d.Qualificatif = S("q"); break;
                case MatiereFormeOeuvreData d:
                    d.NomDirect = S("nd"); d.Numerotation = S("n"); d.Patronyme = S("p"); d.Prenom = S("pr"); d.TermeRejete = S("tr"); d.Titre = S("t");
                    d.QualificatifTitre = S("qt"); d.QualificatifTitreDate = S("qtd"); d.Qualificatifs = Q(forme);
                    d.PartiesTitre = forme.Elements("pt").Select(pt => pt.Value).ToList();
                    break;
                case MatiereFormePersonneData d:
                    d.NomDirect = S("nd"); d.Patronyme = S("p"); d.Prenom = S("pr"); d.InitialPrenom = S("in"); d.TermeRejetee = S("tr");
                    // The n element numbers the direct name when there is one, else the composed
                    // name, the same rule ToXml writes by.
                    if (d.NomDirect.Length > 0) d.NumerotationNomDirect = S("n"); else d.NumerotationNomCompose = S("n");
                    d.Qualificatifs.AddRange(Q(forme));
                    break;
                case MatiereFormeCollectiviteData d:
                    // The n level with t="1" is the territory; every other n is a name, visible
                    // unless v="0", its article kept unless m="0". The list is padded to four
                    // names, and names past four are kept.
                    var territoire = forme.Elements("n").FirstOrDefault(n => (string)n.Attribute("t") == "1");
                    d.Territoire = (string)territoire?.Element("l") ?? "";
                    d.Noms.Clear();
                    foreach (var n in forme.Elements("n").Where(n => n != territoire))
                    {
                        var nom = new MatiereFormeCollectiviteData.Nom
                        {
                            Visible = (string)n.Attribute("v") != "0",
                            Article = (string)n.Element("a") ?? "",
                            MaintienArticle = (string)n.Element("a")?.Attribute("m") != "0",
                            Libelle = (string)n.Element("l") ?? ""
                        };
                        foreach (var q in Q(n))
                            nom.Qualificatifs.Add(q);
                        d.Noms.Add(nom);
                    }
                    while (d.Noms.Count < 4)
                        d.Noms.Add(new MatiereFormeCollectiviteData.Nom());
                    break;
            }
            // LibelleTete is the normalized form without subdivisions, for every kind, ObvoLio and
            // free text included.
            data.LibelleTete = Normee(idCategorie, forme, null);
            foreach (var element in subdivision?.Elements() ?? new XElement[0])
            {
                var libelle = new System.Text.StringBuilder();
                FormeXml.Subdivision(libelle, new XElement("d", element));
                byte idSubdivision;
                // The element's position in s_SubdivisionTags, 1 to 8, is taken as its category;
                // position 0 or none falls to the ObvoLio subfields, then to common noun. Example:
                // g gives 4, z gives IdNomGeographique, w gives IdNomCommun.
                int tag = Array.IndexOf(s_SubdivisionTags, element.Name.LocalName);
                if (tag <= 0 && !s_ObvoLioSubdivisions.TryGetValue(element.Name.LocalName, out idSubdivision))
                    idSubdivision = Categorie.IdNomCommun;
                else if (tag > 0)
                    idSubdivision = (byte)tag;
                else
                    idSubdivision = s_ObvoLioSubdivisions[element.Name.LocalName];
                data.Subdivisions.Add(new SubdivisionData { IdCategorie = idSubdivision, Libelle = libelle.ToString().Substring(4) });
            }
            return data;
        }

        /// <summary>The model's XML of an edited form; FormeAuLong, when the client keeps it, is the whole form.</summary>
        public static XElement ToXml(FormeBaseData data)
        {
            // Add skips blank values and trims the rest; Q returns null when no qualifier has
            // text, and LINQ to XML ignores null content, so empty parts leave no element.
            var forme = new XElement("f");
            void Add(string name, string value, XAttribute attribute = null)
            {
                if (!string.IsNullOrWhiteSpace(value))
                    forme.Add(new XElement(name, value.Trim(), attribute));
            }
            XElement Q(IEnumerable<FormeCommunQualificatif> qualificatifs)
            {
                var q = new XElement("q", qualificatifs.Where(i => !string.IsNullOrWhiteSpace(i.Texte)).Select(i => new XElement("i", new XAttribute("n", i.IdTypeQualificatif), i.Texte.Trim())));
                return q.HasElements ? q : null;
            }
            // A non-blank FormeAuLong replaces the whole form with one x element and drops the
            // structured fields, so a form read from ObvoLio text is saved back as free text.
            if (!string.IsNullOrWhiteSpace(data.FormeAuLong))
            {
                Add("x", data.FormeAuLong);
                return forme;
            }
            switch (data)
            {
                case MatiereFormeNomCommunData d: Add("e", d.ElementEntree); Add("r", d.TermeRejete); Add("dd", d.DateDebut); Add("df", d.DateFin); Add("q", d.Qualificatif); break;
                case MatiereFormeGenreFormeData d: Add("e", d.ElementEntree); Add("r", d.TermeRejete); Add("dd", d.DateDebut); Add("df", d.DateFin); Add("q", d.Qualificatif); break;
                case MatiereFormeGeographiqueData d: Add("e", d.ElementEntree); Add("r", d.TermeRejete); Add("l1", d.Localisation1); Add("l2", d.Localisation2); Add("d", d.Designation); break;
                case MatiereFormeChronologiqueData d:
                    Add("e", d.ElementEntree);
                    Add("dd", d.DateDebut, d.DateDebutAvJC ? new XAttribute("jc", "1") : null);
                    Add("df", d.DateFin, d.DateFinAvJC ? new XAttribute("jc", "1") : null);
                    Add("q", d.Qualificatif);
                    break;
                case MatiereFormeSerieData d: Add("t", d.Titre); Add("q", d.Qualificatif); break;
                case MatiereFormeOeuvreData d:
                    Add("nd", d.NomDirect); Add("n", d.Numerotation); Add("p", d.Patronyme); Add("pr", d.Prenom); Add("tr", d.TermeRejete);
                    forme.Add(Q(d.Qualificatifs));
                    Add("t", d.Titre);
                    foreach (var partie in d.PartiesTitre ?? new string[0])
                        Add("pt", partie);
                    Add("qt", d.QualificatifTitre); Add("qtd", d.QualificatifTitreDate);
                    break;
                case MatiereFormePersonneData d:
                    // A direct name wins: patronym, first name, initial, composed numbering and
                    // rejected term are then not written.
                    if (d.NomDirect.Trim().Length > 0)
                    {
                        Add("nd", d.NomDirect); Add("n", d.NumerotationNomDirect);
                    }
                    else
                    {
                        Add("p", d.Patronyme); Add("pr", d.Prenom); Add("in", d.InitialPrenom); Add("n", d.NumerotationNomCompose); Add("tr", d.TermeRejetee);
                    }
                    forme.Add(Q(d.Qualificatifs));
                    break;
                case MatiereFormeCollectiviteData d:
                    // The territory is the level n t="1", where the author card (AuteurFormeXml) and FormeXml read it.
                    if (!string.IsNullOrWhiteSpace(d.Territoire))
                        forme.Add(new XElement("n", new XAttribute("t", 1), new XElement("l", d.Territoire.Trim())));
                    // Empty names are left out, and the v and m attributes are written only for
                    // the non-default values FromXml reads.
                    foreach (var nom in d.Noms.Where(n => !n.IsEmpty()))
                        forme.Add(new XElement("n", nom.Visible ? null : new XAttribute("v", "0"),
                            string.IsNullOrWhiteSpace(nom.Article) ? null : new XElement("a", nom.MaintienArticle ? null : new XAttribute("m", "0"), nom.Article.Trim()),
                            new XElement("l", nom.Libelle.Trim()), Q(nom.Qualificatifs)));
                    break;
            }
            return forme;
        }

        /// <summary>One element per subdivision, named by its category; null for none.</summary>
        public static XElement SubdivisionToXml(IEnumerable<SubdivisionData> subdivisions)
        {
            // Blank subdivisions are skipped, and a category outside 1 to 8 is written as nc. Each
            // element wraps its text in x; an empty result gives null, so WriteForme stores no
            // subdivision.
            var d = new XElement("d", (subdivisions ?? new SubdivisionData[0]).Where(s => !string.IsNullOrWhiteSpace(s.Libelle))
                .Select(s => new XElement(s.IdCategorie > 0 && s.IdCategorie < s_SubdivisionTags.Length ? s_SubdivisionTags[s.IdCategorie] : "nc", new XElement("x", s.Libelle.Trim()))));
            return d.HasElements ? d : null;
        }
    }
}
