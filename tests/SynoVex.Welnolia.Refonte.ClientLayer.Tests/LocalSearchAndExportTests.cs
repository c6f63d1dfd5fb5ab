/*
 * Tests the client layer's label search, its three list exporters and the stored login. A fresh
 * StringFinder comes from Finder() for each test and is queried through Find. Each exporter writes
 * into a MemoryStream, and the test decodes the bytes and compares them with the expected text or
 * dBase layout. The credentials test saves, reads, deletes and reads again, and its assertions
 * depend on that order.
 */
using System.IO;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.LocalSearch;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Tests
{
    public class LocalSearchAndExportTests
    {
        /// <summary>
        /// Indexes three labels under keys 1 to 3 and calls PostInitialization only after every
        /// label and alternate label has been added.
        /// </summary>
        private static StringFinder<int> Finder()
        {
            var finder = new StringFinder<int>();
            finder.AddLabel("Le Petit Prince", 1);
            finder.AddLabel("Prince de Machiavel", 2);
            finder.AddLabel("Cœur de pirate", 3);
            // The unaccented spelling is a second label for key 3, so a search for "coeur" reaches
            // the "Cœur" title.
            finder.AddAlternateLabel("Coeur de pirate", 3);
            finder.PostInitialization();
            return finder;
        }

        /// <summary>
        /// With respectWordOrder true, "prince petit" finds nothing because label 1 has "Petit"
        /// before "Prince". Unordered, the same words find key 1, and "prince" alone matches keys 1
        /// and 2.
        /// </summary>
        [Theory]
        [InlineData("prince", false, new[] { 1, 2 })]
        [InlineData("petit pri", false, new[] { 1 })]
        [InlineData("pet pri", false, new int[0])] // only the last word is taken as a prefix
        [InlineData("prince petit", true, new int[0])]
        [InlineData("prince petit", false, new[] { 1 })]
        [InlineData("coeur", false, new[] { 3 })]
        public void StringFinder_FindsLabelsByWordPrefixes(string search, bool respectWordOrder, int[] expected)
        {
            var found = Finder().Find(search, respectWordOrder); // null: nothing found
            // The keys are sorted before comparing, so the order of the result does not matter. A
            // null result is compared as an empty sequence.
            Assert.Equal(expected, found?.Keys.OrderBy(k => k) ?? Enumerable.Empty<int>());
        }

        [Fact]
        public void StringFinder_UnorderedSearchLeavesTheIndexAsItWas()
        {
            var finder = Finder();
            // An unordered search runs first, so the next assertion shows whether it left extra
            // entries behind for key 1.
            finder.Find("prince petit", false);

            Assert.Single(finder.Find("petit", false)[1]);
        }

        /// <summary>
        /// The three property types (text, boolean, nullable decimal) cover the value kinds the
        /// exporters format, including a missing price.
        /// </summary>
        private class Line
        {
            public string Titre { get; set; }
            public bool Disponible { get; set; }
            public decimal? Prix { get; set; }
        }

        [Fact]
        public void TabDelimitedExporter_WritesHeaderAndOneLinePerItem()
        {
            var stream = new MemoryStream();
            // The one-argument New uses the property name as the header. The two-argument form
            // gives the header "Dispo" for the property "Disponible".
            var columns = new[] { ExportColumn.New<Line>("Titre"), ExportColumn.New<Line>("Dispo", "Disponible"), ExportColumn.New<Line>("Prix") };
            var exporter = new TabDelimintedExporter(stream, new UTF8Encoding(false), columns, true);

            Assert.True(exporter.ExportList(new[] { new Line { Titre = "Ravage", Disponible = true, Prix = 8.5m }, new Line { Titre = "Vol de nuit" } }, n => true));

            // The expected output has a header row because the last constructor argument is true.
            // It shows booleans as Oui/Non, the price with a comma and a null price as an empty
            // last field. Line ends follow Environment.NewLine.
            Assert.Equal("Titre\tDispo\tPrix\r\nRavage\tOui\t8,5\r\nVol de nuit\tNon\t\r\n".Replace("\r\n", System.Environment.NewLine), Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void CsvExporter_QuotesOnlyValuesHoldingTheSeparatorOrAQuote()
        {
            var stream = new MemoryStream();
            var exporter = new CSVExporter(stream, new UTF8Encoding(false), new[] { ExportColumn.New<Line>("Titre"), ExportColumn.New<Line>("Prix") }, false);

            // No header row here because the last constructor argument is false, and the filter is
            // null.
            exporter.ExportList(new[] { new Line { Titre = "Le \"Horla\"; contes", Prix = 3.2m }, new Line { Titre = "Nana" } }, null);

            // Only the first title is quoted, because it holds both ';' and '"'. Its inner quotes
            // are doubled. The null price of "Nana" leaves an empty field after the separator.
            Assert.Equal("\"Le \"\"Horla\"\"; contes\";3,2\r\nNana;\r\n".Replace("\r\n", System.Environment.NewLine), Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void DbfExporter_WritesADBaseTableOfTheRecordsWritten()
        {
            var stream = new MemoryStream();
            var titre = ExportColumn.New<Line>("Titre");
            titre.MaxWidth = 10;
            // The title is capped at 10 characters. NumItems is 5 although only two rows are
            // exported.
            var exporter = new DBFExporter(stream, new[] { titre, ExportColumn.New<Line>("Disponible"), ExportColumn.New<Line>("Prix") }) { NumItems = 5 };

            exporter.ExportList(new[] { new Line { Titre = "Ravage", Disponible = true, Prix = 8.5m }, new Line { Titre = "Vol de nuit" } }, null);

            var dbf = stream.ToArray();
            // Byte 0 is the dBase version byte.
            Assert.Equal(3, dbf[0]);
            Assert.Equal(2, System.BitConverter.ToInt32(dbf, 4)); // the count actually written
            Assert.Equal(129, System.BitConverter.ToInt16(dbf, 8)); // 32 + 3 fields * 32 + 1
            // Record length is 1 deletion-flag byte, 10 for the title, 1 for the logical field and
            // 20 for the number, which makes 32.
            Assert.Equal(1 + 10 + 1 + 20, System.BitConverter.ToInt16(dbf, 10));
            // Field descriptors start at offset 32 and are 32 bytes each, so the second one begins
            // at 64 and holds the upper-cased property name.
            Assert.Equal("DISPONIBLE", Encoding.ASCII.GetString(dbf, 64, 10));
            // The type byte is at offset 11 of each descriptor: 32+11, 64+11 and 96+11 give
            // Character, Logical and Numeric.
            Assert.Equal(new[] { (byte)'C', (byte)'L', (byte)'N' }, new[] { dbf[43], dbf[75], dbf[107] });
            // The first record starts at the header length, 129: a blank deletion flag, "Ravage"
            // padded to 10, "T", then 8.5 written with two decimals and a dot, right-aligned in
            // 20.
            Assert.Equal(" Ravage    T" + "8.50".PadLeft(20), Encoding.ASCII.GetString(dbf, 129, 32));
            // "Vol de nuit" is cut to 10 characters, false becomes "F", and the null price fills
            // 20 blanks.
            Assert.Equal(" Vol de nuiF" + new string(' ', 20), Encoding.ASCII.GetString(dbf, 161, 32));
            // 129 + 2 records × 32 = 193, where the 0x1A end marker sits, so the file is 194 bytes
            // long.
            Assert.Equal(0x1A, dbf[193]);
            Assert.Equal(194, dbf.Length);
        }

        [Fact]
        public void CredentialsManager_KeepsTheLoginUntilDeleted()
        {
            // The saved login is read back through out parameters. After DeleteCredentials the
            // read returns false.
            CredentialsManager.SaveCredentials("jdu", "s3cret");
            Assert.True(CredentialsManager.GetCredentials(out var userName, out var password));
            Assert.Equal(("jdu", "s3cret"), (userName, password));

            CredentialsManager.DeleteCredentials();
            Assert.False(CredentialsManager.GetCredentials(out userName, out password));
        }
    }
}
