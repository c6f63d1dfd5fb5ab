/*
 * Checks that the author comparer treats two contributions whose FormeNormeeAuteur is null as the
 * same author, so Distinct keeps only one of them.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Comparers;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    /// <summary>An author contribution of a title, as edited in the contributions list.</summary>
    public class ContributionAuteurModelTests
    {
        [Fact]
        public void TwoContributionsWithNoAuthorNorName_AreTheSameAuthor()
        {
            var a = new ContributionAuteurModel2(new ContributionAuteur { FormeNormeeAuteur = null });
            var b = new ContributionAuteurModel2(new ContributionAuteur { FormeNormeeAuteur = null });

            Assert.Single(new[] { a, b }.Distinct(HasSameAuteurComparer.Instance));
        }
    }
}
