/*
 * Covers rules of the author, brand, company and contact services that run without a database.
 * Author forms are written to XML by AuteurFormeXml, rendered by the data layer's FormeXml and
 * read back into the edit models. Each round trip thus checks that writer, renderer and reader
 * agree. The remaining tests call static helpers directly: merge conflict lists, ISBN segment
 * allocation and hyphenation, marketing include and exclude sets, deletion impact text and the
 * search LIKE pattern.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>Rules of the author, brand and company services that need no database.</summary>
    public class AuteurSocieteRulesTests
    {
        /// <summary>
        /// Builds a qualifier of the given type and text for the form models.
        /// </summary>
        private static FormeCommunQualificatif Q(byte type, string texte) => new FormeCommunQualificatif { IdTypeQualificatif = type, Texte = texte };

        [Fact]
        public void PersonFormSavedAsXmlReadsBackAndShowsAsTheDataLayerRendersIt()
        {
            var forme = new PersonneFormeData { Patronyme = "Dupont", Prenom = "Jean", NumerotationNomCompose = "II" };
            forme.Qualificatifs.Add(Q(1, "1900-1980"));

            var xml = AuteurFormeXml.PersonneToXml(forme);
            // Traced: surname, comma, given name, numbering, then the qualifier in parentheses.
            Assert.Equal("Dupont, Jean II (1900-1980)", FormeXml.FormeNormeePersonne(xml));

            var back = AuteurFormeXml.PersonneFromXml(new PersonneFormeData(), xml);
            // A direct name that was never set reads back as an empty string, not null.
            Assert.Equal(new[] { "Dupont", "Jean", "II", "" }, new[] { back.Patronyme, back.Prenom, back.NumerotationNomCompose, back.NomDirect });
            Assert.Equal("1900-1980", back.Qualificatifs.Single().Texte);
            Assert.True(back.IsValid());
        }

        [Fact]
        public void DirectNameTakesItsOwnNumbering()
        {
            // With a direct name, the rendered form is that name with its own numbering, and the
            // surname given alongside does not appear.
            var xml = AuteurFormeXml.PersonneToXml(new PersonneFormeData { NomDirect = "Louis", NumerotationNomDirect = "XIV", Patronyme = "ignored" });
            Assert.Equal("Louis XIV", FormeXml.FormeNormeePersonne(xml));
            Assert.Null(xml.Element("p"));
        }

        [Fact]
        public void CorporateBodyKeepsTerritoryHiddenLevelsAndDroppedArticles()
        {
            var forme = new CollectiviteFormeData { Territoire = "France" };
            forme.Noms[0].Libelle = "Ministère de la culture";
            forme.Noms[1].Libelle = "Direction du livre";
            // The second level stays in the XML but is hidden from the rendered heading.
            forme.Noms[1].Visible = false;
            forme.Noms[2].Article = "La";
            forme.Noms[2].MaintienArticle = false;
            forme.Noms[2].Libelle = "Mission";

            var xml = AuteurFormeXml.CollectiviteToXml(forme);
            // The territory comes first, the hidden second level is skipped, and the third level
            // loses its article because MaintienArticle is false.
            Assert.Equal("France. Ministère de la culture. Mission", FormeXml.FormeNormeeCollectivite(xml));

            var back = AuteurFormeXml.CollectiviteFromXml(new CollectiviteFormeData(), xml);
            Assert.Equal("France", back.Territoire);
            // Four name levels are read back here, the unused fourth as an empty string.
            Assert.Equal(new[] { "Ministère de la culture", "Direction du livre", "Mission", "" }, back.Noms.Select(n => n.Libelle));
            Assert.False(back.Noms[1].Visible);
            Assert.Equal("La", back.Noms[2].Article);
            Assert.False(back.Noms[2].MaintienArticle);
        }

        [Fact]
        public void CongressNameComesLastAndIsReadApartFromItsOrganiser()
        {
            var forme = new CongresFormeData();
            forme.Noms[0].Libelle = "Société de linguistique";
            forme.Congres.Libelle = "Congrès international";
            forme.Congres.Qualificatifs.Add(Q(2, "Paris"));

            // The congress part is passed apart from the organiser's levels and is written after
            // them.
            var xml = AuteurFormeXml.CollectiviteToXml(forme, forme.Congres);
            // Traced: the organiser level, then the congress name with its place qualifier in
            // parentheses.
            Assert.Equal("Société de linguistique. Congrès international (Paris)", FormeXml.FormeNormeeCongres(xml, false));

            var back = AuteurFormeXml.CongresFromXml(new CongresFormeData(), xml);
            Assert.Equal("Congrès international", back.Congres.Libelle);
            Assert.Equal("Société de linguistique", back.Noms[0].Libelle);
            // The congress name is not counted among the organiser levels, which still number
            // four.
            Assert.Equal(4, back.Noms.Count);
        }

        [Fact]
        public void FormsToSaveAreRankedWithinTheirType()
        {
            var data = new MatiereFormesData { FormeAutoriteWelnolia = new PersonneFormeData() };
            data.FormesRejeteesWelnolia.Add(new PersonneFormeData());
            data.FormesRejeteesWelnolia.Add(new PersonneFormeData());
            data.FormesParallelesWelnolia.Add(new PersonneFormeData());

            var formes = AuteurFormeXml.FormesWelnolia(data);
            // Each string is type/rank. Rank restarts at 1 within each type, so the two rejected
            // forms are 2/1 and 2/2 while the authority and parallel forms are each first of their
            // type.
            Assert.Equal(new[] { "1/1", "2/1", "2/2", "3/1" }, formes.Select(f => f.IdTypeForme + "/" + f.Rang));
        }

        [Fact]
        public void MergeConflictsSeparateBlockingErrorsFromWarnings()
        {
            // With the two counts equal and only the third flag set, no conflict is reported.
            Assert.Empty(AuteurDomainService.MergeConflicts(false, false, true, false, false, false, false, false, 3, 3, false));
            // Conflicts come back in one list, the blocking error ahead of the four warnings and
            // in a fixed order.
            var conflicts = AuteurDomainService.MergeConflicts(false, false, true, true, true, true, true, false, 4, 2, true);
            Assert.Equal(new[] { MergeConflict.DoubleObvolioError, MergeConflict.DoubleFormeAutoritéWarning, MergeConflict.SimpleMatièreWarning,
                MergeConflict.TropDeweyWarning, MergeConflict.DoubleOeuvreWarning }, conflicts);
        }

        /// <summary>
        /// Cases traced: with no last segment the sequence start is returned. Otherwise the value
        /// after the last is returned, so 978271234 gives 978271235. A last value equal to the
        /// sequence end gives null, as the range is used up. A last value just below the sequence
        /// gives the sequence start.
        /// </summary>
        [Theory]
        [InlineData("", "978271230", "978271239", "978271230")]
        [InlineData("978271234", "978271230", "978271239", "978271235")]
        [InlineData("978271239", "978271230", "978271239", null)]
        [InlineData("978209999", "978210000", "978210999", "978210000")]
        public void NextSegmentFollowsTheLastAttributedWithinTheSequence(string dernier, string debut, string fin, string expected)
        {
            Assert.Equal(expected, MarqueDomainService.NextSegment(dernier, debut, fin));
        }

        [Fact]
        public void IsbnsAreHyphenatedAsTheirSegmentShows()
        {
            // A single known segment, with hyphens between its parts.
            var segments = new[] { "978-2-7654" };
            // The ISBN-13 is cut as its segment shows, then into item and check digit. The ISBN-10
            // takes the same cut without the 978 prefix and keeps its X check digit.
            Assert.Equal("978-2-7654-1234-5", MarqueService.FormatIsbn13("9782765412345", segments));
            Assert.Equal("2-7654-1234-X", MarqueService.FormatIsbn10("276541234X", segments));
            // A 979 number, which the given segment doesn't cover, comes back unhyphenated.
            Assert.Equal("9791234567896", MarqueService.FormatIsbn13("9791234567896", segments));
            // Prefixes lists each leading part of the input, from four digits up to the whole.
            Assert.Equal(new[] { "9782", "97827", "978276", "9782765" }, MarqueService.Prefixes("9782765"));
        }

        [Fact]
        public void MarketingInclusionsLoseToExclusions()
        {
            // Traced: 1 is only included and maps to true. 2 is included twice and also excluded,
            // and exclusion wins. 3 is only excluded. Duplicates collapse to one key.
            var pairs = SocieteDomainService.InclureExclure(new[] { 1, 2, 2 }, new[] { 2, 3 });
            Assert.Equal(new[] { "1:True", "2:False", "3:False" }, pairs.Select(kv => kv.Key + ":" + kv.Value).OrderBy(s => s));
            // A freshly built reference finds its entry, so references compare by value. Brand 1,
            // present in both lists, maps to false, and the result has two entries.
            var heritages = SocieteDomainService.Heritages(new[] { EntiteReference.NewForMarque(1) }, new[] { EntiteReference.NewForMarque(1), EntiteReference.NewForMarque(2) });
            Assert.False(heritages[EntiteReference.NewForMarque(1)]);
            Assert.Equal(2, heritages.Count);
        }

        [Fact]
        public void DeletionImpactIsEmptyOnlyWhenNothingRefersToTheEntity()
        {
            // Entries with a zero count are left out, so a text that names nothing is empty.
            Assert.Equal("", ContactDomainService.ImpactText(new Dictionary<string, int> { { "marque(s)", 0 } }));
            Assert.Equal("2 marque(s)", ContactDomainService.ImpactText(new Dictionary<string, int> { { "marque(s)", 2 }, { "série(s)", 0 } }));
        }

        [Fact]
        public void LikePatternTakesTypedWildcardsAndEscapesSqlOnes()
        {
            // Blank input gives no pattern at all.
            Assert.Null(SocieteService.LikePattern("  "));
            // Traced: the text is trimmed and wrapped in %, and the typed * becomes %. The SQL
            // wildcards _ and % are bracketed so they match literally.
            Assert.Equal("%Galli%mard[_]50[%]%", SocieteService.LikePattern(" Galli*mard_50% "));
        }
    }
}
