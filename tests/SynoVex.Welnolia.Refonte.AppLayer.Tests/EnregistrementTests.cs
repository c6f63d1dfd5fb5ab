using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using Xunit;
using BlobEntry = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EanAttachment.BlobEntry;
using Cause = SynoVex.Welnolia.Refonte.DataContracts.Enregistrement.ModificationGroupeeRejet.CauseRejet;
using Condition = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.IsuValidation.ConditionManquante;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The record and ONIX-import services' own rules.</summary>
    public class EnregistrementTests
    {
        [Fact]
        public void PurgedMovementIsAbandonedAndACorrectedOneGoesBackToTheImport()
        {
            var purged = new ImportsFichiers_FichierONIXMouvement { IdEtat = FichierONIXEtatMouvement.EANPapier };
            ImportONIXDomainService.Apply(purged, new MouvementAction(1) { Purge = true, EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.Abandonné, purged.IdEtat);
            Assert.Null(purged.EANPapier);

            var corrected = new ImportsFichiers_FichierONIXMouvement { IdEtat = FichierONIXEtatMouvement.EANPapier, IdClassement = FichierONIXClassement.NouveauRejet };
            ImportONIXDomainService.Apply(corrected, new MouvementAction(1) { EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.NonTraité, corrected.IdEtat);
            Assert.Equal("9782070360024", corrected.EANPapier);
            Assert.Null(corrected.IdClassement);
        }

        [Fact]
        public void ImagesLoadUntilTheirTotalSizeReachesTheLimitButTheFirstAlwaysComes()
        {
            var sizes = new Dictionary<int, int> { { 1, 600 }, { 2, 600 }, { 3, 600 } };
            var loaded = EnregistrementService.TakeUntilTotalSize(new[] { 1, 2, 3 }, id => new byte[sizes[id]], 1000);
            Assert.Equal(new[] { 1, 2 }, loaded.Keys.ToArray());
            Assert.Single(EnregistrementService.TakeUntilTotalSize(new[] { 3 }, id => new byte[sizes[id]], 10));
        }

        [Fact]
        public void EachEanListsItsLinkedBlobsThenTheDeliveredOnesNotLinkedYet()
        {
            var ean = new Enregistrement_EAN { Id = 7, EAN = "9782070360024", Type = "n" };
            var linked = new[] { new BlobEntry { Id = 70, IdTable = 1 } }.ToLookup(_ => 7);
            var delivered = new[] { new BlobEntry { IdTable = 1 }, new BlobEntry { IdTable = 2 } }.ToLookup(_ => "9782070360024");
            var attachment = EnregistrementService.ToAttachments(new[] { ean }, linked, delivered).Single();
            Assert.Equal(new int?[] { 70, null }, attachment.Entries.Select(e => e.Id).ToArray());
            Assert.Equal(new[] { 1, 2 }, attachment.Entries.Select(e => e.IdTable).ToArray());
        }

        [Fact]
        public void ValidationListsWhatTheRecordLacks()
        {
            Assert.Empty(EnregistrementDomainService.ConditionsManquantes(true, true, true, true, true, true, true, false, true));
            Assert.Equal(new[] { Condition.PresenceEAN, Condition.ValidationOuAnnulationTitres },
                EnregistrementDomainService.ConditionsManquantes(true, true, false, true, true, true, true, true, true));
        }

        [Theory]
        [InlineData(2, 1, 1, 1, Cause.MultiMarchéFrançais)]
        [InlineData(1, 1, 2, 1, Cause.MultiDistributeur)]
        [InlineData(1, 1, 1, 0, Cause.PasDePrix)]
        [InlineData(1, 1, 1, 2, Cause.MultiPrix)]
        [InlineData(1, 1, 1, 1, null)]
        public void GroupedPriceChangeIsRefusedWhereThePriceIsNotOne(int marches, int eans, int distributions, int prix, Cause? expected)
        {
            var m = new ModificationGroupee { PrixTTCChange = Operation.Modify, PrixTTC = 12.5m };
            Assert.Equal(expected, EnregistrementDomainService.Rejet(m, marches, eans, distributions, prix, true));
        }

        [Fact]
        public void DeletionImpactSaysWhenTheRecordCannotGo()
        {
            Assert.DoesNotContain("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 0, 0));
            Assert.Contains("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 1, 0));
        }

        [Fact]
        public void ARecordInRedactionShowsTheAuthorsOfItsMainTitle()
        {
            var titres = new[]
            {
                new Enregistrement_RedactionTitre { Id = 1, IsOpp = true, Rang = 1 }, new Enregistrement_RedactionTitre { Id = 2, Rang = 1 },
                new Enregistrement_RedactionTitre { Id = 3, IsContenu = true, Rang = 1 },
            };
            Assert.Equal(2, EnregistrementTitrailleFactory.IdTitrePrincipal(titres));
            Assert.Equal(0, EnregistrementTitrailleFactory.IdTitrePrincipal(titres.Where(t => t.IsOpp)));
        }

        [Theory]
        [InlineData("TDF12", 12)]
        [InlineData("EXPO 7", 7)]
        [InlineData("", null)]
        public void NoCalipseGivesItsId(string noCalipse, int? id)
        {
            Assert.Equal(id, EnregistrementDataService.IdFromNoCalipse(noCalipse));
        }
    }
}
