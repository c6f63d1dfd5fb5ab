/*
 * Tests rules on LINQ entity classes without a database. These are the unique code of
 * commercialisation links, the storage of series part numbers and the accessibility reason of a
 * record (checked against the compiled query expression). Also covered is how ObvoLio series
 * titles are read.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class EntityRulesTests
    {
        /// <summary>
        /// Worked case: included products 15 and 1 are written sorted as "+1+15" after the kind
        /// letter "P", then the excluded 38 as "-38". An excluded locality alone gives "L-7", and
        /// no ids give an empty string.
        /// </summary>
        [Theory]
        [InlineData(new[] { 15, 1 }, new[] { 38 }, new int[0], "P+1+15-38")]
        [InlineData(new int[0], new int[0], new[] { 7 }, "L-7")]
        [InlineData(new int[0], new int[0], new int[0], "")]
        public void CommercialisationLinkCodeListsKindsInOrderIncludedThenExcluded(int[] produitIn, int[] produitEx, int[] localiteEx, string expected)
        {
            var none = new short[0];
            var code = Commercialisation_Lien.CreateAttributsUniqueCode(new int[0], localiteEx,
                produitIn.Select(i => (short)i), produitEx.Select(i => (short)i), none, none, none, none);
            Assert.Equal(expected, code);
        }

        [Fact]
        public void SeriesPartNumbersAreStoredInnermostFirstAndReadBack()
        {
            var liaison = new Enregistrement_LiaisonSerie();
            // The last entry goes to NumeroPartie and the one before it to NumeroSousPartie,
            // trimmed. The third level stays null. GetNumerosParties returns them in the order
            // given.
            Assert.True(liaison.SetNumerosParties(2, new[] { "b ", "3" }));
            Assert.Equal("3", liaison.NumeroPartie);
            Assert.Equal("b", liaison.NumeroSousPartie);
            Assert.Null(liaison.NumeroSousSousPartie);
            Assert.Equal(new[] { "b", "3" }, liaison.GetNumerosParties(2));
            // Setting the same values again reports no change. A value one character over
            // NumeroPartie_DbMaxLength throws.
            Assert.False(liaison.SetNumerosParties(2, new[] { "b", "3" }));
            Assert.ThrowsAny<Exception>(() => liaison.SetNumerosParties(1, new[] { new string('9', Enregistrement_LiaisonSerie.NumeroPartie_DbMaxLength + 1) }));
        }

        [Theory]
        [InlineData(true, null, 0, RaisonInaccessibilité.None)]
        [InlineData(false, null, 0, RaisonInaccessibilité.NonValidé)]
        [InlineData(true, 0, 0, RaisonInaccessibilité.DateEmbargoEnVigueur)]
        [InlineData(true, -1, 0, RaisonInaccessibilité.None)]
        [InlineData(true, null, 1, RaisonInaccessibilité.ContenuCoffret)]
        public void RecordAccessibilityReasonsAgreeWithTheQueryRule(bool valide, int? embargoDays, int coffret, RaisonInaccessibilité expected)
        {
            // A fixed reference date keeps the embargo cases stable. An embargo on that very day
            // still counts as in force, and one a day earlier does not.
            var date = new DateTime(2024, 3, 10);
            var fiche = new Enregistrement_Fiche
            {
                IdEtat = (byte)(valide ? Constants.Global.Etat.Valide : Constants.Global.Etat.Propose),
                DateEmbargo = embargoDays.HasValue ? date.AddDays(embargoDays.Value) : (DateTime?)null,
                ContenuCoffret = coffret == 1
            };
            Assert.Equal(expected, Enregistrement_Fiche.GetRaisonInaccessibilité(fiche, date));
            // The compiled query expression must agree with the in-memory rule: accessible exactly
            // when the reason is None.
            Assert.Equal(expected == RaisonInaccessibilité.None, Enregistrement_Fiche.CalculateAccessibiliteExpression.Compile()(fiche, date));
        }

        /// <summary>
        /// The s="1" attribute on t makes the title significant, and each f element becomes a
        /// mention. Without the attribute, or without a t element, the title is not significant and
        /// has no mentions.
        /// </summary>
        [Theory]
        [InlineData("<titre><t s=\"1\"><a>Revue</a><f>1re série</f></t></titre>", true, new[] { "1re série" })]
        [InlineData("<titre><t><a>Revue</a></t></titre>", false, new string[0])]
        [InlineData("<titre />", false, new string[0])]
        public void ObvoLioSeriesTitleWithoutSignificanceOrTitleElementReadsAsNotSignificantWithNoMentions(string titre, bool significatif, string[] mentions)
        {
            var serie = new ObvoLio_Serie { Titre = XElement.Parse(titre) };
            Assert.Equal(significatif, serie.IsTitreSignificatif);
            Assert.Equal(mentions, serie.Mentions());
        }
    }
}
