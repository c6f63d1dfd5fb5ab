/*
 * Reads and saves the parts of a work on the model: signalétique, management, indexation, the
 * constellations (master and type, compilation contents, groupings) and merges. Most saves go
 * through Update, which checks the role, loads the work, applies the change, stamps it with Touch
 * and submits under a named transaction. The constellation, merge and bulk methods run their own
 * Run and SubmitChanges instead. Touch and MarkDirty switch the work's valid cache rows to dirty,
 * and SetGestion writes a history row whenever the state or status changes. The static
 * ObsoletesEnAttente dictionary carries obsolete works between the two calls of
 * UpdateOeuvreConstellationType, so the order of those calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Categorie = SynoVex.Welnolia.Refonte.Constants.Oeuvre.Categorie;
using Etat = SynoVex.Welnolia.Refonte.Constants.Global.Etat;
using Statut = SynoVex.Welnolia.Refonte.Constants.Global.Statut;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Editing works on the model: signalétique, management, indexation, constellations, merge, obsolete works.</summary>
    public class OeuvreDomainService : ServiceBase, IOeuvreDomainService
    {
        /// <summary>The role the client opens the work panels with; deleting obsolete works has its own.</summary>
        internal const string Role = "Oeuvre";
        /// <summary>
        /// Demanded only by DeleteOeuvresObsoletes, in place of Role.
        /// </summary>
        private const string RoleSuppressionObsolete = "Oeuvre.SuppressionObsolete";

        public OeuvreSignaletique GetOeuvreSignaletique(int idOeuvre)
        {
            return Run(rdc =>
            {
                // The empty signalétique is created for the id, then filled from the loaded work;
                // Load throws if the work does not exist.
                var signaletique = OeuvreSignaletique.ServerCreate(idOeuvre);
                DataServices.OeuvreDataService.FillSignaletique(signaletique, Load(idOeuvre, rdc), rdc);
                return signaletique;
            });
        }

        public void UpdateOeuvreSignaletique(OeuvreSignaletique signaletique)
        {
            // The string names the transaction passed to SubmitChanges; Update also stamps the
            // work and marks its cache dirty.
            Update(signaletique.IdOeuvre, "Oeuvre.UpdateOeuvreSignaletique", (oeuvre, rdc) =>
            {
                oeuvre.IdMedia = signaletique.IdMedia;
                // A blank or whitespace ISTC is stored as null; any other value is trimmed.
                oeuvre.ISTC = string.IsNullOrWhiteSpace(signaletique.ISTC) ? null : signaletique.ISTC.Trim();
                oeuvre.Date1erePublication = signaletique.Date1erePublication;
                oeuvre.DateFinPublication = signaletique.DateFinPublication;
                // A null language list is saved as an empty list rather than left unchanged.
                oeuvre.IdLanguesOriginales = GlobalDataService.IdLanguesListToXml(signaletique.IdsLangueOriginale ?? new short[0], true);
                oeuvre.IdLanguesInitiales = GlobalDataService.IdLanguesListToXml(signaletique.IdsLangueInitiale ?? new short[0], true);
                oeuvre.PremierRoman = signaletique.PremierRoman;
                oeuvre.Resume = signaletique.Resume;
                oeuvre.HorsSerie = signaletique.HorsSerie;
                oeuvre.UniformeTextuelle = signaletique.UniformeTextuelle;
                // Prize rows are matched to the client's prizes by Id; new rows are attached to
                // the work through its navigation property, and a null name or award date is
                // stored as an empty string.
                rdc.UpdateDbRecords(oeuvre.Oeuvre_PrixLitteraireObtenu, signaletique.PrixLitteraireObtenuList, p => p.Id, p => p.Id,
                    () => new Oeuvre_PrixLitteraireObtenu { Oeuvre_Oeuvre = oeuvre },
                    (db, p) =>
                    {
                        db.IdPrixLitteraire = p.IdPrixLitteraire;
                        db.IdPrixLitteraireCode = p.IdPrixLitteraireCode;
                        db.Nom = p.Nom ?? "";
                        db.DateAttribution = p.DateAttribution ?? "";
                        db.IdPays = p.IdPays;
                        return true;
                    });
                // The identical-work link is rewritten only when the wanted work differs from the
                // current one, so an unchanged signalétique leaves the link rows untouched.
                int? identique = OeuvreDataService.GetIdOeuvreIdentique(oeuvre.Id, rdc);
                int? voulu = signaletique.OeuvreIdentique?.IdOeuvre;
                if (identique != voulu)
                    UpdateOeuvreIdentique(oeuvre.Id, voulu, rdc.Oeuvre_LiaisonIdentique.Where(l => l.IdOeuvre == oeuvre.Id || l.IdOeuvreLie == oeuvre.Id).ToList(), rdc);
            });
        }

        /// <summary>
        /// Makes the work's identical-work link (liens: the rows naming it on either side) the one to voulu, none for null: the row
        /// the work keys is changed in place (a delete and an insert of its key in one save would break the primary key).
        /// </summary>
        public static void UpdateOeuvreIdentique(int idOeuvre, int? voulu, IList<Oeuvre_LiaisonIdentique> liens, RefonteDataContext rdc)
        {
            // The wanted set is the single key idOeuvre when voulu has a value, and empty
            // otherwise. The row the work keys gets its IdOeuvreLie set to voulu: with work 7
            // linked to 9 and voulu 12, that row ends as 7 to 12.
            rdc.UpdateDbSet(liens, voulu.HasValue ? new[] { voulu.Value } : new int[0], l => l.IdOeuvre, v => idOeuvre,
                id => new Oeuvre_LiaisonIdentique { IdOeuvre = id }, (db, v, rang) => { db.IdOeuvreLie = v; return true; });
        }

        public EntiteGestion GetOeuvreGestion(int idOeuvre)
        {
            return Run(rdc =>
            {
                var oeuvre = Load(idOeuvre, rdc);
                var gestion = EntiteGestion.ServerCreate(new EntiteReference(TypeEntite.IdOeuvre, idOeuvre));
                // The stored ids are cast straight to the Etat and Statut enums.
                gestion.Etat = (Etat)oeuvre.IdEtat;
                gestion.Statut = (Statut)oeuvre.IdStatut;
                return gestion;
            });
        }

        /// <summary>
        /// SetGestion compares with the current values, so saving an unchanged state and status
        /// writes no history row.
        /// </summary>
        public void UpdateOeuvreGestion(EntiteGestion gestion) => Update(gestion.EntiteReference.Id, "Oeuvre.UpdateOeuvreGestion", (oeuvre, rdc) => SetGestion(oeuvre, gestion.Etat.GetId(), gestion.Statut.GetId(), rdc));

        public IndexationData GetIndexationData(int idOeuvre)
        {
            return Run(rdc =>
            {
                var data = IndexationData.ServerCreate(idOeuvre);
                DataServices.OeuvreDataService.FillIndexationData(data, rdc);
                return data;
            });
        }

        /// <summary>
        /// Each indexation list replaces the stored one; a null list from the client clears that
        /// kind of link.
        /// </summary>
        public void UpdateIndexationData(IndexationData indexationData)
        {
            Update(indexationData.IdOeuvre, "Oeuvre.UpdateIndexationData", (oeuvre, rdc) =>
            {
                int id = oeuvre.Id;
                // Duplicate theme ids are removed before the set update.
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonTheme, (indexationData.Theme ?? new int[0]).Distinct(), l => l.IdTheme, t => new Oeuvre_LiaisonTheme { IdOeuvre = id, IdTheme = t });
                // Genres take their Rang from their position in the client's list, so the saved
                // order follows the list.
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonGenre, indexationData.Genre ?? new int[0], l => l.IdGenre, g => g,
                    g => new Oeuvre_LiaisonGenre { IdOeuvre = id, IdGenre = g }, (db, g, rang) => { db.Rang = (byte)rang; return true; });
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonPublic, (indexationData.Public ?? new int[0]).Distinct(), l => l.IdPublic, p => new Oeuvre_LiaisonPublic { IdOeuvre = id, IdPublic = p });
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonLexique, (indexationData.Lexiques ?? new int[0]).Distinct(), l => l.IdLexiqueMotCle, l => new Oeuvre_LiaisonLexique { IdOeuvre = id, IdLexiqueMotCle = l });
                // Dewey links are keyed by the pair of Dewey id and geographic notation, so one
                // Dewey number may appear once per notation; Rang comes from the position in the
                // list.
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonDewey, indexationData.Dewey ?? new LienDewey[0], l => (l.IdDewey, l.IdNotationGeographique), d => (d.IdDewey, d.IdNotationGeographique),
                    key => new Oeuvre_LiaisonDewey { IdOeuvre = id, IdDewey = key.Item1, IdNotationGeographique = key.Item2 },
                    (db, d, rang) =>
                    {
                        db.OeuvreOuCritique = LienDeweyUtils.OCToDb(d.OeuvreOuCritique);
                        // A null literature country code is stored as an empty string.
                        db.CodePaysLitterature = d.CodePaysLitterature ?? "";
                        db.Rang = (byte)rang;
                        return true;
                    });
                // A counter captured by the update lambda: each vedette written gets the next
                // rank, starting at 1.
                byte rangVedette = 0;
                // Vedettes with no subjects are dropped before matching by Id, so their stored
                // rows are treated as removed.
                rdc.UpdateDbRecords(oeuvre.Oeuvre_LiaisonMatiere, (indexationData.Vedettes ?? new DataContracts.Data.Matiere.VedetteData[0]).Where(v => v.Matieres != null && v.Matieres.Count > 0),
                    l => l.Id, v => v.Id, () => new Oeuvre_LiaisonMatiere { IdOeuvre = id },
                    (db, v) =>
                    {
                        // Pads the subject ids with six nulls so that indexes 0 to 5 always exist.
                        // For subjects [4, 8] this gives [4, 8, null, null, null, null, ...];
                        // subjects past the sixth are not stored. ids[0] always has a value
                        // because of the filter above.
                        var ids = v.Matieres.Select(m => (int?)m.EntiteReference.Id).Concat(Enumerable.Repeat((int?)null, 6)).ToList();
                        db.Rang = ++rangVedette;
                        db.IdMatiere1 = ids[0].Value;
                        db.IdMatiere2 = ids[1];
                        db.IdMatiere3 = ids[2];
                        db.IdMatiere4 = ids[3];
                        db.IdMatiere5 = ids[4];
                        db.IdMatiere6 = ids[5];
                        return true;
                    });
            });
        }

        /// <summary>
        /// The type, master and genre fields are filled from the loaded work by OeuvreDataService.
        /// </summary>
        public OeuvreConstellationType GetOeuvreConstellationType(int idOeuvre)
        {
            return Run(rdc =>
            {
                var constellation = OeuvreConstellationType.ServerCreate(idOeuvre);
                OeuvreDataService.FillConstellationType(constellation, Load(idOeuvre, rdc), rdc);
                return constellation;
            });
        }

        /// <summary>The works the user's last change of a work's master left obsolete, by user and work, until the client's second call.</summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Tuple<int, int>, int[]> ObsoletesEnAttente = new System.Collections.Concurrent.ConcurrentDictionary<Tuple<int, int>, int[]>();

        /// <summary>
        /// Saves type, master and genres; the works a former master left unused take the obsolete state and are returned
        /// (null for none). The client then asks the user and calls again: with forceSuppressionObsolete, those still
        /// obsolete are deleted; without, they stay obsolete.
        /// </summary>
        public int[] UpdateOeuvreConstellationType(OeuvreConstellationType constellation, bool forceSuppressionObsolete = false)
        {
            // The role is checked before any data is read.
            CustomPrincipal.DemandRole(Role);
            // The key pairs the current user's id with the work id, so pending obsolete works are
            // kept apart for each user and each work.
            var cle = Tuple.Create(CustomPrincipal.Current.Id, constellation.IdOeuvre);
            return Run(rdc =>
            {
                var oeuvre = Load(constellation.IdOeuvre, rdc);
                // The former master is captured before it is overwritten; it is the only new
                // candidate for obsolescence.
                int? ancienMaitre = oeuvre.IdOeuvreMaitre;
                oeuvre.IdType = constellation.IdType;
                oeuvre.IdOeuvreMaitre = constellation.IdOeuvreMaitre;
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonGenreOeuvre, constellation.IdsGenreOeuvre ?? new short[0], l => l.IdGenre, g => g,
                    g => new Oeuvre_LiaisonGenreOeuvre { IdOeuvre = oeuvre.Id, IdGenre = g }, (db, g, rang) => { db.Rang = (byte)rang; return true; });
                // Stamps the work and marks its cache dirty before the first save.
                Touch(oeuvre, rdc);
                // Saved first, so the new master is in the database before the obsolete search
                // runs over the candidates.
                rdc.SubmitChanges("Oeuvre.UpdateOeuvreConstellationType");
                // The former master is a candidate only when there was one and it changed,
                // including a change to no master.
                var candidates = ancienMaitre.HasValue && ancienMaitre != oeuvre.IdOeuvreMaitre ? new[] { ancienMaitre.Value } : new int[0];
                int[] enAttente;
                // TryRemove runs on every call, so any pending entry is consumed even without
                // forceSuppressionObsolete; its ids join the candidates only when deletion is
                // forced.
                if (ObsoletesEnAttente.TryRemove(cle, out enAttente) && forceSuppressionObsolete)
                    candidates = candidates.Concat(enAttente).ToArray();
                // With no candidates the search is skipped and the set is empty.
                var obsoletes = candidates.Length == 0 ? new HashSet<int>() : OeuvreDataService.FindAllObsoleteOeuvres(candidates, rdc);
                // Returns null rather than an empty array when nothing is obsolete, before the
                // second save.
                if (obsoletes.Count == 0)
                    return null;
                // Forced calls delete each work that is still obsolete; the others only get their
                // state set to Etat.@default, their status kept.
                foreach (var obsolete in rdc.Oeuvre_Oeuvre.Where(o => obsoletes.Contains(o.Id)).ToList())
                {
                    if (forceSuppressionObsolete)
                        Delete(obsolete, rdc);
                    else
                        SetGestion(obsolete, Etat.@default.GetId(), obsolete.IdStatut, rdc);
                }
                rdc.SubmitChanges("Oeuvre.UpdateOeuvreConstellationType");
                // Ids are returned in ascending order.
                var ids = obsoletes.OrderBy(id => id).ToArray();
                // Only the unforced call leaves ids pending; a forced call returns the ids it
                // deleted and leaves nothing behind.
                if (!forceSuppressionObsolete)
                    ObsoletesEnAttente[cle] = ids;
                return ids;
            });
        }

        public OeuvreConstellationOct GetOeuvreConstellationOct(int idOeuvre)
        {
            return Run(rdc =>
            {
                var constellation = OeuvreConstellationOct.ServerCreate(idOeuvre);
                // The contained works are listed in their RangOeuvreLie order.
                constellation.IdOeuvreContenueList = rdc.Oeuvre_LiaisonComprend.Where(l => l.IdOeuvre == idOeuvre).OrderBy(l => l.RangOeuvreLie).Select(l => l.IdOeuvreLie).ToList();
                constellation._OeuvreListDataDict = DataServices.OeuvreDataService.GetOeuvreListData(constellation.IdOeuvreContenueList, rdc, false);
                // True when any record has an editorial root on this compilation.
                constellation._HasEnregistrements = rdc.Enregistrement_Fiche.Any(f => f.Enregistrement_RacineEditoriale.IdOeuvre == idOeuvre);
                return constellation;
            });
        }

        /// <summary>Saves the works a compilation holds, on a new compilation when asked (the current one keeps its records as they are).</summary>
        public int UpdateOeuvreConstellationOct(OeuvreConstellationOct constellation)
        {
            // The role is checked before the Run, as in Update.
            CustomPrincipal.DemandRole(Role);
            return Run(rdc =>
            {
                var oeuvre = Load(constellation.IdOeuvreOct, rdc);
                // A null list counts as empty and repeated ids are removed, so each contained work
                // gets one row.
                var contenues = (constellation.IdOeuvreContenueList ?? new int[0]).Distinct().ToList();
                if (constellation.CreateNewOct)
                {
                    // The copy takes the compilation's columns, then drops the master and gets a
                    // fresh creation stamp with no update stamp.
                    var copie = new Oeuvre_Oeuvre();
                    ObvoLioDomainService.CopyColumns(oeuvre, copie);
                    copie.IdOeuvreMaitre = null;
                    copie.QuandCreation = rdc.Now;
                    copie.IdUtilisateurCreation = CustomPrincipal.Current.Id;
                    copie.QuandMiseAJour = null;
                    copie.IdUtilisateurMiseAJour = null;
                    rdc.Oeuvre_Oeuvre.InsertOnSubmit(copie);
                    // Ranks start at 1 and follow the list; the rows refer to the copy through its
                    // navigation property, since its key is set only when it is saved.
                    short rang = 0;
                    foreach (int id in contenues)
                        rdc.Oeuvre_LiaisonComprend.InsertOnSubmit(new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = copie, IdOeuvreLie = id, RangOeuvreLie = ++rang });
                    // From here on the copy is the work saved and returned, and the original is
                    // left as it was.
                    oeuvre = copie;
                }
                else
                {
                    // On the current compilation the contained works are matched by id, and each
                    // takes its list position as rank.
                    rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonComprend, contenues, l => l.IdOeuvreLie, id => id,
                        id => new Oeuvre_LiaisonComprend { IdOeuvre = oeuvre.Id, IdOeuvreLie = id }, (db, id, rang) => { db.RangOeuvreLie = (short)rang; return true; });
                    Touch(oeuvre, rdc);
                }
                rdc.SubmitChanges("Oeuvre.UpdateOeuvreConstellationOct");
                // Read after SubmitChanges, so a new compilation returns the id it was saved with.
                return oeuvre.Id;
            });
        }

        public OeuvreConstellationOpp GetOeuvreConstellationOpp(int idOeuvre)
        {
            return Run(rdc =>
            {
                var constellation = OeuvreConstellationOpp.ServerCreate(idOeuvre);
                // The OPPs are the rows where this work is the grouped one, listed without any
                // ordering.
                constellation.OppDataCollection = rdc.Oeuvre_LiaisonRegroupe.Where(l => l.IdOeuvreLie == idOeuvre)
                    .Select(l => new OeuvreConstellationOpp.LocalOppData { IdOpp = l.IdOeuvre, TitreDependant = l.TitreDependant }).ToList();
                return constellation;
            });
        }

        /// <summary>Saves the works (OPP) grouping this one; a new grouping puts it last in its OPP.</summary>
        public void UpdateOeuvreConstellationOpp(OeuvreConstellationOpp constellation)
        {
            Update(constellation.IdOeuvre, "Oeuvre.UpdateOeuvreConstellationOpp", (oeuvre, rdc) =>
            {
                int id = oeuvre.Id;
                // A new grouping gets the OPP's highest rank plus one, or 1 for an OPP with no
                // rows: for an OPP holding ranks 1 to 3 the work gets 4. Existing rows keep their
                // rank and only update their dependent title.
                rdc.UpdateDbSet(oeuvre.LiaisonRegroupe_OeuvreLie, constellation.OppDataCollection ?? new OeuvreConstellationOpp.LocalOppData[0], l => l.IdOeuvre, o => o.IdOpp,
                    idOpp => new Oeuvre_LiaisonRegroupe
                    {
                        IdOeuvre = idOpp, IdOeuvreLie = id,
                        RangOeuvreLie = (short)((rdc.Oeuvre_LiaisonRegroupe.Where(l => l.IdOeuvre == idOpp).Max(l => (short?)l.RangOeuvreLie) ?? 0) + 1)
                    },
                    (db, o, rang) => { db.TitreDependant = o.TitreDependant; return true; });
                // Every OPP in the list, not only a new one, gets its cache marked dirty.
                foreach (var idOpp in (constellation.OppDataCollection ?? new OeuvreConstellationOpp.LocalOppData[0]).Select(o => o.IdOpp))
                    MarkDirty(idOpp, rdc);
            });
        }

        public OeuvreConstellationRegroupe GetOeuvreConstellationRegroupe(int idOeuvre)
        {
            return Run(rdc =>
            {
                var constellation = OeuvreConstellationRegroupe.ServerCreate(idOeuvre);
                // The grouped works are read in rank order, with their dependent titles.
                constellation.OeuvreRegroupéeList = rdc.Oeuvre_LiaisonRegroupe.Where(l => l.IdOeuvre == idOeuvre).OrderBy(l => l.RangOeuvreLie)
                    .Select(l => new OeuvreConstellationRegroupe.LocalRegroupeData { IdOeuvreRegroupée = l.IdOeuvreLie, TitreDependant = l.TitreDependant }).ToList();
                constellation._OeuvreListDataDict = DataServices.OeuvreDataService.GetOeuvreListData(constellation.OeuvreRegroupéeList.Select(l => l.IdOeuvreRegroupée), rdc, false);
                return constellation;
            });
        }

        public void UpdateOeuvreConstellationRegroupe(OeuvreConstellationRegroupe constellation)
        {
            Update(constellation.IdOeuvreOpp, "Oeuvre.UpdateOeuvreConstellationRegroupe", (oeuvre, rdc) =>
            {
                int id = oeuvre.Id;
                // Each grouped work takes its position in the client's list as its rank, so
                // reordering the list reorders the grouping.
                rdc.UpdateDbSet(oeuvre.Oeuvre_LiaisonRegroupe, constellation.OeuvreRegroupéeList ?? new OeuvreConstellationRegroupe.LocalRegroupeData[0], l => l.IdOeuvreLie, r => r.IdOeuvreRegroupée,
                    idLie => new Oeuvre_LiaisonRegroupe { IdOeuvre = id, IdOeuvreLie = idLie },
                    (db, r, rang) =>
                    {
                        db.RangOeuvreLie = (short)rang;
                        db.TitreDependant = r.TitreDependant;
                        return true;
                    });
            });
        }

        /// <summary>The two works' records (theirs and those of the compilations holding them) and what stops or warns their merge.</summary>
        public OeuvreMerge GetOeuvreMerge(int idOeuvre1, int idOeuvre2)
        {
            return Run(rdc =>
            {
                var merge = OeuvreMerge.ServerCreate(idOeuvre1, idOeuvre2);
                var oeuvre1 = Load(idOeuvre1, rdc);
                var oeuvre2 = Load(idOeuvre2, rdc);
                // Records are those whose editorial root is each work; the Oct lists hold the
                // records of the compilations containing each work.
                merge.ThisIdsEnregistrement = Enregistrements(idOeuvre1, rdc);
                merge.OtherIdsEnregistrement = Enregistrements(idOeuvre2, rdc);
                merge.ThisIdsEnregistrementOct = EnregistrementsOct(idOeuvre1, rdc);
                merge.OtherIdsEnregistrementOct = EnregistrementsOct(idOeuvre2, rdc);
                // List data is loaded once for the union of the four lists, with duplicates
                // removed.
                merge._EnregistrementListDataDict = DataServices.EnregistrementDataService.GetEnregistrementListData(
                    merge.ThisIdsEnregistrement.Concat(merge.OtherIdsEnregistrement).Concat(merge.ThisIdsEnregistrementOct).Concat(merge.OtherIdsEnregistrementOct).Distinct().ToList(), rdc, false);
                var errors = new List<MergeConflict>();
                var warnings = new List<MergeConflict>();
                // Only the first comparison carries the title check, since MergeConflicts reads
                // TitreEgal from its first argument only.
                var comparaison = ComparaisonDe(oeuvre1, rdc);
                comparaison.TitreEgal = TitreCalipseUtils.TitresConsideredEqual(oeuvre1.Titre, oeuvre2.Titre);
                MergeConflicts(comparaison, ComparaisonDe(oeuvre2, rdc), errors, warnings);
                merge._MergeErrors = errors;
                merge._MergeWarnings = warnings;
                merge._CanMerge = errors.Count == 0;
                // The original languages are compared through their string forms; two nulls count
                // as equal.
                merge._ChangeLanguage = !Equals(oeuvre1.IdLanguesOriginales?.ToString(), oeuvre2.IdLanguesOriginales?.ToString());
                // The other work's update stamp is passed on only when both its date and its user
                // are set.
                if (oeuvre2.QuandMiseAJour.HasValue && oeuvre2.IdUtilisateurMiseAJour.HasValue)
                    merge.ServerSetOtherGestion(0, oeuvre2.QuandMiseAJour.Value, oeuvre2.IdUtilisateurMiseAJour.Value);
                return merge;
            });
        }

        /// <summary>Moves each record to the work whose list holds it; a complete merge moves everything, then deletes the emptied work.</summary>
        public void UpdateOeuvreMerge(OeuvreMerge merge)
        {
            // The conflicts are checked again on the server; warnings are ignored and any error
            // stops the merge before any change.
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var oeuvreThis = Load(merge.ThisIdOeuvre, rdc);
                var oeuvreOther = Load(merge.OtherIdOeuvre, rdc);
                var errors = new List<MergeConflict>();
                MergeConflicts(ComparaisonDe(oeuvreThis, rdc), ComparaisonDe(oeuvreOther, rdc), errors, new List<MergeConflict>());
                if (errors.Count > 0)
                    throw new InvalidOperationException("Fusion impossible : " + string.Join(", ", errors));
                if (merge.MergeCompletelyToThis || merge.MergeCompletelyToOther)
                {
                    // If both complete-merge flags are set, the merge goes to this work.
                    var cible = merge.MergeCompletelyToThis ? oeuvreThis : oeuvreOther;
                    var source = merge.MergeCompletelyToThis ? oeuvreOther : oeuvreThis;
                    // The source's records are collected before any move, to tell them apart from
                    // the other records that keep rows on it.
                    var enregistrements = new HashSet<int>(Enregistrements(source.Id, rdc));
                    MoveEnregistrements(enregistrements, cible, rdc);
                    // The records holding the work in a compilation or grouping keep rows on it too.
                    MoveLignesEnregistrement(source, cible, id => !enregistrements.Contains(id), rdc);
                    // Repoint runs before Delete, so the links it hands to the target are no
                    // longer the source's when Delete removes the source's rows.
                    Repoint(source, cible, rdc);
                    Delete(source, rdc);
                    Touch(cible, rdc);
                }
                else
                {
                    // A partial merge moves each listed record to the work whose list holds it; a
                    // null list moves nothing, and neither work is deleted.
                    MoveEnregistrements(merge.ThisIdsEnregistrement ?? new int[0], oeuvreThis, rdc);
                    MoveEnregistrements(merge.OtherIdsEnregistrement ?? new int[0], oeuvreOther, rdc);
                    Touch(oeuvreThis, rdc);
                    Touch(oeuvreOther, rdc);
                }
                // A single save covers the whole merge.
                rdc.SubmitChanges("Oeuvre.UpdateOeuvreMerge");
            });
        }

        public void ModificationGroupee(ModificationGroupee modificationGroupee)
        {
            CustomPrincipal.DemandRole(Role);
            // A null id list counts as empty.
            var ids = (modificationGroupee.IdsOeuvre ?? new int[0]).ToList();
            Run(rdc =>
            {
                // Works are loaded in chunks; each gets the requested state with its status kept,
                // and a work already in that state writes no history row.
                foreach (var chunk in MatiereService.Chunks(ids))
                    foreach (var oeuvre in rdc.Oeuvre_Oeuvre.Where(o => chunk.Contains(o.Id)).ToList())
                        SetGestion(oeuvre, modificationGroupee.IdEtat.GetId(), oeuvre.IdStatut, rdc);
                rdc.SubmitChanges("Oeuvre.ModificationGroupee");
            });
        }

        public List<int> ReportHavingOeuvresIdentiques(List<int> idsOeuvre)
        {
            return Run(rdc =>
            {
                var avecIdentique = new HashSet<int>();
                foreach (var chunk in MatiereService.Chunks(idsOeuvre))
                    foreach (var l in rdc.Oeuvre_LiaisonIdentique.Where(l => chunk.Contains(l.IdOeuvre) || chunk.Contains(l.IdOeuvreLie)).ToList())
                        avecIdentique.UnionWith(new[] { l.IdOeuvre, l.IdOeuvreLie });
                // The input order and any repeated ids are kept, and ids found only as link
                // partners are not added.
                return idsOeuvre.Where(avecIdentique.Contains).ToList();
            });
        }

        /// <summary>Deletes works still obsolete, dropping their identical-work links first when asked; a work used meanwhile stops it all.</summary>
        public void DeleteOeuvresObsoletes(List<int> idsOeuvre, bool deleteOeuvresIdentiques)
        {
            // Needs the separate deletion role, not Role.
            CustomPrincipal.DemandRole(RoleSuppressionObsolete);
            Run(rdc =>
            {
                // An empty list returns before any query or save.
                if (idsOeuvre.Count == 0)
                    return;
                if (deleteOeuvresIdentiques)
                {
                    // Identical links on either side are deleted and saved in their own
                    // SubmitChanges before the obsolete search.
                    foreach (var chunk in MatiereService.Chunks(idsOeuvre))
                        rdc.Oeuvre_LiaisonIdentique.DeleteAllOnSubmit(rdc.Oeuvre_LiaisonIdentique.Where(l => chunk.Contains(l.IdOeuvre) || chunk.Contains(l.IdOeuvreLie)));
                    rdc.SubmitChanges("Oeuvre.DeleteOeuvresObsoletes");
                }
                // Checked again against the database, since a work may have been used since it was
                // reported obsolete.
                var obsoletes = OeuvreDataService.FindAllObsoleteOeuvres(idsOeuvre, rdc);
                var utilisees = idsOeuvre.Where(id => !obsoletes.Contains(id)).ToList();
                // If even one work is no longer obsolete, none is deleted, and the message lists
                // those works through Constants.Oeuvre.Oeuvre.NoCalipse.
                if (utilisees.Count > 0)
                    throw new InvalidOperationException("Ces œuvres ne sont plus obsolètes : " + string.Join(", ", utilisees.Select(Constants.Oeuvre.Oeuvre.NoCalipse)));
                foreach (var chunk in MatiereService.Chunks(obsoletes))
                    foreach (var oeuvre in rdc.Oeuvre_Oeuvre.Where(o => chunk.Contains(o.Id)).ToList())
                        Delete(oeuvre, rdc);
                rdc.SubmitChanges("Oeuvre.DeleteOeuvresObsoletes");
            });
        }

        /// <summary>What a merge compares of a work.</summary>
        public class Comparaison
        {
            /// <summary>
            /// The compared work's id, which the identical-work check matches against the other
            /// side's link.
            /// </summary>
            public int Id;
            public byte IdCategorie;
            /// <summary>
            /// Author and contribution-code pairs, in the order of the work's author rank.
            /// </summary>
            public IList<Tuple<int, short>> Contributions = new List<Tuple<int, short>>();
            /// <summary>
            /// Works the compilation holds, in rank order, which MergeConflicts compares as a
            /// sequence.
            /// </summary>
            public IList<int> Contenues = new List<int>();
            /// <summary>
            /// OPPs grouping the work, compared as a set without order.
            /// </summary>
            public ISet<int> Opps = new HashSet<int>();
            /// <summary>
            /// The work this one is linked to as identical, or null.
            /// </summary>
            public int? IdIdentique;
            /// <summary>Whether its titles are those of the other work compared.</summary>
            public bool TitreEgal = true;
        }

        /// <summary>What stops or warns the merge of two works, in the MergeConflict values the client shows.</summary>
        public static void MergeConflicts(Comparaison a, Comparaison b, IList<MergeConflict> errors, IList<MergeConflict> warnings)
        {
            // Works of different categories cannot be merged.
            if (a.IdCategorie != b.IdCategorie)
                errors.Add(MergeConflict.CategorieDifferentError);
            // When either side has no contributions, only a one-sided absence gives a warning; two
            // empty lists give nothing.
            if (a.Contributions.Count == 0 || b.Contributions.Count == 0)
            {
                if (a.Contributions.Count != b.Contributions.Count)
                    warnings.Add(MergeConflict.NoContributionsWarning);
            }
            else if (!new HashSet<Tuple<int, short>>(a.Contributions).SetEquals(b.Contributions))
                errors.Add(MergeConflict.ContributionsDoNotMatchError);
            else if (!a.Contributions.SequenceEqual(b.Contributions))
                warnings.Add(MergeConflict.ContributionsDifferentOrderWarning);
            // Only the first comparison's title flag is read; its default true means no title
            // warning unless it is set.
            if (!a.TitreEgal)
                warnings.Add(MergeConflict.TitresDifferentWarning);
            if (!a.Opps.SetEquals(b.Opps))
                warnings.Add(MergeConflict.OppsDifferentWarning);
            // The contained-work lists are checked, in order, only when both works are OCT
            // compilations.
            if (a.IdCategorie == Categorie.IdOCT && b.IdCategorie == Categorie.IdOCT && !a.Contenues.SequenceEqual(b.Contenues))
                errors.Add(MergeConflict.OeuvresContenusDifferentError);
            // Both having an identical link is an error unless a's link names b; that case, and a
            // link on one side only, fall to the warning.
            if (a.IdIdentique.HasValue && b.IdIdentique.HasValue && a.IdIdentique != b.Id)
                errors.Add(MergeConflict.HasOeuvreIdentiqueError);
            else if (a.IdIdentique.HasValue || b.IdIdentique.HasValue)
                warnings.Add(MergeConflict.HasOeuvreIdentiqueWarning);
        }

        /// <summary>
        /// Reads the work's loaded links and runs one query for its identical work.
        /// </summary>
        private static Comparaison ComparaisonDe(Oeuvre_Oeuvre oeuvre, RefonteDataContext rdc)
        {
            return new Comparaison
            {
                Id = oeuvre.Id,
                IdCategorie = oeuvre.IdCategorie,
                Contributions = oeuvre.Oeuvre_LiaisonAuteur.OrderBy(l => l.Rang).Select(l => Tuple.Create(l.IdAuteur, l.IdCodeContribution)).ToList(),
                Contenues = oeuvre.Oeuvre_LiaisonComprend.OrderBy(l => l.RangOeuvreLie).Select(l => l.IdOeuvreLie).ToList(),
                Opps = new HashSet<int>(oeuvre.LiaisonRegroupe_OeuvreLie.Select(l => l.IdOeuvre)),
                IdIdentique = OeuvreDataService.GetIdOeuvreIdentique(oeuvre.Id, rdc)
            };
        }

        /// <summary>
        /// A record counts once even when several of its sheets have a root on the work.
        /// </summary>
        private static IList<int> Enregistrements(int idOeuvre, RefonteDataContext rdc)
        {
            return rdc.Enregistrement_Fiche.Where(f => f.Enregistrement_RacineEditoriale.IdOeuvre == idOeuvre).Select(f => f.IdEnregistrement).Distinct().ToList();
        }

        private static IList<int> EnregistrementsOct(int idOeuvre, RefonteDataContext rdc)
        {
            // Records of every compilation holding the work, found through the compilations'
            // editorial roots.
            return rdc.Oeuvre_LiaisonComprend.Where(l => l.IdOeuvreLie == idOeuvre)
                .SelectMany(l => rdc.Enregistrement_Fiche.Where(f => f.Enregistrement_RacineEditoriale.IdOeuvre == l.IdOeuvre).Select(f => f.IdEnregistrement)).Distinct().ToList();
        }

        /// <summary>Points the records' editorial roots to a work, with the rows the records keep on their former work.</summary>
        private static void MoveEnregistrements(IEnumerable<int> idsEnregistrement, Oeuvre_Oeuvre oeuvre, RefonteDataContext rdc)
        {
            // Ids are handled in chunks; sheets without an editorial root are skipped, and a root
            // shared by several sheets is handled once.
            foreach (var chunk in MatiereService.Chunks(idsEnregistrement))
                foreach (var racine in rdc.Enregistrement_Fiche.Where(f => chunk.Contains(f.IdEnregistrement) && f.Enregistrement_RacineEditoriale != null)
                    .Select(f => f.Enregistrement_RacineEditoriale).Distinct().ToList())
                {
                    // Roots already on the target work are skipped, so moving a record onto its
                    // own work changes nothing.
                    if (racine.IdOeuvre != oeuvre.Id)
                    {
                        // The former work's cache is marked dirty before the root leaves it.
                        MarkDirty(racine.IdOeuvre, rdc);
                        if (racine.Oeuvre_Oeuvre != null)
                            MoveLignesEnregistrement(racine.Oeuvre_Oeuvre, oeuvre, new HashSet<int>(racine.Enregistrement_Fiche.Select(f => f.IdEnregistrement)).Contains, rdc);
                        // Setting the navigation property repoints the root; the rows have already
                        // moved, so they stay with their records.
                        racine.Oeuvre_Oeuvre = oeuvre;
                    }
                }
            // The target's cache is marked dirty once, even when no root moved.
            MarkDirty(oeuvre.Id, rdc);
        }

        /// <summary>
        /// Carries the rows the records deEnregistrement picks keep on a work to the work they move to: each author row (nominal
        /// form, privilege) to the target's link of the same author and role, where the readers look for it; each title row to the target.
        /// </summary>
        public static void MoveLignesEnregistrement(Oeuvre_Oeuvre source, Oeuvre_Oeuvre cible, Func<int, bool> deEnregistrement, RefonteDataContext rdc)
        {
            // Only author rows whose author and contribution code the target also has are carried;
            // the others stay on the source.
            foreach (var l in source.Oeuvre_LiaisonAuteur)
            {
                var same = cible.Oeuvre_LiaisonAuteur.FirstOrDefault(x => x.IdAuteur == l.IdAuteur && x.IdCodeContribution == l.IdCodeContribution);
                if (same == null)
                    continue;
                foreach (var el in l.Enregistrement_LiaisonAuteur.Where(el => deEnregistrement(el.IdEnregistrement)).ToList())
                {
                    // A record that already has a row on the target's link keeps that row; the
                    // source row is deleted either way.
                    if (!same.Enregistrement_LiaisonAuteur.Any(x => x.IdEnregistrement == el.IdEnregistrement))
                        rdc.Enregistrement_LiaisonAuteur.InsertOnSubmit(new Enregistrement_LiaisonAuteur { IdEnregistrement = el.IdEnregistrement, Oeuvre_LiaisonAuteur = same, FormeNominale = el.FormeNominale, Privilege = el.Privilege });
                    rdc.Enregistrement_LiaisonAuteur.DeleteOnSubmit(el);
                }
            }
            foreach (var titre in source.Enregistrement_TitreMentionNumerotation.Where(t => deEnregistrement(t.IdEnregistrement)).ToList())
            {
                // A title row is copied to the target only when the target has none for that
                // record; the source row is deleted either way.
                if (!cible.Enregistrement_TitreMentionNumerotation.Any(t => t.IdEnregistrement == titre.IdEnregistrement))
                {
                    var copie = new Enregistrement_TitreMentionNumerotation { IdEnregistrement = titre.IdEnregistrement };
                    ObvoLioDomainService.CopyColumns(titre, copie);
                    copie.Oeuvre_Oeuvre = cible;
                    rdc.Enregistrement_TitreMentionNumerotation.InsertOnSubmit(copie);
                }
                rdc.Enregistrement_TitreMentionNumerotation.DeleteOnSubmit(titre);
            }
        }

        /// <summary>Gives a merged work's other uses (authors the target lacks, derived works, titles, compilations, groupings, subjects) to the work it merges into.</summary>
        private static void Repoint(Oeuvre_Oeuvre source, Oeuvre_Oeuvre cible, RefonteDataContext rdc)
        {
            // The list is built before the loop because reassigning a link removes it from the
            // source's collection.
            foreach (var l in source.Oeuvre_LiaisonAuteur.Where(l => !cible.Oeuvre_LiaisonAuteur.Any(x => x.IdAuteur == l.IdAuteur && x.IdCodeContribution == l.IdCodeContribution)).ToList())
                l.Oeuvre_Oeuvre = cible;
            // Works derived from the source take the target as their master.
            foreach (var derivee in rdc.Oeuvre_Oeuvre.Where(o => o.IdOeuvreMaitre == source.Id).ToList())
                derivee.IdOeuvreMaitreOeuvre_Oeuvre = cible;
            foreach (var titre in rdc.Enregistrement_RedactionTitre.Where(t => t.IdOeuvre == source.Id).ToList())
                titre.IdOeuvre = cible.Id;
            foreach (var matiere in source.Matiere_Oeuvre.ToList())
                matiere.Oeuvre_Oeuvre = cible;
            // The set starts with the compilations already holding the target, so Add returns
            // false for those and only new ones get a row; each new row keeps the source's rank.
            var comprises = new HashSet<int>(cible.LiaisonComprend_OeuvreLie.Select(l => l.IdOeuvre));
            foreach (var l in source.LiaisonComprend_OeuvreLie.Where(l => comprises.Add(l.IdOeuvre)).ToList())
                rdc.Oeuvre_LiaisonComprend.InsertOnSubmit(new Oeuvre_LiaisonComprend { IdOeuvre = l.IdOeuvre, IdOeuvreLie = cible.Id, RangOeuvreLie = l.RangOeuvreLie });
            MoveRegroupements(source, cible, rdc);
        }

        /// <summary>
        /// Gives a merged work's groupings to the work it merges into: the OPPs grouping it, and the works it groups (after the
        /// target's last, new rows since the key holds IdOeuvre; Delete drops the merged work's own).
        /// </summary>
        public static void MoveRegroupements(Oeuvre_Oeuvre source, Oeuvre_Oeuvre cible, RefonteDataContext rdc)
        {
            var opps = new HashSet<int>(cible.LiaisonRegroupe_OeuvreLie.Select(l => l.IdOeuvre));
            foreach (var l in source.LiaisonRegroupe_OeuvreLie.Where(l => opps.Add(l.IdOeuvre)).ToList())
                rdc.Oeuvre_LiaisonRegroupe.InsertOnSubmit(new Oeuvre_LiaisonRegroupe { IdOeuvre = l.IdOeuvre, IdOeuvreLie = cible.Id, RangOeuvreLie = l.RangOeuvreLie, TitreDependant = l.TitreDependant });
            // The target itself is in the set, so it never groups itself, and works it already
            // groups are skipped.
            var regroupees = new HashSet<int>(cible.Oeuvre_LiaisonRegroupe.Select(l => l.IdOeuvreLie)) { cible.Id };
            // The target's highest rank, or 0 when it groups nothing. With ranks 1 and 2, the
            // source's grouped works are added as 3 and 4 in their own rank order.
            short rang = cible.Oeuvre_LiaisonRegroupe.Select(l => l.RangOeuvreLie).DefaultIfEmpty().Max();
            foreach (var l in source.Oeuvre_LiaisonRegroupe.OrderBy(l => l.RangOeuvreLie).Where(l => regroupees.Add(l.IdOeuvreLie)).ToList())
                rdc.Oeuvre_LiaisonRegroupe.InsertOnSubmit(new Oeuvre_LiaisonRegroupe { IdOeuvre = cible.Id, IdOeuvreLie = l.IdOeuvreLie, RangOeuvreLie = ++rang, TitreDependant = l.TitreDependant });
        }

        /// <summary>Deletes a work nothing uses any more, with its links, indexation, prizes and management rows.</summary>
        internal static void Delete(Oeuvre_Oeuvre oeuvre, RefonteDataContext rdc)
        {
            // Every dependent row is queued for deletion before the work itself, all in the
            // caller's next save.
            rdc.Oeuvre_LiaisonAuteur.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonAuteur);
            rdc.Oeuvre_LiaisonGenre.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonGenre);
            rdc.Oeuvre_LiaisonGenreOeuvre.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonGenreOeuvre);
            rdc.Oeuvre_LiaisonTheme.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonTheme);
            rdc.Oeuvre_LiaisonPublic.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonPublic);
            rdc.Oeuvre_LiaisonDewey.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonDewey);
            rdc.Oeuvre_LiaisonLexique.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonLexique);
            rdc.Oeuvre_LiaisonMatiere.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonMatiere);
            rdc.Oeuvre_LiaisonComprend.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonComprend);
            rdc.Oeuvre_LiaisonComprend.DeleteAllOnSubmit(oeuvre.LiaisonComprend_OeuvreLie);
            rdc.Oeuvre_LiaisonRegroupe.DeleteAllOnSubmit(oeuvre.Oeuvre_LiaisonRegroupe);
            rdc.Oeuvre_LiaisonRegroupe.DeleteAllOnSubmit(oeuvre.LiaisonRegroupe_OeuvreLie);
            rdc.Oeuvre_LiaisonIdentique.DeleteAllOnSubmit(oeuvre.LiaisonIdentique_OeuvreLie);
            // A work keys at most one identical-work row, which may be absent.
            if (oeuvre.Oeuvre_LiaisonIdentique != null)
                rdc.Oeuvre_LiaisonIdentique.DeleteOnSubmit(oeuvre.Oeuvre_LiaisonIdentique);
            rdc.Oeuvre_PrixLitteraireObtenu.DeleteAllOnSubmit(oeuvre.Oeuvre_PrixLitteraireObtenu);
            rdc.Oeuvre_Gestion.DeleteAllOnSubmit(oeuvre.Oeuvre_Gestion);
            rdc.Oeuvre_GestionLock.DeleteAllOnSubmit(oeuvre.Oeuvre_GestionLock);
            rdc.Oeuvre_Historique.DeleteAllOnSubmit(oeuvre.Oeuvre_Historique);
            rdc.Oeuvre_ControleAction.DeleteAllOnSubmit(oeuvre.Oeuvre_ControleAction);
            // Subject rows pointing to the work are detached by clearing the reference, not
            // deleted.
            foreach (var matiere in oeuvre.Matiere_Oeuvre.ToList())
                matiere.Oeuvre_Oeuvre = null;
            // Cache rows are found with a query rather than through a navigation property.
            rdc.Cache_Oeuvre.DeleteAllOnSubmit(rdc.Cache_Oeuvre.Where(c => c.IdOeuvre == oeuvre.Id));
            rdc.Oeuvre_Oeuvre.DeleteOnSubmit(oeuvre);
        }

        private static Oeuvre_Oeuvre Load(int idOeuvre, RefonteDataContext rdc)
        {
            // Throws EntityNotFoundException for an unknown id instead of returning null.
            return rdc.Oeuvre_Oeuvre.SingleOrDefault(o => o.Id == idOeuvre) ?? throw new EntityNotFoundException(typeof(OeuvreData), idOeuvre);
        }

        private static void Update(int idOeuvre, string typeTransaction, Action<Oeuvre_Oeuvre, RefonteDataContext> update)
        {
            // The role is checked before the Run, so a caller without it touches no data.
            CustomPrincipal.DemandRole(Role);
            Run(rdc =>
            {
                var oeuvre = Load(idOeuvre, rdc);
                update(oeuvre, rdc);
                // Touch runs after the change, and the save follows under the given transaction
                // name.
                Touch(oeuvre, rdc);
                rdc.SubmitChanges(typeTransaction);
            });
        }

        /// <summary>Stamps the caller's update and marks the work's cached list row for recomputing.</summary>
        private static void Touch(Oeuvre_Oeuvre oeuvre, RefonteDataContext rdc)
        {
            // The update stamp uses the data context's clock and the current user.
            oeuvre.QuandMiseAJour = rdc.Now;
            oeuvre.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
            MarkDirty(oeuvre.Id, rdc);
        }

        private static void MarkDirty(int? idOeuvre, RefonteDataContext rdc)
        {
            // Only cache rows that are valid are switched to dirty; rows in any other status are
            // left as they are.
            foreach (var cache in rdc.Cache_Oeuvre.Where(c => c.IdOeuvre == idOeuvre && c.IdStatut == Constants.Cache.Statut.IdValid).ToList())
                cache.IdStatut = Constants.Cache.Statut.IdDirty;
        }

        private static void SetGestion(Oeuvre_Oeuvre oeuvre, byte idEtat, byte idStatut, RefonteDataContext rdc)
        {
            // Returns when neither value changes, so no history row is written and the work is not
            // touched.
            if (oeuvre.IdEtat == idEtat && oeuvre.IdStatut == idStatut)
                return;
            // The history row keeps only what changed; the unchanged value is stored as null.
            rdc.Oeuvre_Historique.InsertOnSubmit(new Oeuvre_Historique
            {
                IdOeuvre = oeuvre.Id, Quand = rdc.Now, IdUtilisateur = CustomPrincipal.Current.Id,
                IdEtat = oeuvre.IdEtat != idEtat ? idEtat : (byte?)null, IdStatut = oeuvre.IdStatut != idStatut ? idStatut : (byte?)null
            });
            oeuvre.IdEtat = idEtat;
            oeuvre.IdStatut = idStatut;
            Touch(oeuvre, rdc);
        }
    }
}
