/*
 * Builds in-memory LINQ to SQL entities linked through their association properties and checks
 * three service results on them. The basket counts come from LotDomainService.PaniersEnvois.
 * SaveIsu runs on a data context whose pending inserts are read back. The workbook bytes from
 * SuiviProductionService.Classeur are reopened with the Open XML SDK. No test calls SubmitChanges.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;
using LotFlux = SynoVex.Welnolia.Refonte.Constants.Lot.Flux;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The basket sending's counts and the production follow-up's day workbook, on rows linked as the database links them.</summary>
    public class LotPanierSuiviProductionTests
    {
        [Fact]
        public void TheSendingCountsTheBasketsRecordsNotInALotByTheirFlux()
        {
            var panier = new Lot_Panier { Id = 5 };
            // The records are never kept in a variable; assigning Lot_Panier is what makes them
            // reachable from the basket. Only the red record has a scan time, so ScanRouge counts
            // 1.
            new Enregistrement_Enregistrement { Lot_Panier = panier, Enregistrement_Redaction = new Enregistrement_Redaction { IdFlux = LotFlux.IdRouge, QuandScan = DateTime.Today } };
            new Enregistrement_Enregistrement { Lot_Panier = panier, Enregistrement_Redaction = new Enregistrement_Redaction { IdFlux = LotFlux.IdJaune } };

            var envois = LotDomainService.PaniersEnvois(panier);

            // SYNOVEXIncolore and SYNOVEXFonds stay 0 because neither record carries those flux.
            Assert.Equal(new[] { 1, 1, 0, 0, 1 }, new[] { envois.SYNOVEXRouge, envois.SYNOVEXJaune, envois.SYNOVEXIncolore, envois.SYNOVEXFonds, envois.ScanRouge });
        }

        [Fact]
        public void AnIsuSavedWithoutFluxStoresNoneRatherThanFlux0()
        {
            using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
            {
                // The undefined flux goes in, but the stored row is expected to carry a null
                // IdFlux, while the yellow row keeps its value; the lambda sets each row's IdLot
                // to 3.
                var sansFlux = LotDomainService.SaveIsu(new DescriptionListData { IdFlux = LotFlux.IdIndefini, IdUtilisateurCreation = 7 }, e => e.IdLot = 3, rdc);
                var jaune = LotDomainService.SaveIsu(new DescriptionListData { IdFlux = LotFlux.IdJaune, IdUtilisateurCreation = 7 }, e => e.IdLot = 3, rdc);

                Assert.Equal(new byte?[] { null, LotFlux.IdJaune }, new[] { sansFlux.IdFlux, jaune.IdFlux });
                Assert.Equal(2, rdc.GetChangeSet().Inserts.OfType<Enregistrement_Enregistrement>().Count(e => e.IdLot == 3));
            }
        }

        [Fact]
        public void TheDayWorkbookHasASheetAnExecutionSheetWithTheFieldNamesAndTheirSavedValues()
        {
            var sheet = new SuiviProduction_TemplateSheet { Id = 2, Libelle = "Rédacteurs" };
            // The fields are created out of column order, and the third gets no saved value, so
            // the header row shows all three names while the value row has only two cells.
            var notices = new SuiviProduction_TemplateField { Id = 11, Libelle = "Notices", Colonne = "B", SuiviProduction_TemplateSheet = sheet };
            var jour = new SuiviProduction_TemplateField { Id = 10, Libelle = "Jour", Colonne = "A", SuiviProduction_TemplateSheet = sheet };
            new SuiviProduction_TemplateField { Id = 12, Libelle = "Heures sup", Colonne = "C", SuiviProduction_TemplateSheet = sheet };
            var execution = new SuiviProduction_TemplateExecutionSheet { Libelle = "jdupont", SuiviProduction_TemplateSheet = sheet };
            new SuiviProduction_TemplateExecutionField { SuiviProduction_TemplateField = jour, Valeur = "05 mars 2024", SuiviProduction_TemplateExecutionSheet = execution };
            new SuiviProduction_TemplateExecutionField { SuiviProduction_TemplateField = notices, Valeur = "42", SuiviProduction_TemplateExecutionSheet = execution };

            var bytes = SuiviProductionService.Classeur("Suivi de production", new[] { execution });

            using (var document = SpreadsheetDocument.Open(new MemoryStream(bytes), false))
            {
                Assert.Equal("Suivi de production", document.PackageProperties.Title);
                var feuille = document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Single();
                Assert.Equal("jdupont", feuille.Name.Value);
                // Each cell becomes "reference=text": inline strings give their text, other cells
                // give "n" plus their CellValue, so "n42" shows the count was written as a number
                // and the day as an inline string.
                var cells = ((WorksheetPart)document.WorkbookPart.GetPartById(feuille.Id)).Worksheet.Descendants<Cell>()
                    .Select(c => c.CellReference + "=" + (c.InlineString?.Text.Text ?? "n" + c.CellValue.Text));
                Assert.Equal(new[] { "A1=Jour", "B1=Notices", "C1=Heures sup", "A2=05 mars 2024", "B2=n42" }, cells);
            }
        }
    }
}
