/*
 * Checks the card texts of automatic feed files: the label is the file name, and the file number
 * is built from the id alone.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.ViewModels.FluxAuto;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    public class FluxAutoFileLabelTests
    {
        [Fact]
        public void FeedFileCards_ShowTheFileNameAndTheSameFileNumberForEveryFeedKind()
        {
            var onix = new FluxAutoData(57) { NomFichier = "interforum_20240105.xml" };
            var papier = new FluxAutoPapierData(57) { NomFichier = "papier.xml" };
            var societe = new FluxAutoSocieteData(57) { NomFichier = "societes.xml" };

            Assert.Equal("interforum_20240105.xml", onix.Libelle());
            // Id 57 gives FO57 for all three feed data types, whatever their file names.
            Assert.Equal("FO57", onix.NoCalipse());
            Assert.Equal(onix.NoCalipse(), papier.NoCalipse());
            Assert.Equal(onix.NoCalipse(), societe.NoCalipse());
        }
    }
}
