/*
 * Checks rules that are pure functions of their inputs: the next validation state of a lot, and
 * the twelve month bins of the portfolio.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using Xunit;
using LotEtat = SynoVex.Welnolia.Refonte.Constants.Lot.Etat;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The rules of the lot, Livres Hebdo, portfolio and production services that need no database.</summary>
    public class LotLivresHebdoRulesTests
    {
        /// <summary>
        /// Each row gives a state, whether the scan operator validates, and the expected next
        /// state, where null means no step is allowed.
        /// </summary>
        [Theory]
        [InlineData(LotEtat.IdCree, false, null)]
        [InlineData(LotEtat.IdNomme, false, LotEtat.IdValideCRE)]
        [InlineData(LotEtat.IdValideCRE, false, null)]
        [InlineData(LotEtat.IdValideCRED, false, LotEtat.IdValideRedacteur)]
        [InlineData(LotEtat.IdValideRedacteur, false, null)]
        [InlineData(LotEtat.IdValideCRE, true, LotEtat.IdValideSCAN)]
        [InlineData(LotEtat.IdNomme, true, null)]
        public void ALotValidatesOneStepAtATimeAndTheScanOperatorOnlyAfterCRE(byte etat, bool forScanneriste, byte? next)
        {
            Assert.Equal(next, LotDomainService.NextEtat(etat, forScanneriste));
        }

        [Fact]
        public void ThePortfolioCountsTwelveMonthsAroundTheCurrentOneAcrossYears()
        {
            // For 15 February 2024 the bins run from August 2023 to July 2024, with the current
            // month at index 6 and the year boundary crossed in between.
            var bins = PortefeuilleService.BinDates(new DateTime(2024, 2, 15));

            Assert.Equal(12, bins.Length);
            Assert.Equal(Tuple.Create(2023, 8), Tuple.Create(bins[0].Year, bins[0].Month));
            Assert.Equal(Tuple.Create(2024, 2), Tuple.Create(bins[6].Year, bins[6].Month));
            Assert.Equal(Tuple.Create(2024, 7), Tuple.Create(bins[11].Year, bins[11].Month));
        }
    }
}
