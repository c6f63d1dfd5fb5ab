/*
 * Tests data-service helpers that run without a database. These are the ISBN agency export (fed
 * through reflection), the XML form of language lists, era and period from life dates, and the
 * Dewey work-or-criticism flag. Also covered are the resolution of master chains to their root and
 * the conversion of legacy binding codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Velralor;
using Xunit;
using OC = SynoVex.Welnolia.Refonte.DataContracts.Data.LienDewey.OC;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class DataServiceRulesTests
    {
        [Fact]
        public void ExportToTheIsbnAgencyWritesOneSemicolonLinePerPrefix()
        {
            // The exporter's private nested types and fields are filled by reflection, so renaming
            // any of those members breaks this test at run time, not at compile time.
            var exporter = new AgenceInternationaleISBNExporter();
            var type = typeof(AgenceInternationaleISBNExporter);
            // Builds an instance of a non-public nested type and sets its properties by name.
            // GetProperty with no flags finds only public properties.
            object New(string nested, params (string, object)[] values)
            {
                var o = Activator.CreateInstance(type.GetNestedType(nested, BindingFlags.NonPublic));
                foreach (var (name, value) in values)
                    o.GetType().GetProperty(name).SetValue(o, value);
                return o;
            }
            void Set(string field, object value) => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(exporter, value);
            // The list and dictionary are built with MakeGenericType because their element types
            // cannot be named at compile time.
            var piids = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetNestedType("PIIDData", BindingFlags.NonPublic)));
            piids.Add(New("PIIDData", ("IsISBN", false), ("SegmentISBN", "978-2-07"), ("_IdLocalitePays", 9), ("_IdMarque", 1)));
            var marques = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(int), type.GetNestedType("MarqueData", BindingFlags.NonPublic)));
            // The brand has no address country. Its owner's nationality id 74 is mapped to "FR"
            // below.
            marques.Add(1, New("MarqueData", ("IsActive", true), ("FormeLongue", "Editions \"Bleu\""), ("Adresse1Lignes", new List<string> { "1 rue Haute", "75001 Paris" }),
                ("_IdLocaliteNationaliteActeurJuridiqueProprietaire", (int?)74), ("Adresse1Website1", "bleu.fr")));
            Set("m_PIIDDataList", piids);
            Set("m_MarqueDataDict", marques);
            Set("m_IdLocaliteToIso2Dict", new Dictionary<int, string> { { 74, "FR" } });
            // The temporary file is deleted in the finally block even when an assertion fails.
            var path = Path.GetTempFileName();
            try
            {
                exporter.ExportToFile(path);
                var lines = File.ReadAllLines(path);
                Assert.Equal(2, lines.Length);
                Assert.StartsWith("Registrant_Status_Code;Registrant_Prefix_Type;", lines[0]);
                // No address country: the owner's nationality gives the ISO code; four address fields; the site gets a scheme.
                Assert.Equal("A;P;978-2-07;Editions 'Bleu';FR;1 rue Haute;75001 Paris;;;;;;;;;;;;;;http://bleu.fr;;", lines[1]);
                // The header and the data line must split into the same number of ';' fields. In
                // the expected line the brand's double quotes appear as single quotes.
                Assert.Equal(lines[0].Split(';').Length, lines[1].Split(';').Length);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LanguageListsRoundTripThroughTheirXmlField()
        {
            // The zero id is dropped from the XML. A list holding only zero gives null.
            var xml = GlobalDataService.IdLanguesListToXml(new short[] { 3, 0, 12 }, true);
            Assert.Equal("<l><i>3</i><i>12</i></l>", xml.ToString(SaveOptions.DisableFormatting));
            Assert.Equal(new short[] { 3, 12 }, GlobalDataService.IdLanguesXmlToList(xml, false));
            Assert.Null(GlobalDataService.IdLanguesListToXml(new short[] { 0 }, true));
            // Reading null gives null when the flag is false and an empty list when it is true. A
            // root element other than the expected one throws InvalidOperationException.
            Assert.Null(GlobalDataService.IdLanguesXmlToList(null, false));
            Assert.Empty(GlobalDataService.IdLanguesXmlToList(null, true));
            Assert.Throws<InvalidOperationException>(() => GlobalDataService.IdLanguesXmlToList(new XElement("x"), false));
        }

        /// <summary>
        /// Worked cases: 1600–1680 gives era 2 and period 4, 1935–1945 gives era 1, and 1920–1940
        /// gives era 2. A birth of 1650 alone gives period 4 and no era. A death before the birth,
        /// or no dates, gives 0 for both.
        /// </summary>
        [Theory]
        [InlineData("1600", "1680", 2, 4)]
        [InlineData("1690", "1710", 2, 0)]
        [InlineData("1920", "1940", 2, 0)]
        [InlineData("1935", "1945", 1, 0)]
        [InlineData("1650", "", 0, 4)]
        [InlineData("1700", "1600", 0, 0)]
        [InlineData("", "", 0, 0)]
        public void PersonEraAndPeriodFollowTheLifeDates(string naissance, string mort, byte epoque, byte periode)
        {
            PersonneDataService.GetEpoquePeriodeHistorique(naissance, mort, out var idEpoque, out var idPeriode);
            Assert.Equal(epoque, idEpoque);
            Assert.Equal(periode, idPeriode);
        }

        [Fact]
        public void DeweyWorkOrCriticismFlagRoundTrips()
        {
            // NonSpecifie is stored as an empty string and null reads back as NonSpecifie. An
            // undefined value such as 9 throws ArgumentException.
            foreach (var oc in new[] { OC.NonSpecifie, OC.Oeuvre, OC.Critique })
                Assert.Equal(oc, LienDeweyUtils.OCFromDb(LienDeweyUtils.OCToDb(oc)));
            Assert.Equal("", LienDeweyUtils.OCToDb(OC.NonSpecifie));
            Assert.Equal(OC.NonSpecifie, LienDeweyUtils.OCFromDb(null));
            Assert.Throws<ArgumentException>(() => LienDeweyUtils.OCToDb((OC)9));
        }

        [Fact]
        public void ConstellationsFollowMasterChainsToTheirRoot()
        {
            // 5 → 3 → 1 resolves to 1. Id 2 is not a key, so 8 stays on 2. The cycle 4 ↔ 6 throws
            // InvalidServerDataException.
            var roots = new Dictionary<int, int> { { 5, 3 }, { 3, 1 }, { 8, 2 } }.GetIdToIdConstellationDictionary();
            Assert.Equal(new Dictionary<int, int> { { 5, 1 }, { 3, 1 }, { 8, 2 } }, roots);
            Assert.Throws<InvalidServerDataException>(() => new Dictionary<int, int> { { 4, 6 }, { 6, 4 } }.GetIdToIdConstellationDictionary());
        }

        [Theory]
        [InlineData("B", null, 1, 1, 0, 0)]
        [InlineData("C", "LC", 2, 1, 9, 0)]
        [InlineData("C", "LP", 2, 1, 0, 0)]
        [InlineData("K", "", 0, 0, 0, 7)]
        [InlineData("*", "LT", 0, 3, 11, 0)]
        [InlineData("H", "XX", 1, 0, 0, 4)]
        [InlineData("?", "", 1, 0, 0, 4)]
        public void LegacyBindingCodesMapToPhysicalDescription(string reliure, string support, byte idReliure, byte idTypeCouverture, byte idMateriel, byte idPackaging)
        {
            // Packaging starts at 4, so the cases show where the conversion overwrites it: "K"
            // sets 7 and "B" sets 0. A result of 4 cannot be told apart from an untouched value.
            var livre = new DescriptionPhysiqueData.PDD_PhysiqueLivres { Packaging = new DescriptionPhysiqueData.Packaging { IdTypePackaging = 4 } };
            DescriptionPhysiqueUtils.ConvertionReliure(reliure, support, livre);
            Assert.Equal(new[] { idReliure, idTypeCouverture, idMateriel, idPackaging },
                new[] { livre.IdReliure, livre.IdTypeCouverture, livre.IdMateriel, livre.Packaging.IdTypePackaging });
        }
    }
}
