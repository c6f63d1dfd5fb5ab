using System;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>What the import and Livres Hebdo services answer, as their screens read it.</summary>
    public class ImportLivresHebdoTests
    {
        [Fact]
        public void ADossierNeverExportedWithAllItsRecordsAccessibleHasNoDeltaNorInaccessibleSet()
        {
            var data = LivresHebdoService.ExportData(null, new[] { 1, 2, 3 }, new int[0], new int[0]);

            Assert.Null(data.IdEnregistrementDeltaSet);
            Assert.Null(data.IdEnregistrementInaccessibleSet);
        }

        [Fact]
        public void ADossierExportedOnceHasTheRecordsNotExportedYetAsDeltaAndItsInaccessibleRecords()
        {
            var data = LivresHebdoService.ExportData(null, new[] { 1, 2, 3 }, new[] { 1, 3 }, new[] { 3 });

            Assert.Equal(new[] { 2 }, data.IdEnregistrementDeltaSet);
            Assert.Equal(new[] { 3 }, data.IdEnregistrementInaccessibleSet);
        }
    }
}
