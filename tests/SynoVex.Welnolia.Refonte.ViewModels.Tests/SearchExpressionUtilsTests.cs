/*
 * Checks the StringBuilder helpers that write a summary of search criteria, adding a name and
 * value only when the value is given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    public class SearchExpressionUtilsTests
    {
        [Fact]
        public void Summary_ListsTheFilledCriteriaOnly()
        {
            var sb = new StringBuilder();
            var etats = new Dictionary<int, string> { { 1, "Proposé" }, { 4, "Validé" } };

            sb.AddNameQuotedValueIf("Titre: ", "Les Misérables");
            sb.AddNameQuotedValueIf("Auteur: ", "   ");
            sb.AddNameValueIf("Lot: ", "");
            sb.AddNameValuesIf("Etat: ", new List<int> { 4, 1 }, id => etats[id]);
            sb.AddNameValuesIf("Statut: ", new List<int>(), id => "?");

            // Blank and empty values and the empty list are skipped; criteria are joined by ", ",
            // a quoted value gets double quotes, and list values keep the list's order, 4 then 1.
            Assert.Equal("Titre: \"Les Misérables\", Etat: Validé, Proposé", sb.ToString());
        }

        [Theory]
        [InlineData(true, false, "Création: de 5/1/2024")]
        [InlineData(false, true, "Création: à 7/2/2024")]
        [InlineData(true, true, "Création: de 5/1/2024 à 7/2/2024")]
        [InlineData(false, false, "")]
        public void DateRange_IsWrittenForTheEndsGiven(bool withFrom, bool withTo, string expected)
        {
            var sb = new StringBuilder();

            // The name is followed by "de" and the start date, "à" and the end date, or both; with
            // neither date nothing is written.
            sb.AddNameDateRangeIf("Création:", withFrom ? new DateTime(2024, 1, 5) : (DateTime?)null, withTo ? new DateTime(2024, 2, 7) : (DateTime?)null);

            Assert.Equal(expected, sb.ToString());
        }
    }
}
