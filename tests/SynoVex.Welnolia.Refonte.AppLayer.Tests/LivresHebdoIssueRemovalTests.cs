using System;
using System.Data.SqlClient;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>What a Livres Hebdo issue taken out of the plannings keeps in the _sav tables, as GetAddablePlanning and AddPlanning read it back.</summary>
    public class LivresHebdoIssueRemovalTests
    {
        private static RefonteDataContext Context() => new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };

        private static string Dates(LivresHebdo_LivresHebdo_sav s, LivresHebdo_PlanningLDS_sav l) =>
            $"{s.Sortie:dd/MM} {s.Semaine} {l.ParuDu:dd/MM}-{l.ParuAu:dd/MM} {l.FinDeSaisie:dd/MM} {l.DateEnvoi:dd/MM}";

        [Fact]
        public void AnIssueTakenOutAgainSavesItsCurrentDatesAndLDSInTheRowsOfItsFirstRemoval()
        {
            var lh = new LivresHebdo_LivresHebdo { NumeroLH = 1234, Sortie = new DateTime(2024, 3, 14), Semaine = 11 };
            lh.LivresHebdo_PlanningLDS = new LivresHebdo_PlanningLDS
            {
                ParuDu = new DateTime(2024, 2, 29), ParuAu = new DateTime(2024, 3, 6), FinDeSaisie = new DateTime(2024, 3, 7), DateEnvoi = new DateTime(2024, 3, 11)
            };
            const string current = "14/03 11 29/02-06/03 07/03 11/03";

            // A first removal: both rows new, the LDS keyed by the saved issue.
            var rdc = Context();
            LivresHebdoService.SaveIssue(lh, null, null, rdc);
            var inserts = rdc.GetChangeSet().Inserts;
            var savedLDS = inserts.OfType<LivresHebdo_PlanningLDS_sav>().Single();
            Assert.Same(inserts.OfType<LivresHebdo_LivresHebdo_sav>().Single(), savedLDS.LivresHebdo_LivresHebdo_sav);
            Assert.Equal(current, Dates(savedLDS.LivresHebdo_LivresHebdo_sav, savedLDS));

            // Taken out again after it came back and its dates changed: the first removal's rows take the current dates.
            rdc = Context();
            var sav = new LivresHebdo_LivresHebdo_sav { Id = 5, NumeroLH = 1234, Sortie = new DateTime(2024, 3, 7), Semaine = 10 };
            var savLDS = new LivresHebdo_PlanningLDS_sav
            {
                IdLivresHebdo = 5, ParuDu = new DateTime(2024, 2, 22), ParuAu = new DateTime(2024, 2, 28), FinDeSaisie = new DateTime(2024, 2, 29), DateEnvoi = new DateTime(2024, 3, 4)
            };
            rdc.LivresHebdo_LivresHebdo_sav.Attach(sav);
            rdc.LivresHebdo_PlanningLDS_sav.Attach(savLDS);
            LivresHebdoService.SaveIssue(lh, sav, savLDS, rdc);

            var changes = rdc.GetChangeSet();
            Assert.Empty(changes.Inserts);
            Assert.Equal(2, changes.Updates.Intersect(new object[] { sav, savLDS }).Count());
            Assert.Equal(current, Dates(sav, savLDS));
        }
    }
}
