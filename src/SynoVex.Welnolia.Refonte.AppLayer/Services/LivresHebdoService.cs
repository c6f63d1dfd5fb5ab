/*
 * Serves the Livres Hebdo planning screens. It reads and edits the issues with their AP, LDS, LDM
 * and dossier plannings, moves issues and LDM into the _sav tables and back, counts and pins down
 * the records of each planning, builds a dossier's export data, and keeps the rubrics and the
 * brands' campaign data. Most instance methods do their work inside Run on one RefonteDataContext
 * (rdc), and the private helpers take that same rdc, so reads and queued changes share it until
 * the single SubmitChanges of a writing method. Record sets are built in layers: a Query... helper
 * builds the planning's own EnregistrementQuery, a Set... helper runs it (or the client's query)
 * through the record search, and a Count... helper turns the result into a (count, fixed) pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// Livres Hebdo plannings. A record is fixed in an AP or LDS planning by its fiche's NumeroLH_AP / NumeroLH_LDS, in a
    /// dossier by Enregistrement.DossierLH. A planning's records are those the record search finds with the query the
    /// client sends, or, without one, with the planning's own query as the client builds it (its number once fixed, else
    /// the Livres Hebdo presets on its dates, a dossier's rubric queries).
    /// </summary>
    public class LivresHebdoService : ServiceBase, ILivresHebdoService
    {
        /// <summary>
        /// An Issue carries the database Id, the number shown to users (NumeroLH) and the release
        /// date. Most lookups in this class go by NumeroLH; the planning-line updates go by
        /// Issue.Id.
        /// </summary>
        private static Issue ToIssue(LivresHebdo_LivresHebdo lh) => new Issue { Id = lh.Id, NumeroLH = lh.NumeroLH, Sortie = lh.Sortie };

        /// <summary>
        /// Keeps the lines in the order it is given them; every caller sorts first, by release date
        /// or by month.
        /// </summary>
        private static Planning ToPlanning(IEnumerable<Planning.LineBase> lines)
        {
            var planning = new Planning();
            foreach (var line in lines)
                planning.Lines.Add(line);
            return planning;
        }

        /// <summary>
        /// EnregistrementCount is left unset here; only LDSOfLDM fills it in.
        /// </summary>
        private static Planning.LineLDS ToLDS(LivresHebdo_PlanningLDS p) => new Planning.LineLDS
        {
            Issue = ToIssue(p.LivresHebdo_LivresHebdo), Du = p.ParuDu, Au = p.ParuAu, FinDeSaisie = p.FinDeSaisie, DateEnvoi = p.DateEnvoi, DateExport = p.DateExport
        };

        /// <summary>
        /// An LDS of an LDM line: its record count set once it is fixed (exported, or its records fixed in it), null while it is
        /// still a search, as the LDM record list reads it.
        /// </summary>
        public static Planning.LineLDS LDSOfLDM(LivresHebdo_PlanningLDS p, int fixedCount)
        {
            var line = ToLDS(p);
            // Example: an LDS not yet exported with no fixed record keeps a null count. Once
            // exported it shows its fixed count, even 0. With 12 fixed records it shows 12 before
            // export as well.
            if (p.DateExport != null || fixedCount > 0)
                line.EnregistrementCount = fixedCount;
            return line;
        }

        private static Planning.LineDossier ToDossier(LivresHebdo_PlanningDossier p) => new Planning.LineDossier
        {
            Id = p.Id, Issue = ToIssue(p.LivresHebdo_LivresHebdo), Du = p.Du, Au = p.Au, IdSujetRubrique = p.IdSujetRubrique, DateCreation = p.DateCreation, DateExport = p.DateCloture
        };

        public Planning GetPlanningAP(int year)
        {
            // ToList ends the database query; the mapping to AP lines and to Issue then runs in
            // memory on the loaded rows.
            return Run(rdc => ToPlanning(rdc.LivresHebdo_PlanningAP.Where(p => p.LivresHebdo_LivresHebdo.Sortie.Year == year).OrderBy(p => p.LivresHebdo_LivresHebdo.Sortie).ToList()
                .Select(p => new Planning.LineAP { Issue = ToIssue(p.LivresHebdo_LivresHebdo), Du = p.AParaitreDu, Au = p.AParaitreAu, FinDeSaisie = p.FinDeSaisie })));
        }

        public Planning GetPlanningLDS(int year)
        {
            return Run(rdc => ToPlanning(rdc.LivresHebdo_PlanningLDS.Where(p => p.LivresHebdo_LivresHebdo.Sortie.Year == year).OrderBy(p => p.LivresHebdo_LivresHebdo.Sortie).ToList().Select(ToLDS)));
        }

        /// <summary>The LDS of a month: those whose period ends in it.</summary>
        private static List<LivresHebdo_PlanningLDS> LDSOfMonth(int year, int mois, RefonteDataContext rdc)
        {
            // ParuAu alone decides the month. An LDS running from the 28th of one month to the 3rd
            // of the next belongs to the next month, and only to that month.
            return rdc.LivresHebdo_PlanningLDS.Where(p => p.ParuAu.Year == year && p.ParuAu.Month == mois).OrderBy(p => p.ParuAu).ToList();
        }

        /// <summary>
        /// Runs one FixedLDS query for each LDS of the month, to get the count that LDSOfLDM needs.
        /// </summary>
        private static Planning.LineLDM ToLDM(LivresHebdo_PlanningLDM p, RefonteDataContext rdc) => new Planning.LineLDM
        {
            Issue = ToIssue(p.LivresHebdo_LivresHebdo), Mois = p.Mois, LibelleNumero = p.LibelleNumero, LibelleMois = p.LibelleMois, DateSortie = p.DateSortie,
            LDS = LDSOfMonth(p.Annee, p.Mois, rdc).Select(l => LDSOfLDM(l, FixedLDS(new[] { l.LivresHebdo_LivresHebdo.NumeroLH }, rdc).Count)).ToList()
        };

        public Planning GetPlanningLDM(int year)
        {
            // LDM lines are filtered by their own Annee and sorted by month number, not by the
            // issue's release date.
            return Run(rdc => ToPlanning(rdc.LivresHebdo_PlanningLDM.Where(p => p.Annee == year).OrderBy(p => p.Mois).ToList().Select(p => ToLDM(p, rdc))));
        }

        public Planning GetPlanningDossier(int year)
        {
            return Run(rdc => ToPlanning(rdc.LivresHebdo_PlanningDossier.Where(p => p.LivresHebdo_LivresHebdo.Sortie.Year == year).OrderBy(p => p.LivresHebdo_LivresHebdo.Sortie).ToList().Select(ToDossier)));
        }

        public Tuple<int, bool> UpdatePlanningAP(Planning.LineAP line)
        {
            return Run(rdc =>
            {
                // Single throws when the issue has no AP planning. The row is matched by issue Id;
                // NumeroLH is read only for the count afterwards.
                var p = rdc.LivresHebdo_PlanningAP.Single(x => x.IdLivresHebdo == line.Issue.Id);
                // The issue row is also the one the issue's other plannings point to. Changing its
                // release date through SetSortie recomputes its week as well.
                SetSortie(p.LivresHebdo_LivresHebdo, line.Issue.Sortie);
                p.AParaitreDu = line.Du;
                p.AParaitreAu = line.Au;
                p.FinDeSaisie = line.FinDeSaisie;
                rdc.SubmitChanges("LivresHebdo.UpdatePlanningAP");
                // The count runs after SubmitChanges, so an AP that is not fixed yet is searched
                // on its new dates.
                return CountAP(line.Issue.NumeroLH, rdc);
            });
        }

        public Tuple<int, bool> UpdatePlanningLDS(Planning.LineLDS line)
        {
            return Run(rdc =>
            {
                var p = rdc.LivresHebdo_PlanningLDS.Single(x => x.IdLivresHebdo == line.Issue.Id);
                SetSortie(p.LivresHebdo_LivresHebdo, line.Issue.Sortie);
                p.ParuDu = line.Du;
                p.ParuAu = line.Au;
                p.FinDeSaisie = line.FinDeSaisie;
                // DateExport is not taken from the line; within this class only
                // SetExportDatePlanningLDS sets it.
                p.DateEnvoi = line.DateEnvoi;
                rdc.SubmitChanges("LivresHebdo.UpdatePlanningLDS");
                return CountLDS(line.Issue.NumeroLH, rdc);
            });
        }

        public void UpdatePlanningLDM(Planning.LineLDM line)
        {
            Run(rdc =>
            {
                var p = rdc.LivresHebdo_PlanningLDM.Single(x => x.IdLivresHebdo == line.Issue.Id);
                // Only the month and the labels change. Annee and the issue stay as AddPlanningLDM
                // set them.
                p.Mois = (byte)line.Mois;
                p.LibelleNumero = line.LibelleNumero;
                p.LibelleMois = line.LibelleMois;
                p.DateSortie = line.DateSortie;
                rdc.SubmitChanges("LivresHebdo.UpdatePlanningLDM");
            });
        }

        /// <summary>Creates (Id null) or updates a dossier; returns its record count and whether it is closed.</summary>
        public Tuple<int, bool> UpdatePlanningDossier(Planning.LineDossier line)
        {
            return Run(rdc =>
            {
                // Only a null Id creates a row; an Id that matches no dossier makes Single throw
                // instead of inserting.
                var p = line.Id.HasValue ? rdc.LivresHebdo_PlanningDossier.Single(x => x.Id == line.Id.Value) : null;
                if (p == null)
                {
                    p = new LivresHebdo_PlanningDossier();
                    rdc.LivresHebdo_PlanningDossier.InsertOnSubmit(p);
                }
                p.IdLivresHebdo = line.Issue.Id;
                p.Du = line.Du;
                p.Au = line.Au;
                p.IdSujetRubrique = line.IdSujetRubrique;
                // DateCloture is not written here; it is set only through CloseDossier.
                p.DateCreation = line.DateCreation;
                rdc.SubmitChanges("LivresHebdo.UpdatePlanningDossier");
                // After SubmitChanges the new row carries its database key. That key is copied
                // back to the line and used for the count.
                line.Id = p.Id;
                return CountDossier(p.Id, rdc);
            });
        }

        public void DeletePlanningDossier(Planning.LineDossier line)
        {
            Run(rdc =>
            {
                var p = rdc.LivresHebdo_PlanningDossier.Single(x => x.Id == line.Id.Value);
                // The dossier's record links and campaign rows are queued for deletion along with
                // it, so one SubmitChanges removes all of them. line.Id.Value throws for a dossier
                // that was never saved.
                rdc.Enregistrement_DossierLH.DeleteAllOnSubmit(p.Enregistrement_DossierLH);
                rdc.LivresHebdo_CampagneDossier.DeleteAllOnSubmit(p.LivresHebdo_CampagneDossier);
                rdc.LivresHebdo_PlanningDossier.DeleteOnSubmit(p);
                rdc.SubmitChanges("LivresHebdo.DeletePlanningDossier");
            });
        }

        /// <summary>The issues of the year that were taken out (kept in LivresHebdo_sav) and may come back.</summary>
        public IList<Issue> GetAddablePlanning(int year)
        {
            return Run(rdc =>
            {
                // Every current issue number is loaded once, so the year's saved rows can be
                // filtered in memory.
                var existing = rdc.LivresHebdo_LivresHebdo.Select(lh => lh.NumeroLH).ToList();
                // The Issue's Id is the saved row's Id, not a live issue's; AddPlanning uses it to
                // find the saved LDS dates. A saved number that is back in use is left out.
                return (IList<Issue>)rdc.LivresHebdo_LivresHebdo_sav.Where(s => s.Sortie.Year == year).OrderBy(s => s.Sortie).AsEnumerable()
                    .Where(s => !existing.Contains(s.NumeroLH)).Select(s => new Issue { Id = s.Id, NumeroLH = s.NumeroLH, Sortie = s.Sortie }).ToList();
            });
        }

        /// <summary>The issues of the year no record is fixed in (in its AP or its LDS) and no dossier is planned in.</summary>
        public IList<Issue> GetDeletablePlanning(int year)
        {
            return Run(rdc =>
            {
                // Loaded once for all issues. A record's AP and LDS numbers both count, including
                // a 0 left by a permanent LDS removal.
                var fixedNumeros = FixedNumeros(rdc.Enregistrement_Fiche);
                // Issues with a dossier are dropped by the database query; issues holding a fixed
                // record are dropped in memory afterwards.
                return (IList<Issue>)rdc.LivresHebdo_LivresHebdo.Where(lh => lh.Sortie.Year == year && !lh.LivresHebdo_PlanningDossier.Any()).OrderBy(lh => lh.Sortie).AsEnumerable()
                    .Where(lh => !fixedNumeros.Contains(lh.NumeroLH)).Select(ToIssue).ToList();
            });
        }

        /// <summary>The issue numbers records are fixed in: their AP's and their LDS's, a record may be in both.</summary>
        public static List<int?> FixedNumeros(IQueryable<Enregistrement_Fiche> fiches) =>
            fiches.Where(f => f.NumeroLH_AP != null).Select(f => f.NumeroLH_AP).Union(fiches.Where(f => f.NumeroLH_LDS != null).Select(f => f.NumeroLH_LDS)).ToList();

        /// <summary>Puts an issue back with its AP and LDS plannings (the saved LDS dates, AP from the week after its release).</summary>
        public void AddPlanning(Issue issue)
        {
            Run(rdc =>
            {
                // The issue gets a new database Id. issue.Id is the saved row's Id, as
                // GetAddablePlanning returns it, and is used only to find the saved LDS.
                var lh = new LivresHebdo_LivresHebdo { NumeroLH = issue.NumeroLH };
                SetSortie(lh, issue.Sortie);
                rdc.LivresHebdo_LivresHebdo.InsertOnSubmit(lh);
                // The _sav rows are left in place. GetAddablePlanning hides them while the number
                // is back in use, and a later DeletePlanning updates them instead of inserting new
                // ones.
                var lds = rdc.LivresHebdo_PlanningLDS_sav.FirstOrDefault(s => s.IdLivresHebdo == issue.Id);
                // Without saved LDS dates, they are derived from the release date D: published
                // D-14 to D-8, end of entry D-7, sent D-3.
                lh.LivresHebdo_PlanningLDS = lds != null
                    ? new LivresHebdo_PlanningLDS { DateEnvoi = lds.DateEnvoi, FinDeSaisie = lds.FinDeSaisie, ParuDu = lds.ParuDu, ParuAu = lds.ParuAu }
                    : new LivresHebdo_PlanningLDS { DateEnvoi = issue.Sortie.AddDays(-3), FinDeSaisie = issue.Sortie.AddDays(-7), ParuDu = issue.Sortie.AddDays(-14), ParuAu = issue.Sortie.AddDays(-8) };
                // The AP is always rebuilt from the release date, since no AP is kept in the _sav
                // tables: end of entry D-7, announced from D+7 to D+13.
                lh.LivresHebdo_PlanningAP = new LivresHebdo_PlanningAP { FinDeSaisie = issue.Sortie.AddDays(-7), AParaitreDu = issue.Sortie.AddDays(7), AParaitreAu = issue.Sortie.AddDays(13) };
                rdc.SubmitChanges("LivresHebdo.AddPlanning");
            });
        }

        /// <summary>An issue's release date, as the planning lines edit it, and its week.</summary>
        private static void SetSortie(LivresHebdo_LivresHebdo lh, DateTime sortie)
        {
            lh.Sortie = sortie;
            // Uses the invariant culture's calendar, with weeks starting on Monday and week 1
            // being the first week with four days in the new year. The result runs from 1 to 53
            // and fits the byte column.
            lh.Semaine = (byte)System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(sortie, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>Takes an issue out: its plannings are deleted, the issue and its LDS kept in the _sav tables (SaveIssue).</summary>
        public void DeletePlanning(int numeroLH)
        {
            Run(rdc =>
            {
                // Single throws when no issue has this number; nothing is queued in that case.
                var lh = rdc.LivresHebdo_LivresHebdo.Single(x => x.NumeroLH == numeroLH);
                var sav = rdc.LivresHebdo_LivresHebdo_sav.FirstOrDefault(s => s.NumeroLH == lh.NumeroLH);
                // The issue and its LDS are saved before any delete is queued; SaveIssue reads the
                // LDS from lh while lh still holds it.
                SaveIssue(lh, sav, sav == null ? null : rdc.LivresHebdo_PlanningLDS_sav.FirstOrDefault(s => s.IdLivresHebdo == sav.Id), rdc);
                if (lh.LivresHebdo_PlanningLDS != null)
                    rdc.LivresHebdo_PlanningLDS.DeleteOnSubmit(lh.LivresHebdo_PlanningLDS);
                if (lh.LivresHebdo_PlanningAP != null)
                    rdc.LivresHebdo_PlanningAP.DeleteOnSubmit(lh.LivresHebdo_PlanningAP);
                // DeleteLDM also keeps the LDM in LivresHebdo_PlanningLDM_sav. The AP is deleted
                // without any saved copy.
                if (lh.LivresHebdo_PlanningLDM != null)
                    DeleteLDM(lh.LivresHebdo_PlanningLDM, rdc);
                // DeletePlanning itself checks neither dossiers nor fixed records;
                // GetDeletablePlanning is what lists only the issues without them.
                rdc.LivresHebdo_LivresHebdo.DeleteOnSubmit(lh);
                rdc.SubmitChanges("LivresHebdo.DeletePlanning");
            });
        }

        /// <summary>
        /// Keeps a taken-out issue's current release date, week and LDS in the _sav tables. The issue's saved rows of an earlier
        /// removal (the issue found by its number, its LDS by the saved issue's own Id, as AddPlanning looks it up) are changed in
        /// place, as DeleteLDM does: a delete and an insert of the same key in one save would insert first.
        /// </summary>
        public static void SaveIssue(LivresHebdo_LivresHebdo lh, LivresHebdo_LivresHebdo_sav sav, LivresHebdo_PlanningLDS_sav savLDS, RefonteDataContext rdc)
        {
            // The first removal of a number inserts its saved issue; later removals of the same
            // number overwrite its week and date.
            if (sav == null)
                rdc.LivresHebdo_LivresHebdo_sav.InsertOnSubmit(sav = new LivresHebdo_LivresHebdo_sav { NumeroLH = lh.NumeroLH });
            sav.Semaine = lh.Semaine;
            sav.Sortie = lh.Sortie;
            var lds = lh.LivresHebdo_PlanningLDS;
            // Without an LDS, only the issue is saved, and a saved LDS from an earlier removal
            // stays as it was.
            if (lds == null)
                return;
            if (savLDS == null)
                rdc.LivresHebdo_PlanningLDS_sav.InsertOnSubmit(savLDS = new LivresHebdo_PlanningLDS_sav { LivresHebdo_LivresHebdo_sav = sav });
            savLDS.DateEnvoi = lds.DateEnvoi;
            savLDS.FinDeSaisie = lds.FinDeSaisie;
            savLDS.ParuDu = lds.ParuDu;
            savLDS.ParuAu = lds.ParuAu;
            savLDS.DateExport = lds.DateExport;
        }

        /// <summary>The months of the year without an LDM, each on the issue that comes out last in it, from the saved LDM when there is one.</summary>
        public IList<Planning.LineLDM> GetAddablePlanningLDM(int year)
        {
            return Run(rdc =>
            {
                var months = rdc.LivresHebdo_PlanningLDM.Where(p => p.Annee == year).Select(p => p.Mois).ToList();
                // Issues that already carry an LDM cannot take a second one, so only the others
                // are candidates.
                var issues = rdc.LivresHebdo_LivresHebdo.Where(lh => lh.Sortie.Year == year && lh.LivresHebdo_PlanningLDM == null).ToList();
                var saved = rdc.LivresHebdo_PlanningLDM_sav.Where(s => s.Annee == year).ToList();
                // Each free month from 1 to 12 takes its last-released free issue; a month with no
                // free issue gives no line. Example: months 1 to 4 taken, and May's free issues
                // out on the 7th and the 28th: May is offered on the 28th's issue.
                return (IList<Planning.LineLDM>)Enumerable.Range(1, 12).Where(m => !months.Contains((byte)m))
                    .Select(m => new { m, issue = issues.Where(i => i.Sortie.Month == m).OrderByDescending(i => i.Sortie).FirstOrDefault() })
                    .Where(x => x.issue != null)
                    .Select(x =>
                    {
                        // The saved LDM is matched by year and month, not by issue, so labels
                        // saved for a month come back even on a different issue.
                        var sav = saved.FirstOrDefault(s => s.Mois == x.m);
                        // Default labels are the issue number as text and the month name with its
                        // year, formatted in the current culture. These lines' LDS come from
                        // ToLDS, so they carry no counts.
                        return new Planning.LineLDM
                        {
                            Issue = ToIssue(x.issue), Mois = (short)x.m, LibelleNumero = sav?.LibelleNumero ?? x.issue.NumeroLH.ToString(),
                            LibelleMois = sav?.LibelleMois ?? new DateTime(year, x.m, 1).ToString("MMMM yyyy"), DateSortie = sav?.DateSortie ?? x.issue.Sortie,
                            LDS = LDSOfMonth(year, x.m, rdc).Select(ToLDS).ToList()
                        };
                    }).ToList();
            });
        }

        /// <summary>The LDM of the year whose LDS are not all exported.</summary>
        public IList<Planning.LineLDM> GetDeletablePlanningLDM(int year)
        {
            // ToLDM runs in memory after ToList and sets each LDS count through LDSOfLDM. A month
            // with no LDS is always deletable.
            return Run(rdc => (IList<Planning.LineLDM>)rdc.LivresHebdo_PlanningLDM.Where(p => p.Annee == year).OrderBy(p => p.Mois).ToList()
                .Select(p => ToLDM(p, rdc)).Where(l => !l.LDS.Any() || !l.IsFixed).ToList());
        }

        public void AddPlanningLDM(Planning.LineLDM line)
        {
            Run(rdc =>
            {
                rdc.LivresHebdo_PlanningLDM.InsertOnSubmit(new LivresHebdo_PlanningLDM
                {
                    IdLivresHebdo = line.Issue.Id, Annee = (short)line.Issue.Sortie.Year, Mois = (byte)line.Mois,
                    LibelleMois = line.LibelleMois, LibelleNumero = line.LibelleNumero, DateSortie = line.DateSortie
                });
                rdc.SubmitChanges("LivresHebdo.AddPlanningLDM");
            });
        }

        public void DeletePlanningLDM(int numeroLH)
        {
            Run(rdc =>
            {
                // The LDM is found through its issue's number; Single throws when that issue has
                // no LDM.
                DeleteLDM(rdc.LivresHebdo_PlanningLDM.Single(p => p.LivresHebdo_LivresHebdo.NumeroLH == numeroLH), rdc);
                rdc.SubmitChanges("LivresHebdo.DeletePlanningLDM");
            });
        }

        private static void DeleteLDM(LivresHebdo_PlanningLDM p, RefonteDataContext rdc)
        {
            // The saved LDM of the issue is changed in place: a delete and an insert of the same key in one save would insert first.
            var sav = rdc.LivresHebdo_PlanningLDM_sav.FirstOrDefault(s => s.IdLivresHebdo == p.IdLivresHebdo);
            // The saved LDM is looked up by issue, so an issue removed twice keeps a single saved
            // row holding its latest values.
            if (sav == null)
                rdc.LivresHebdo_PlanningLDM_sav.InsertOnSubmit(sav = new LivresHebdo_PlanningLDM_sav { IdLivresHebdo = p.IdLivresHebdo });
            sav.Annee = p.Annee;
            sav.Mois = p.Mois;
            sav.LibelleMois = p.LibelleMois;
            sav.LibelleNumero = p.LibelleNumero;
            sav.DateSortie = p.DateSortie;
            // Only queued here; the caller's SubmitChanges writes the save and the delete
            // together.
            rdc.LivresHebdo_PlanningLDM.DeleteOnSubmit(p);
        }

        public IList<Issue> GetIssues(int year)
        {
            return Run(rdc => (IList<Issue>)rdc.LivresHebdo_LivresHebdo.Where(lh => lh.Sortie.Year == year).OrderBy(lh => lh.Sortie).ToList().Select(ToIssue).ToList());
        }

        // ---- record sets and counts ----

        private static List<int> FixedAP(int numeroLH, RefonteDataContext rdc) => rdc.Enregistrement_Fiche.Where(f => f.NumeroLH_AP == numeroLH).Select(f => f.IdEnregistrement).ToList();

        private static List<int> FixedLDS(IEnumerable<int> numerosLH, RefonteDataContext rdc)
        {
            // Widened to int? so that Contains compares against the nullable NumeroLH_LDS column.
            // An empty list finds no record.
            var numeros = numerosLH.Select(n => (int?)n).ToList();
            return rdc.Enregistrement_Fiche.Where(f => numeros.Contains(f.NumeroLH_LDS)).Select(f => f.IdEnregistrement).ToList();
        }

        /// <summary>
        /// A dossier's membership is one link row per record, whereas AP and LDS membership is a
        /// number on the fiche.
        /// </summary>
        private static List<int> FixedDossier(int idPlanningDossier, RefonteDataContext rdc) => rdc.Enregistrement_DossierLH.Where(d => d.IdPlanningDossier == idPlanningDossier).Select(d => d.IdEnregistrement).ToList();

        /// <summary>The records the search finds, by id.</summary>
        private static ICollection<int> Found(EnregistrementQuery query, RefonteDataContext rdc) => DataServices.EnregistrementDataService.SearchIds(query, null, rdc);

        /// <summary>
        /// Read from the DescriptionPhysique data service's AllCategorie list on every use.
        /// </summary>
        private static IList<Categorie> Categories => DataServices.DescriptionPhysiqueDataService.AllCategorie.List;

        /// <summary>
        /// Supplier ids in Rang order, the same list GetFournisseurs_APLH returns to the client.
        /// </summary>
        private static IList<byte> Fournisseurs(RefonteDataContext rdc) => rdc.Systeme_Fournisseur.OrderBy(f => f.Rang).Select(f => f.Id).ToList();

        /// <summary>The AP planning's query (EnregistrementListAPViewModel.InitQuery).</summary>
        private static EnregistrementQuery QueryAP(int numeroLH, RefonteDataContext rdc)
        {
            var parameters = new EnregistrementQuery.QueryParameters();
            // A single fixed record is enough to switch the AP to a search by its number; from
            // then on its dates no longer choose its records.
            if (FixedAP(numeroLH, rdc).Count > 0)
                parameters.InitializeLHAP(numeroLH);
            else
            {
                var p = rdc.LivresHebdo_PlanningAP.Single(x => x.LivresHebdo_LivresHebdo.NumeroLH == numeroLH);
                // While nothing is fixed: the records announced between AParaitreDu and
                // AParaitreAu, limited to every category, the market country and every supplier.
                parameters.InitializeLHAP(p.AParaitreDu, p.AParaitreAu, Categories, EnregistrementDataService.IdPaysMarche, Fournisseurs(rdc));
            }
            return EnregistrementQuery.CreateSingle(parameters);
        }

        /// <summary>The LDS planning's query (EnregistrementListLDSViewModel.InitQuery).</summary>
        private static EnregistrementQuery QueryLDS(int numeroLH, RefonteDataContext rdc)
        {
            var parameters = new EnregistrementQuery.QueryParameters();
            var p = rdc.LivresHebdo_PlanningLDS.Single(x => x.LivresHebdo_LivresHebdo.NumeroLH == numeroLH);
            // An exported LDS, or one with a fixed record, is read by its number only, even if its
            // dates have changed since.
            if (p.DateExport != null || FixedLDS(new[] { numeroLH }, rdc).Count > 0)
            {
                parameters.InitializeLHLDS(numeroLH);
                return EnregistrementQuery.CreateSingle(parameters);
            }
            parameters.InitializeLHLDS(p.ParuDu, p.ParuAu, Categories, EnregistrementDataService.IdPaysMarche, Fournisseurs(rdc));
            // The main set leaves out records already in an LDS or kept out of every LDS
            // (ExcludeIds). The themes of s_ThemesLDSMore are searched in a second set, which is
            // not given this exclusion list here.
            parameters.ExcludeIdEnregistrementList = ExcludeIds(parameters, rdc);
            var more = new EnregistrementQuery.QueryParameters();
            more.InitializeLHLDS_More(p.ParuDu, p.ParuAu, Categories, EnregistrementDataService.IdPaysMarche, Fournisseurs(rdc), new List<int>(s_ThemesLDSMore));
            // Both parameter sets go into one query, which Found runs as a single search.
            return new EnregistrementQuery { Parameters = new List<EnregistrementQuery.QueryParameters> { parameters, more } };
        }

        /// <summary>The dossier's query (EnregistrementListDossierViewModel.InitQuery).</summary>
        private static EnregistrementQuery QueryDossier(int idPlanningDossier, RefonteDataContext rdc)
        {
            // A dossier with saved links, or a closed one, is read from its
            // Enregistrement_DossierLH rows; otherwise EnregistrementDataService.DossierQuery
            // builds its search.
            if (FixedDossier(idPlanningDossier, rdc).Count > 0 || rdc.LivresHebdo_PlanningDossier.Any(x => x.Id == idPlanningDossier && x.DateCloture != null))
                return EnregistrementQuery.CreateSingle(new EnregistrementQuery.QueryParameters { IdPlanningDossier = idPlanningDossier });
            return EnregistrementDataService.DossierQuery(idPlanningDossier, rdc);
        }

        /// <summary>
        /// A query sent by the client replaces the planning's own query, even when the planning is
        /// fixed.
        /// </summary>
        private static ICollection<int> SetAP(int numeroLH, EnregistrementQuery query, RefonteDataContext rdc) => Found(query ?? QueryAP(numeroLH, rdc), rdc);

        private static ICollection<int> SetLDS(int numeroLH, EnregistrementQuery query, RefonteDataContext rdc) => Found(query ?? QueryLDS(numeroLH, rdc), rdc);

        private static ICollection<int> SetDossier(int idPlanningDossier, EnregistrementQuery query, RefonteDataContext rdc) => Found(query ?? QueryDossier(idPlanningDossier, rdc), rdc);

        /// <summary>The month's LDS records: those of each of its LDS.</summary>
        private static ICollection<int> SetLDM(int year, short mois, RefonteDataContext rdc) =>
            new HashSet<int>(LDSOfMonth(year, mois, rdc).SelectMany(l => SetLDS(l.LivresHebdo_LivresHebdo.NumeroLH, null, rdc)));

        private static Tuple<int, bool> CountAP(int numeroLH, RefonteDataContext rdc)
        {
            // Example: 8 fixed records give (8, true) without any search; no fixed record gives
            // (search count, false).
            int fixedCount = FixedAP(numeroLH, rdc).Count;
            return fixedCount > 0 ? Tuple.Create(fixedCount, true) : Tuple.Create(SetAP(numeroLH, null, rdc).Count, false);
        }

        private static Tuple<int, bool> CountLDS(int numeroLH, RefonteDataContext rdc)
        {
            // Unlike CountAP, the count always comes from SetLDS. Once the LDS is fixed or
            // exported, QueryLDS searches by its number, so the count is that of the records
            // carrying it.
            bool exported = rdc.LivresHebdo_PlanningLDS.Any(x => x.LivresHebdo_LivresHebdo.NumeroLH == numeroLH && x.DateExport != null);
            return Tuple.Create(SetLDS(numeroLH, null, rdc).Count, exported || FixedLDS(new[] { numeroLH }, rdc).Count > 0);
        }

        private static Tuple<int, bool> CountDossier(int idPlanningDossier, RefonteDataContext rdc)
        {
            // A closed or linked dossier is read from its links, so its count is the number of
            // linked records.
            bool closed = rdc.LivresHebdo_PlanningDossier.Any(x => x.Id == idPlanningDossier && x.DateCloture != null);
            return Tuple.Create(SetDossier(idPlanningDossier, null, rdc).Count, closed || FixedDossier(idPlanningDossier, rdc).Count > 0);
        }

        public Tuple<int, bool>[] GetEnregistrementAPCount(int[] numerosLH) => Run(rdc => numerosLH.Select(n => CountAP(n, rdc)).ToArray());

        public Tuple<int, bool>[] GetEnregistrementLDSsCount(int[] numerosLH) => Run(rdc => numerosLH.Select(n => CountLDS(n, rdc)).ToArray());

        public Tuple<int, bool>[] GetEnregistrementLDMCount(int year, Tuple<int, short>[] idIssueMois)
        {
            return Run(rdc => idIssueMois.Select(x =>
            {
                var lds = LDSOfMonth(year, x.Item2, rdc);
                // Marked fixed only when the month has at least one LDS and all of them are
                // exported; a month without any LDS gives (0, false).
                return Tuple.Create(SetLDM(year, x.Item2, rdc).Count, lds.Count > 0 && lds.All(l => l.DateExport != null));
            }).ToArray());
        }

        public Tuple<int, bool>[] GetEnregistrementDossiersCount(int[] idsPlanningDossier) => Run(rdc => idsPlanningDossier.Select(id => CountDossier(id, rdc)).ToArray());

        public int GetEnregistrementLDSCount(int numeroLH, EnregistrementQuery query) => Run(rdc => SetLDS(numeroLH, query, rdc).Count);

        public int GetEnregistrementDossierCount(int idPlanningDossier, EnregistrementQuery query) => Run(rdc => SetDossier(idPlanningDossier, query, rdc).Count);

        /// <summary>
        /// Returns the record ids for the client's list; a null query means the planning's own
        /// query is used.
        /// </summary>
        public ICollection<int> GetIdEnregistrementSetAP(int numeroLH, EnregistrementQuery query) => Run(rdc => SetAP(numeroLH, query, rdc));

        public ICollection<int> GetIdEnregistrementSetLDS(int numeroLH, EnregistrementQuery query) => Run(rdc => SetLDS(numeroLH, query, rdc));

        /// <summary>The records of the month's LDS.</summary>
        public ICollection<int> GetIdEnregistrementSetLDM(int idIssue, int year, short mois)
        {
            return Run(rdc => SetLDM(year, mois, rdc));
        }

        public ICollection<int> GetIdEnregistrementSetDossier(int idPlanningDossier, EnregistrementQuery query) => Run(rdc => SetDossier(idPlanningDossier, query, rdc));

        /// <summary>Fixes the AP planning's current records (NumeroLH_AP); null when the password is refused.</summary>
        public ICollection<int> FixPlanningAP(int numeroLH, string password)
        {
            return Run(rdc =>
            {
                // A refused password returns null before any record is read, and nothing is
                // written.
                if (!IsCurrentUserPassword(password, rdc))
                    return null;
                // These are the records the current AP search finds; once the AP is fixed, that
                // search is by number, so the same records are written again. Fiches fixed earlier
                // but not found now keep their number.
                var ids = SetAP(numeroLH, null, rdc).ToList();
                // One query per chunk from MatiereService.Chunks, so each Contains list stays
                // within one chunk.
                foreach (var chunk in MatiereService.Chunks(ids))
                    foreach (var fiche in rdc.Enregistrement_Fiche.Where(f => chunk.Contains(f.IdEnregistrement)))
                        fiche.NumeroLH_AP = numeroLH;
                rdc.SubmitChanges("LivresHebdo.FixPlanningAP");
                return (ICollection<int>)ids;
            });
        }

        public ICollection<int> ValidateSearchPlanningLDS(int numeroLH, EnregistrementQuery query)
        {
            return Run(rdc =>
            {
                // Found fiches take this number even if they held another LDS number. Fiches fixed
                // in this LDS earlier but not found now keep it.
                var ids = SetLDS(numeroLH, query, rdc).ToList();
                SetLDSNumero(ids, numeroLH, rdc);
                rdc.SubmitChanges("LivresHebdo.ValidateSearchPlanningLDS");
                return (ICollection<int>)ids;
            });
        }

        public ICollection<int> ValidateSearchPlanningDossier(int idPlanningDossier, EnregistrementQuery query)
        {
            return Run(rdc =>
            {
                var ids = SetDossier(idPlanningDossier, query, rdc).ToList();
                // Brings the links in line with the found set. Example: links {1, 2}, found {2,
                // 3}: 1 is deleted, 3 is inserted, and 2 keeps its row and its IsExported flag.
                var existing = FixedDossier(idPlanningDossier, rdc);
                var kept = new HashSet<int>(ids);
                // The dossier's rows are loaded and then filtered in memory against the found set,
                // so the found ids never go into the SQL.
                rdc.Enregistrement_DossierLH.DeleteAllOnSubmit(rdc.Enregistrement_DossierLH.Where(d => d.IdPlanningDossier == idPlanningDossier).AsEnumerable().Where(d => !kept.Contains(d.IdEnregistrement)));
                // Except also drops repeated ids, so no record gets two links.
                rdc.Enregistrement_DossierLH.InsertAllOnSubmit(ids.Except(existing).Select(id => new Enregistrement_DossierLH { IdEnregistrement = id, IdPlanningDossier = idPlanningDossier }));
                rdc.SubmitChanges("LivresHebdo.ValidateSearchPlanningDossier");
                return (ICollection<int>)ids;
            });
        }

        /// <summary>
        /// Queues the change on each fiche found; ids with no fiche are skipped.
        /// </summary>
        private static void SetLDSNumero(ICollection<int> ids, int? numeroLH, RefonteDataContext rdc)
        {
            foreach (var chunk in MatiereService.Chunks(ids))
                foreach (var fiche in rdc.Enregistrement_Fiche.Where(f => chunk.Contains(f.IdEnregistrement)))
                    fiche.NumeroLH_LDS = numeroLH;
        }

        public void AddEnregistrementsToPlanningLDS(int numeroLH, ICollection<int> idsEnregistrement)
        {
            Run(rdc =>
            {
                // Overwrites any LDS number the records had, 0 included.
                SetLDSNumero(idsEnregistrement, numeroLH, rdc);
                rdc.SubmitChanges("LivresHebdo.AddEnregistrementsToPlanningLDS");
            });
        }

        /// <summary>Takes the records out of the LDS (NumeroLH_LDS null: not yet in one); permanently, 0: never in one.</summary>
        public void DeleteEnregistrementsFromPlanningLDS(int numeroLH, ICollection<int> idsEnregistrement, bool permanently)
        {
            Run(rdc =>
            {
                // With null, the records can be found again by the next LDS search, since
                // ExcludeIds skips only non-null numbers. A 0 keeps them out of every LDS search,
                // while NewMarques, which counts only numbers above 0, ignores them.
                SetLDSNumero(idsEnregistrement, permanently ? 0 : (int?)null, rdc);
                rdc.SubmitChanges("LivresHebdo.DeleteEnregistrementsFromPlanningLDS");
            });
        }

        public void AddEnregistrementsToPlanningDossier(int idPlanningDossier, ICollection<int> idsEnregistrement)
        {
            Run(rdc =>
            {
                // Only ids not yet linked are inserted, each once.
                var existing = FixedDossier(idPlanningDossier, rdc);
                rdc.Enregistrement_DossierLH.InsertAllOnSubmit(idsEnregistrement.Except(existing).Distinct().Select(id => new Enregistrement_DossierLH { IdEnregistrement = id, IdPlanningDossier = idPlanningDossier }));
                rdc.SubmitChanges("LivresHebdo.AddEnregistrementsToPlanningDossier");
            });
        }

        public void DeleteEnregistrementsFromPlanningDossier(int idPlanningDossier, ICollection<int> idsEnregistrement)
        {
            // The caller's collection is enumerated once, before Run.
            var ids = idsEnregistrement.ToList();
            Run(rdc =>
            {
                foreach (var chunk in MatiereService.Chunks(ids))
                    rdc.Enregistrement_DossierLH.DeleteAllOnSubmit(rdc.Enregistrement_DossierLH.Where(d => d.IdPlanningDossier == idPlanningDossier && chunk.Contains(d.IdEnregistrement)));
                rdc.SubmitChanges("LivresHebdo.DeleteEnregistrementsFromPlanningDossier");
            });
        }

        /// <summary>Among the records the LDS query finds, its product number aside, those already in an LDS (or kept out of every one).</summary>
        public IList<int> GetExcludeIdEnregistrementList(EnregistrementQuery.QueryParameters query) => Run(rdc => ExcludeIds(query, rdc));

        private static IList<int> ExcludeIds(EnregistrementQuery.QueryParameters query, RefonteDataContext rdc)
        {
            // The search runs without the product number and without an exclusion list, so records
            // excluded earlier are found and excluded again.
            var parameters = new EnregistrementQuery.QueryParameters(query) { NoProduit = null, ExcludeIdEnregistrementList = null };
            var found = Found(EnregistrementQuery.CreateSingle(parameters), rdc).ToList();
            // Found ids are checked in chunks of EnregistrementSearch.ChunkSize; a fiche with any
            // LDS number, 0 included, is excluded.
            return found.AsChunks(EnregistrementSearch.ChunkSize).Select(c => c.ToList())
                .SelectMany(c => rdc.Enregistrement_Fiche.Where(f => c.Contains(f.IdEnregistrement) && f.NumeroLH_LDS != null).Select(f => f.IdEnregistrement).ToList()).ToList();
        }

        /// <summary>The suppliers whose records may appear in the AP planning: every supplier.</summary>
        public IList<byte> GetFournisseurs_APLH() => Run(rdc => (IList<byte>)rdc.Systeme_Fournisseur.OrderBy(f => f.Rang).Select(f => f.Id).ToList());

        /// <summary>
        /// The LDS uses the same supplier list as the AP.
        /// </summary>
        public IList<byte> GetFournisseurs_LDSLH() => GetFournisseurs_APLH();

        /// <summary>The themes the LDS leaves out (InitializeLHLDS), searched apart for the LDS "more".</summary>
        public IList<int> GetTheme_LDS_More() => new List<int>(s_ThemesLDSMore);

        /// <summary>
        /// Private, and copied out by GetTheme_LDS_More, so callers get a list they can change
        /// without touching this array.
        /// </summary>
        private static readonly int[] s_ThemesLDSMore = { 61, 62, 63, 71 };

        public IList<string> GetNewMarquesLDS(int numeroLH)
        {
            // Only fixed records count here, not search results; the LDS's own number is the bound
            // below which an LDS counts as earlier.
            return Run(rdc => NewMarques(FixedLDS(new[] { numeroLH }, rdc), numeroLH, rdc));
        }

        public IList<string> GetNewMarquesLDM(int idIssue, int year, short mois)
        {
            return Run(rdc =>
            {
                var numeros = LDSOfMonth(year, mois, rdc).Select(l => l.LivresHebdo_LivresHebdo.NumeroLH).ToList();
                // The month's lowest LDS number is the bound, so another LDS of the same month is
                // not counted as earlier. DefaultIfEmpty keeps Min from throwing for a month with
                // no LDS; FixedLDS then finds no record and the list comes back empty.
                return NewMarques(FixedLDS(numeros, rdc), numeros.DefaultIfEmpty(int.MaxValue).Min(), rdc);
            });
        }

        /// <summary>The brands of the records that had no record in an earlier LDS.</summary>
        private static IList<string> NewMarques(List<int> ids, int numeroLH, RefonteDataContext rdc)
        {
            // Distinct runs in SQL within each chunk and again across chunks.
            var idsMarque = MatiereService.Chunks(ids).SelectMany(c => rdc.Enregistrement_LiaisonMarque.Where(lm => c.Contains(lm.IdEnregistrement)).Select(lm => lm.IdMarque).Distinct().ToList()).Distinct().ToList();
            // A brand is new when no fiche linked to it holds an LDS number from 1 to numeroLH -
            // 1. Example: with numeroLH 40, a brand with one record in LDS 35 is left out; one
            // whose records are only in 40, or marked 0, is kept. Names are sorted by
            // FormeLongueVelralor.
            return MatiereService.Chunks(idsMarque).SelectMany(c => rdc.Societe_Marque.Where(m => c.Contains(m.Id)
                    && !rdc.Enregistrement_LiaisonMarque.Any(lm => lm.IdMarque == m.Id && lm.Enregistrement_Fiche.NumeroLH_LDS > 0 && lm.Enregistrement_Fiche.NumeroLH_LDS < numeroLH))
                .Select(m => m.FormeLongueVelralor).ToList()).OrderBy(s => s).ToList();
        }

        public DateTime? SetExportDatePlanningLDS(int numeroLH)
        {
            return Run(rdc =>
            {
                var p = rdc.LivresHebdo_PlanningLDS.Single(x => x.LivresHebdo_LivresHebdo.NumeroLH == numeroLH);
                // Set once: a second export keeps and returns the first date, taken from the
                // server's local clock.
                p.DateExport = p.DateExport ?? DateTime.Now;
                rdc.SubmitChanges("LivresHebdo.SetExportDatePlanningLDS");
                return p.DateExport;
            });
        }

        public DateTime? SetExportDatePlanningDossier(int idPlanningDossier)
        {
            return Run(rdc =>
            {
                var p = rdc.LivresHebdo_PlanningDossier.Single(x => x.Id == idPlanningDossier);
                CloseDossier(p);
                rdc.SubmitChanges("LivresHebdo.SetExportDatePlanningDossier");
                // Repeated calls return the first closing date.
                return p.DateCloture;
            });
        }

        /// <summary>
        /// A dossier's final export: its closing date, set once, and every record of it flagged exported (the export held them
        /// all, or those not exported yet), so that a later export finds no record new.
        /// </summary>
        public static void CloseDossier(LivresHebdo_PlanningDossier p)
        {
            p.DateCloture = p.DateCloture ?? DateTime.Now;
            foreach (var d in p.Enregistrement_DossierLH)
                d.IsExported = true;
        }

        /// <summary>The dossier's records, those not exported yet (delta), and those now inaccessible.</summary>
        public PlanningDossierExportData GetPlanningDossierExportData(int idPlanningDossier) => Run(rdc => ExportData(idPlanningDossier, rdc));

        private static PlanningDossierExportData ExportData(int idPlanningDossier, RefonteDataContext rdc)
        {
            // One query brings each link's record id, exported flag and accessibility. A record
            // counts as inaccessible when Accessibilite is false or EmpecherAccessibilite is set.
            var rows = rdc.Enregistrement_DossierLH.Where(d => d.IdPlanningDossier == idPlanningDossier)
                .Select(d => new { d.IdEnregistrement, d.IsExported, Inaccessible = !d.Enregistrement_Fiche.Accessibilite || d.Enregistrement_Fiche.EmpecherAccessibilite }).ToList();
            // The dossier's DateCloture is passed on as the export date.
            return ExportData(rdc.LivresHebdo_PlanningDossier.Single(p => p.Id == idPlanningDossier).DateCloture, rows.Select(r => r.IdEnregistrement).ToList(),
                rows.Where(r => r.IsExported).Select(r => r.IdEnregistrement).ToList(), rows.Where(r => r.Inaccessible).Select(r => r.IdEnregistrement).ToList());
        }

        /// <summary>
        /// As the dossier export reads it: a null delta set for a dossier never exported (no final export date, no record
        /// exported), else the records not exported yet; a null inaccessible set when no record is inaccessible.
        /// </summary>
        public static PlanningDossierExportData ExportData(DateTime? dateExport, ICollection<int> ids, ICollection<int> idsExported, ICollection<int> idsInaccessible)
        {
            // Example: ids {1, 2, 3}, exported {1}, no closing date gives the delta {2, 3}.
            // Nothing exported and no closing date gives a null delta. A closed dossier with every
            // record exported gives an empty delta.
            return new PlanningDossierExportData
            {
                DateExport = dateExport,
                IdEnregistrementSet = ids,
                IdEnregistrementDeltaSet = dateExport == null && idsExported.Count == 0 ? null : ids.Except(idsExported).ToList(),
                IdEnregistrementInaccessibleSet = idsInaccessible.Count == 0 ? null : idsInaccessible
            };
        }

        public PlanningDossierExportData UpdatePlannningDossierRemovingInaccessible(int idPlanningDossier)
        {
            return Run(rdc =>
            {
                // Only the links to inaccessible records are deleted; the records themselves are
                // kept.
                rdc.Enregistrement_DossierLH.DeleteAllOnSubmit(rdc.Enregistrement_DossierLH.Where(d => d.IdPlanningDossier == idPlanningDossier
                    && (!d.Enregistrement_Fiche.Accessibilite || d.Enregistrement_Fiche.EmpecherAccessibilite)));
                rdc.SubmitChanges("LivresHebdo.UpdatePlannningDossierRemovingInaccessible");
                // Built after SubmitChanges, from the links that remain.
                return ExportData(idPlanningDossier, rdc);
            });
        }

        public void UpdatePlanningDossierExported(int idPlanningDossier, ICollection<int> idsEnregistrementExported)
        {
            var ids = idsEnregistrementExported.ToList();
            Run(rdc =>
            {
                // Only this dossier's links are flagged, and an id not in the dossier changes
                // nothing. The dossier stays open; only CloseDossier sets DateCloture.
                foreach (var chunk in MatiereService.Chunks(ids))
                    foreach (var d in rdc.Enregistrement_DossierLH.Where(x => x.IdPlanningDossier == idPlanningDossier && chunk.Contains(x.IdEnregistrement)))
                        d.IsExported = true;
                rdc.SubmitChanges("LivresHebdo.UpdatePlanningDossierExported");
            });
        }

        /// <summary>The records' ISBD descriptions as Livres Hebdo prints them; without getResume (the AP print), without their summary.</summary>
        public IList<EnregistrementISBDData> GetEnregistrementISBDData(int[] idsEnregistrement, bool getResume)
        {
            return Run(rdc => WithResume(DataServices.EnregistrementDataService.GetISBDData(idsEnregistrement, rdc, false, true), getResume));
        }

        /// <summary>The ISBD descriptions, their summaries left out when getResume is false (the print writes any summary it is given).</summary>
        public static IList<EnregistrementISBDData> WithResume(IList<EnregistrementISBDData> data, bool getResume)
        {
            // Changes the items in place and returns the same list.
            if (!getResume)
                foreach (var d in data)
                    d.Resume = null;
            return data;
        }

        // ---- rubriques ----

        public IList<Rubrique> GetRubriques()
        {
            // Today's date is read once, before the query, and compared with each dossier's Au.
            var today = DateTime.Today;
            // Each dossier of a rubric is counted exactly once: closed if DateCloture is set,
            // otherwise in progress while Au is today or later, otherwise frozen. The stored
            // queries are read in Rang order and turned back into QueryParameters in memory, after
            // AsEnumerable.
            return Run(rdc => (IList<Rubrique>)rdc.LivresHebdo_SujetRubrique.OrderBy(s => s.Libelle).Select(s => new
            {
                s.Id, s.Libelle, s.IdTypeRubrique,
                Requetes = s.LivresHebdo_RequeteSujetRubrique.OrderBy(r => r.Rang).Select(r => new { r.Id, r.Requete }).ToList(),
                EnCours = s.LivresHebdo_PlanningDossier.Count(p => p.DateCloture == null && p.Au >= today),
                Fige = s.LivresHebdo_PlanningDossier.Count(p => p.DateCloture == null && p.Au < today),
                Cloture = s.LivresHebdo_PlanningDossier.Count(p => p.DateCloture != null)
            }).AsEnumerable().Select(s => new Rubrique
            {
                IdRubrique = s.Id, Sujet = s.Libelle, IdTypeRubrique = s.IdTypeRubrique,
                Queries = s.Requetes.Select(r => new Rubrique.Query { Id = r.Id, QueryParameters = SerializationHelper.ConvertFromBinary<EnregistrementQuery.QueryParameters>(r.Requete) }).ToArray(),
                DossierEnCoursCount = s.EnCours, DossierFigéCount = s.Fige, DossierCloturéCount = s.Cloture
            }).ToList());
        }

        public void UpdateRubrique(Rubrique rubrique)
        {
            Run(rdc =>
            {
                var s = rubrique.IdRubrique.HasValue ? rdc.LivresHebdo_SujetRubrique.Single(x => x.Id == rubrique.IdRubrique.Value) : null;
                if (s == null)
                {
                    s = new LivresHebdo_SujetRubrique();
                    rdc.LivresHebdo_SujetRubrique.InsertOnSubmit(s);
                }
                s.Libelle = rubrique.Sujet;
                s.IdTypeRubrique = rubrique.IdTypeRubrique;
                // The rubric's queries are replaced as a whole: every old row is queued for
                // deletion, and the given queries are added with Rang 0, 1, 2 and so on in their
                // order. A null Queries leaves the rubric with none.
                rdc.LivresHebdo_RequeteSujetRubrique.DeleteAllOnSubmit(s.LivresHebdo_RequeteSujetRubrique);
                byte rang = 0;
                foreach (var query in rubrique.Queries ?? new Rubrique.Query[0])
                    s.LivresHebdo_RequeteSujetRubrique.Add(new LivresHebdo_RequeteSujetRubrique { Rang = rang++, Requete = SerializationHelper.ConvertToBinary(query.QueryParameters) });
                rdc.SubmitChanges("LivresHebdo.UpdateRubrique");
            });
        }

        public void DeleteRubrique(int idRubrique)
        {
            Run(rdc =>
            {
                var s = rdc.LivresHebdo_SujetRubrique.Single(x => x.Id == idRubrique);
                // The rubric's queries are deleted with it in the same SubmitChanges.
                rdc.LivresHebdo_RequeteSujetRubrique.DeleteAllOnSubmit(s.LivresHebdo_RequeteSujetRubrique);
                rdc.LivresHebdo_SujetRubrique.DeleteOnSubmit(s);
                rdc.SubmitChanges("LivresHebdo.DeleteRubrique");
            });
        }

        // ---- campaign ----

        /// <summary>
        /// The brands of the dossier's records (as its record list reads them: its saved rows once validated or closed, else its
        /// rubric's queries), with their follow-up, segments, DLH contact, lots and campaign data.
        /// </summary>
        public IList<CampagneEntry> GetCampagne(int idPlanningDossier)
        {
            return Run(rdc =>
            {
                // Single throws for an unknown dossier. The dossier's Au is the deadline each lot
                // is compared with below.
                var dossier = rdc.LivresHebdo_PlanningDossier.Single(p => p.Id == idPlanningDossier);
                // The dossier's own record set, as its list shows it, with no client query.
                var ids = SetDossier(idPlanningDossier, null, rdc);
                var liens = MatiereService.Chunks(ids).SelectMany(c => rdc.Enregistrement_LiaisonMarque.Where(lm => c.Contains(lm.IdEnregistrement)).Select(lm => new { lm.IdMarque, lm.IdEnregistrement }).ToList()).ToList();
                var idsMarque = liens.Select(l => l.IdMarque).Distinct().ToList();
                var marques = MatiereService.Chunks(idsMarque).SelectMany(c => rdc.Societe_Marque.Where(m => c.Contains(m.Id)).ToList()).ToList();
                // Segments for each brand, gathered from every chunk into one dictionary; the
                // brand ids are distinct, so no key repeats.
                var segments = MatiereService.Chunks(idsMarque).SelectMany(c => DataLayer.Services.MarqueDataService.GetSegmentsISBN(c, true, rdc)).ToDictionary(kv => kv.Key, kv => kv.Value);
                // Keyed by brand; ToDictionary throws if a brand has two campaign rows for this
                // dossier.
                var campagnes = rdc.LivresHebdo_CampagneDossier.Where(c => c.IdPlanningDossier == idPlanningDossier).ToDictionary(c => c.IdMarque);
                // Lots are reached through linked records: rows of Enregistrement_Enregistrement
                // that have a lot and whose IdEnregistrementLie is one of the dossier's records.
                var lots = MatiereService.Chunks(ids).SelectMany(c => rdc.Enregistrement_Enregistrement.Where(e => e.IdLot != null && e.IdEnregistrementLie != null && c.Contains(e.IdEnregistrementLie.Value))
                    .Select(e => new { e.IdLot, IdEnregistrement = e.IdEnregistrementLie.Value, e.Enregistrement_Redaction.DateParution }).ToList()).ToList();
                // Brands are sorted by FormeLongueVelralor.
                return (IList<CampagneEntry>)marques.OrderBy(m => m.FormeLongueVelralor).Select(m =>
                {
                    // The dossier's records that are linked to this brand.
                    var own = liens.Where(l => l.IdMarque == m.Id).Select(l => l.IdEnregistrement).ToList();
                    campagnes.TryGetValue(m.Id, out var c);
                    // For each brand: the follow-up user, looked up one at a time; the segments,
                    // or an empty list; the DLH contact link; the lots, grouped with their record
                    // count and earliest release date, with BeforeDateButoir set when that date is
                    // on or before the dossier's Au; and default campaign data when there is no
                    // campaign row. Example: a brand's records 5 and 6 in lot 9, released on D and
                    // D+10, give one lot entry with count 2 and release D.
                    return new CampagneEntry(m.Id, m.FormeLongueVelralor)
                    {
                        IdDossier = idPlanningDossier,
                        SuiviPar = m.IdUtilisateurSuiviPar.HasValue ? new IdLibelle<int>(m.IdUtilisateurSuiviPar.Value, rdc.Systeme_Utilisateur.Single(u => u.Id == m.IdUtilisateurSuiviPar.Value).UserName) : null,
                        Segments = segments.TryGetValue(m.Id, out var s) ? s : new List<string>(),
                        LienContact = m.IdLienContactDLH.HasValue ? DataServices.ContactDataService.GetLienContact(m.IdLienContactDLH.Value, rdc) : null,
                        Lots = lots.Where(l => own.Contains(l.IdEnregistrement)).GroupBy(l => l.IdLot.Value).Select(g => new CampagneEntry.LotEntry
                        {
                            IdLot = g.Key, Count = g.Count(), DateParution = g.Min(l => l.DateParution), BeforeDateButoir = g.Min(l => l.DateParution) <= dossier.Au
                        }).ToList(),
                        MarqueData = c == null ? new CampagneEntry.PerMarqueData() : new CampagneEntry.PerMarqueData
                        {
                            PasDeParution = c.PasDeParution, PasDeReponse = c.PasDeReponse, PasDeIndexation = c.PasDeIndexation, DateMailing = c.DateMailing, DateRelance = c.DateRelance
                        }
                    };
                }).ToList();
            });
        }

        /// <summary>The contacts linked to the brand, its own and inherited.</summary>
        public IList<LienContactData.LienContact> GetContactsForCampagne(EntiteReference marque)
        {
            return Run(rdc =>
            {
                var data = DataServices.ContactDataService.GetLienContactData(marque, rdc);
                // Own links come first, then the inherited ones, flattened across every inherited
                // source in the dictionary's order; a null list adds nothing.
                var result = new List<LienContactData.LienContact>(data.LienContactPropreList ?? new List<LienContactData.LienContact>());
                if (data.LienContactHeriteList != null)
                    result.AddRange(data.LienContactHeriteList.SelectMany(kv => kv.Value));
                return (IList<LienContactData.LienContact>)result;
            });
        }

        /// <summary>Saves the brand's campaign data for the dossier and its Livres Hebdo contact.</summary>
        public void UpdateMarqueData(int idPlanningDossier, int idMarque, LienContactData.LienContact lienContact, CampagneEntry.PerMarqueData marqueData)
        {
            // The only role check in the class; none of the campaign reads demand one.
            Shared.Security.CustomPrincipal.DemandRole("CampagnesLH");
            Run(rdc =>
            {
                // Created on the first save for this dossier and brand, then overwritten field by
                // field on later saves; SingleOrDefault throws if two rows exist.
                var c = rdc.LivresHebdo_CampagneDossier.SingleOrDefault(x => x.IdPlanningDossier == idPlanningDossier && x.IdMarque == idMarque);
                if (c == null)
                {
                    c = new LivresHebdo_CampagneDossier { IdPlanningDossier = idPlanningDossier, IdMarque = idMarque };
                    rdc.LivresHebdo_CampagneDossier.InsertOnSubmit(c);
                }
                c.PasDeParution = marqueData.PasDeParution;
                c.PasDeReponse = marqueData.PasDeReponse;
                c.PasDeIndexation = marqueData.PasDeIndexation;
                c.DateMailing = marqueData.DateMailing;
                c.DateRelance = marqueData.DateRelance;
                // The contact link is stored on the brand itself, so it applies to every dossier;
                // a null lienContact clears it.
                rdc.Societe_Marque.Single(m => m.Id == idMarque).IdLienContactDLH = lienContact?.IdLien;
                rdc.SubmitChanges("LivresHebdo.UpdateMarqueData");
            });
        }
    }
}
