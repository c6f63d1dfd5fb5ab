/*
 * Drives the ONIX import through one sample PNB Dilicom product and variants made by editing its
 * text. It also tests date and availability conversions and Izibook completeness on hand-built
 * data. Load picks the helper by supplier, wraps the XML in a movement and calls LoadONIX with
 * small lookup tables. TestCompletude returns a rejection code, where 0 means the product is
 * complete.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class OnixImportTests
    {
        /// <summary>
        /// Key values of the sample: format detail E101, countries FR and BE, a 12.99 EUR price,
        /// availability 20, usage type 04 with a limit of 10.
        /// </summary>
        private const string Product = @"<Product>
  <RecordReference>ref-1</RecordReference>
  <NotificationType>02</NotificationType>
  <ProductIdentifier><ProductIDType>15</ProductIDType><IDValue>9791234567896</IDValue></ProductIdentifier>
  <DescriptiveDetail>
    <ProductForm>EA</ProductForm>
    <ProductFormDetail>E101</ProductFormDetail>
    <ProductFormFeature><ProductFormFeatureDescription>PNBONLINE04</ProductFormFeatureDescription></ProductFormFeature>
    <EpubUsageConstraint><EpubUsageType>04</EpubUsageType><EpubUsageStatus>02</EpubUsageStatus>
      <EpubUsageLimit><Quantity>10</Quantity><EpubUsageUnit>07</EpubUsageUnit></EpubUsageLimit></EpubUsageConstraint>
    <TitleDetail><TitleElement><TitleText>Le titre</TitleText><Subtitle>Sous-titre</Subtitle></TitleElement></TitleDetail>
    <Contributor><ContributorRole>B01</ContributorRole><KeyNames>Martin</KeyNames><NamesBeforeKey>Anne</NamesBeforeKey></Contributor>
    <Contributor><ContributorRole>A01</ContributorRole><PersonNameInverted>Durand, Paul</PersonNameInverted></Contributor>
  </DescriptiveDetail>
  <PublishingDetail><Publisher><PublisherName>Editions X</PublisherName></Publisher>
    <PublishingDate><PublishingDateRole>01</PublishingDateRole><Date>20240315</Date></PublishingDate></PublishingDetail>
  <ProductSupply><SupplyDetail><ProductAvailability>20</ProductAvailability>
    <Price><PriceType>04</PriceType><PriceAmount>12.99</PriceAmount><CurrencyCode>EUR</CurrencyCode><Territory><CountriesIncluded>FR BE</CountriesIncluded></Territory></Price>
  </SupplyDetail></ProductSupply>
</Product>";

        /// <summary>
        /// Each table holds one entry, so any other code, such as BE, has no mapping.
        /// </summary>
        private static readonly Dictionary<string, short> Formats = new Dictionary<string, short> { { "E101", 5 } };
        private static readonly Dictionary<string, int> Pays = new Dictionary<string, int> { { "FR", 74 } };
        private static readonly Dictionary<string, int> Devises = new Dictionary<string, int> { { "EUR", 1 } };

        private static Contracts Load(string product, out ImportsFichiers_FichierONIXMouvement mouvement)
        {
            var helper = ONIXHelper.CreateHelper(Fournisseur.PNBDilicom);
            // The movement's EANNumerique equals the product's IDValue.
            mouvement = new ImportsFichiers_FichierONIXMouvement { XML = XElement.Parse(product), EANNumerique = "9791234567896" };
            var data = helper.LoadONIX(mouvement, null, new ImportsFichiers_FichierONIX { SenderName = "PNB" }, Formats, Pays, Devises, null);
            return new Contracts(helper, data);
        }

        /// <summary>
        /// Keeps the helper that loaded the data, so the validation and completeness calls run on
        /// that same instance.
        /// </summary>
        private sealed class Contracts
        {
            public readonly ONIXHelper Helper;
            public readonly DataContracts.Data.ImportONIX.ONIXData Data;
            public Contracts(ONIXHelper helper, DataContracts.Data.ImportONIX.ONIXData data) { Helper = helper; Data = data; }
        }

        [Fact]
        public void PnbProductIsReadIntoImportDataAndIsComplete()
        {
            var c = Load(Product, out var mouvement);
            var d = c.Data;
            Assert.IsType<PNBDilicomHelper>(c.Helper);
            Assert.Equal("9791234567896", d.ProductInfo.EANNumerique);
            Assert.Equal((short)57, d.ProductInfo.IdCategorie);
            Assert.Equal((short)5, d.ProductInfo.IdFormatFichier);
            Assert.Equal("Le titre", d.TitreAuteurs.Titre);
            // The A01 contributor comes before the B01 one even though it is listed second.
            // KeyNames and NamesBeforeKey are joined as "Martin, Anne".
            Assert.Equal(new[] { "Durand, Paul", "Martin, Anne" }, d.TitreAuteurs.Auteurs.Select(a => a.NomPersonne));
            var marche = Assert.Single(d.Marches); // BE is not in the country table
            Assert.Equal(74, marche.IdPays);
            Assert.Equal((byte)Disponibilite.Disponible, marche.IdDisponibilite);
            Assert.Equal(12.99m, marche.Prix[0].PrixTTC);
            // The unchanged sample both validates and passes the completeness test.
            Assert.True(c.Helper.ValidateMouvement(mouvement, d.ProductInfo));
            Assert.Equal(0, c.Helper.TestCompletude(d));
        }

        /// <summary>
        /// Each case changes one element of the sample and expects the code that TestCompletude
        /// returns for it. Leaving only BE removes every mapped country.
        /// </summary>
        [Theory]
        [InlineData("<EpubUsageType>04</EpubUsageType>", "<EpubUsageType>01</EpubUsageType>", 9)] // no lending/sharing usage
        [InlineData("<PriceAmount>12.99</PriceAmount>", "<PriceAmount>0</PriceAmount>", 6)]
        [InlineData("<CountriesIncluded>FR BE</CountriesIncluded>", "<CountriesIncluded>BE</CountriesIncluded>", 1)]
        [InlineData("<ProductAvailability>20</ProductAvailability>", "<ProductAvailability>ZZ</ProductAvailability>", 5)]
        public void IncompleteProductsGiveTheirRejectionCode(string from, string to, int expected)
        {
            var c = Load(Product.Replace(from, to), out _);
            Assert.Equal(expected, c.Helper.TestCompletude(c.Data));
        }

        [Fact]
        public void ProductsThatAreNotNewPnbOffersAreHeldAsInvalid()
        {
            // Notification type 03 instead of 02 makes validation fail, and the movement's state
            // is set to Invalide as a side effect.
            var c = Load(Product.Replace("<NotificationType>02", "<NotificationType>03"), out var mouvement);
            Assert.False(c.Helper.ValidateMouvement(mouvement, c.Data.ProductInfo));
            Assert.Equal(FichierONIXEtatMouvement.Invalide, mouvement.IdEtat);
        }

        [Fact]
        public void PnbProductWithoutDescriptiveDetailLoadsAndIsHeldAsInvalid()
        {
            // Singleline lets ".*" span line breaks, so the whole DescriptiveDetail block is
            // removed. The load still succeeds, with no usages and the one market taken from
            // ProductSupply.
            var c = Load(Regex.Replace(Product, "<DescriptiveDetail>.*</DescriptiveDetail>", "", RegexOptions.Singleline), out var mouvement);
            Assert.Empty(c.Data.Usages);
            Assert.Single(c.Data.Marches);
            Assert.False(c.Helper.ValidateMouvement(mouvement, c.Data.ProductInfo));
            Assert.Equal(FichierONIXEtatMouvement.Invalide, mouvement.IdEtat);
        }

        [Theory]
        [InlineData("20140315T1200", 2014, 3, 15)]
        [InlineData("2014-03-15", 2014, 3, 15)]
        [InlineData("201403", 0, 0, 0)] // year-month precision
        [InlineData("2014-03", 0, 0, 0)]
        public void OnixDatesShorterThanADayGiveNoDate(string date, int year, int month, int day)
        {
            // Day-precision dates are read with or without dashes, and a trailing time is ignored.
            // Month-precision dates give null.
            Assert.Equal(year == 0 ? (System.DateTime?)null : new System.DateTime(year, month, day), Conversion.Liste67_55_Date(date));
        }

        [Theory]
        [InlineData("2014", 2014, 1, 1)]
        [InlineData("20143", 0, 0, 0)] // year and quarter
        public void ShortPublishingDatesGiveTheirFirstDayOrNoDate(string date, int year, int month, int day)
        {
            // A four-digit year gives 1 January of that year, and five digits give null.
            Assert.Equal(year == 0 ? (System.DateTime?)null : new System.DateTime(year, month, day), Conversion.DateCourte(date));
        }

        /// <summary>
        /// Builds import data directly, with no XML: one market with the given ids, a fixed date
        /// and one price.
        /// </summary>
        private static DataContracts.Data.ImportONIX.ONIXData IzibookMarket(int? idPays, int? idDevise, byte? idDisponibilite)
        {
            var data = new DataContracts.Data.ImportONIX.ONIXData { ProductInfo = new DataContracts.Data.ImportONIX.ONIXProductInfo { IdFormatFichier = 5 } };
            var marche = new DataContracts.Data.ImportONIX.ONIXData.ONIXMarcheData { IdPays = idPays, IdDevise = idDevise, DateParution = new System.DateTime(2024, 3, 15), IdDisponibilite = idDisponibilite };
            marche.Prix.Add(new DataContracts.Data.ImportONIX.ONIXData.ONIXPrixData { PrixTTC = 12.99m, TVA = 5.5m });
            data.Marches.Add(marche);
            return data;
        }

        /// <summary>
        /// Each missing id gives its own rejection code, and Néant when all three are present.
        /// </summary>
        [Theory]
        [InlineData(74, 1, (byte)1, FichierONIXTypeRejet.Néant)]
        [InlineData(74, 1, null, FichierONIXTypeRejet.PasDisponibilité)] // availability code not mapped
        [InlineData(null, 1, (byte)1, FichierONIXTypeRejet.PasDePays)] // region not mapped
        [InlineData(74, null, (byte)1, FichierONIXTypeRejet.PasDeDevise)] // currency not mapped
        public void IzibookMarketsMissingAValueGiveTheirRejectionCode(int? idPays, int? idDevise, byte? idDisponibilite, byte expected)
        {
            Assert.Equal(expected, ONIXHelper.CreateHelper(Fournisseur.Izibook).TestCompletude(IzibookMarket(idPays, idDevise, idDisponibilite)));
        }

        [Theory]
        [InlineData(Fournisseur.Izibook, typeof(IzibookHelper))]
        [InlineData(Fournisseur.DilicomOdileJacob, typeof(DilicomOdileJacobHelper))]
        [InlineData(Fournisseur.Welnolia, null)]
        public void EachSupplierGetsItsParser(Fournisseur fournisseur, System.Type expected)
        {
            // The Welnolia supplier has no helper, so CreateHelper returns null and "?." keeps the
            // comparison null.
            Assert.Equal(expected, ONIXHelper.CreateHelper(fournisseur)?.GetType());
        }

        [Theory]
        [InlineData("20", false, Disponibilite.Disponible)]
        [InlineData("10", false, Disponibilite.AParaitre)]
        [InlineData("40", true, Disponibilite.AParaitre)]
        [InlineData("40", false, Disponibilite.ParutionAnnulée)]
        [InlineData("OP", false, Disponibilite.Epuise)]
        public void OnixAvailabilityCodesMapToRecordAvailability(string code, bool exception40, Disponibilite expected)
        {
            // With exception40 set, code 40 gives AParaitre instead of ParutionAnnulée. An unknown
            // code gives null.
            Assert.Equal(expected, Conversion.Liste54_65_Dispo(code, exception40));
            Assert.Null(Conversion.Liste54_65_Dispo("??"));
        }
    }
}
