/*
 * Checks two EnregistrementUtils encodings by round trip: a title block kind and id packed into
 * one value and read back, and a list of mentions written to XML and read back unchanged.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class RecordTitleTests
    {
        [Theory]
        [InlineData(TypeBlocTitre.Oeuvre, 5)]
        [InlineData(TypeBlocTitre.Redaction, int.MaxValue)]
        public void TitleBlockIdsKeepTheirKindAndId(TypeBlocTitre kind, int id)
        {
            // int.MaxValue checks that the largest id survives being packed beside its kind.
            var encoded = EnregistrementUtils.EncodeIdBlocTitre(kind, id);
            Assert.Equal(kind, EnregistrementUtils.DecodeIdBlocTitre(encoded, out var decodedId));
            Assert.Equal(id, decodedId);
        }

        [Fact]
        public void MentionsRoundTripThroughXml()
        {
            // The accented letter and the apostrophe must come back as written after passing
            // through XML.
            var mentions = new[] { "préface de Jean Dupont", "traduit de l'anglais" };
            Assert.Equal(mentions, EnregistrementUtils.MentionsFromXml(EnregistrementUtils.MentionsToXml(mentions)));
        }
    }
}
