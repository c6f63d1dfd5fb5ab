/*
 * Checks ProduitService.Selected with a seeded Random: a static result keeps every record even
 * past the limit, a random one keeps all when the limit reaches the count, and otherwise draws
 * exactly the limit.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Produit;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    public class ProduitRunTests
    {
        [Fact]
        public void ARandomResultKeepsMaxItemsOfTheRecordsInTheirOrderAndAStaticOneKeepsThemAll()
        {
            var inRange = new[] { 5, 3, 9, 1, 7 };
            Assert.Equal(inRange, ProduitService.Selected(inRange, TypeResultat.IdStatique, 2, new Random(1)));
            Assert.Equal(inRange, ProduitService.Selected(inRange, TypeResultat.IdAleatoire, 10, new Random(1)));

            var drawn = ProduitService.Selected(inRange, TypeResultat.IdAleatoire, 2, new Random(1));
            Assert.Equal(2, drawn.Length);
            // Filtering the source by membership in the draw reproduces the draw only if it kept
            // source order.
            Assert.Equal(inRange.Where(drawn.Contains), drawn);
        }
    }
}
