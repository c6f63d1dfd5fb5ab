/*
 * Tests the Livres Hebdo service's static helpers directly on in-memory arrays and entities,
 * without calling the service. ExportData takes a closing date, every record id of a dossier, the
 * ids already exported and the ids that are inaccessible. One test builds a data context whose
 * connection the test never opens, and only reads the change set it tracks.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>What the import and Livres Hebdo services answer, as their screens read it.</summary>
    public class ImportLivresHebdoTests
    {
        [Fact]
        public void ADossierNeverExportedWithAllItsRecordsAccessibleHasNoDeltaNorInaccessibleSet()
        {
            // With no closing date, ids {1,2,3}, nothing exported and nothing inaccessible, both
            // sets come back null rather than empty.
            var data = LivresHebdoService.ExportData(null, new[] { 1, 2, 3 }, new int[0], new int[0]);

            Assert.Null(data.IdEnregistrementDeltaSet);
            Assert.Null(data.IdEnregistrementInaccessibleSet);
        }

        [Fact]
        public void ADossierExportedOnceHasTheRecordsNotExportedYetAsDeltaAndItsInaccessibleRecords()
        {
            // Ids {1,2,3} minus exported {1,3} leaves delta {2}, and the inaccessible id {3} is
            // returned as given.
            var data = LivresHebdoService.ExportData(null, new[] { 1, 2, 3 }, new[] { 1, 3 }, new[] { 3 });

            Assert.Equal(new[] { 2 }, data.IdEnregistrementDeltaSet);
            Assert.Equal(new[] { 3 }, data.IdEnregistrementInaccessibleSet);
        }

        [Fact]
        public void AfterADossiersFinalExportItIsClosedAndALaterExportFindsNoRecordNew()
        {
            var dossier = new LivresHebdo_PlanningDossier();
            dossier.Enregistrement_DossierLH.Add(new Enregistrement_DossierLH { IdEnregistrement = 1, IsExported = true });
            dossier.Enregistrement_DossierLH.Add(new Enregistrement_DossierLH { IdEnregistrement = 2 });

            // Rows and their IsExported flags are read after CloseDossier, and its closing date is
            // passed to ExportData as the first argument.
            LivresHebdoService.CloseDossier(dossier);
            var rows = dossier.Enregistrement_DossierLH;
            var data = LivresHebdoService.ExportData(dossier.DateCloture, rows.Select(d => d.IdEnregistrement).ToList(),
                rows.Where(d => d.IsExported).Select(d => d.IdEnregistrement).ToList(), new int[0]);

            // Record 2 starts unexported, yet once the dossier is closed the export carries a date
            // and an empty delta.
            Assert.NotNull(data.DateExport);
            Assert.Empty(data.IdEnregistrementDeltaSet);
        }

        [Fact]
        public void AnIssueTakenOutIsSavedWithItsLDSKeyedByTheSavedIssueAndItsLDMSavedInPlace()
        {
            // The context only tracks inserts and updates here, so its connection is never used.
            using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
            {
                var issue = new LivresHebdo_LivresHebdo_sav { NumeroLH = 1234 };
                rdc.LivresHebdo_LivresHebdo_sav.InsertOnSubmit(issue);
                // The LDS references the issue object rather than its key, so its key can only
                // come from the issue once that is saved.
                rdc.LivresHebdo_PlanningLDS_sav.InsertOnSubmit(new LivresHebdo_PlanningLDS_sav { LivresHebdo_LivresHebdo_sav = issue });
                var ldm = new LivresHebdo_PlanningLDM_sav { IdLivresHebdo = 7, Mois = 2, LibelleMois = "février 2024" };
                // Attach marks the LDM as already stored, so changing Mois afterwards makes it an
                // update rather than an insert.
                rdc.LivresHebdo_PlanningLDM_sav.Attach(ldm);
                ldm.Mois = 3;

                var changes = rdc.GetChangeSet();
                var link = rdc.Mapping.GetMetaType(typeof(LivresHebdo_PlanningLDS_sav)).Associations.Single();
                Assert.Equal(2, changes.Inserts.Count);
                Assert.Equal(new object[] { ldm }, changes.Updates);
                // The association is a foreign key to a database-generated primary key, which is
                // why the LDS must be linked by object.
                Assert.True(link.IsForeignKey && link.OtherKeyIsPrimaryKey && link.OtherKey.Single().IsDbGenerated);
            }
        }

        [Fact]
        public void AnIssueIsFixedByTheRecordsOfItsLDSEvenWhenTheyWereInAnAPBefore()
        {
            var fiches = new[] { new Enregistrement_Fiche { NumeroLH_AP = 5, NumeroLH_LDS = 7 }, new Enregistrement_Fiche { NumeroLH_AP = 6 } };

            // The first record counts for both AP 5 and LDS 7, and the second for AP 6, giving 5,
            // 6 and 7, sorted so order does not matter.
            Assert.Equal(new int?[] { 5, 6, 7 }, LivresHebdoService.FixedNumeros(fiches.AsQueryable()).OrderBy(n => n));
        }

        [Fact]
        public void AnLDSOfAnLDMHasItsCountOnceFixedOrExportedAndNoneWhileStillASearch()
        {
            var lh = new LivresHebdo_LivresHebdo { NumeroLH = 12 };

            // With no export date and a count of 0, EnregistrementCount is null; a count of 4
            // gives 4; an export date with 0 gives 0.
            Assert.Null(LivresHebdoService.LDSOfLDM(new LivresHebdo_PlanningLDS { LivresHebdo_LivresHebdo = lh }, 0).EnregistrementCount);
            Assert.Equal(4, LivresHebdoService.LDSOfLDM(new LivresHebdo_PlanningLDS { LivresHebdo_LivresHebdo = lh }, 4).EnregistrementCount);
            Assert.Equal(0, LivresHebdoService.LDSOfLDM(new LivresHebdo_PlanningLDS { LivresHebdo_LivresHebdo = lh, DateExport = DateTime.Today }, 0).EnregistrementCount);
        }

        [Fact]
        public void TheAPPrintAsksForTheRecordsWithoutTheirSummary()
        {
            // The same one-record array is passed through WithResume, and the first record's
            // Resume is read back for each flag.
            Func<bool, string> resume = getResume => LivresHebdoService.WithResume(new[] { new EnregistrementISBDData { Resume = "Un roman." } }, getResume)[0].Resume;

            Assert.Null(resume(false));
            Assert.Equal("Un roman.", resume(true));
        }
    }
}
