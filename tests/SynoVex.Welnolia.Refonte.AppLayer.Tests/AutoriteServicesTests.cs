using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.Search;
using Xunit;
using OeuvreMergeConflict = SynoVex.Welnolia.Refonte.Constants.Oeuvre.MergeConflict;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The rules of the subject, work, series and ObvoLio services that need no database.</summary>
    public class AutoriteServicesTests
    {
        /// <summary>A subject form the user edits is stored as the XML the data layer reads back, subdivisions included.</summary>
        [Fact]
        public void EditedSubjectFormIsStoredAsTheDataLayerReadsIt()
        {
            var forme = new MatiereFormeNomCommunData(null, 1) { ElementEntree = "Guerre mondiale", DateDebut = "1939", DateFin = "1945", Qualificatif = "histoire" };
            forme.Subdivisions.Add(new SubdivisionData { IdCategorie = Categorie.IdNomGeographique, Libelle = "France" });
            forme.Subdivisions.Add(new SubdivisionData { IdCategorie = Categorie.IdNomCommun, Libelle = "Histoire" });

            var xml = MatiereFormeXml.ToXml(forme);
            var subdivision = MatiereFormeXml.SubdivisionToXml(forme.Subdivisions);
            Assert.Equal("Guerre mondiale (1939-1945, histoire) -- France -- Histoire", FormeXml.FormeNormeeNomCommun(xml, subdivision));

            var relue = (MatiereFormeNomCommunData)MatiereFormeXml.FromXml(Categorie.IdNomCommun, 7, 1, xml, subdivision);
            Assert.Equal(new[] { "Guerre mondiale", "1939", "1945", "histoire" }, new[] { relue.ElementEntree, relue.DateDebut, relue.DateFin, relue.Qualificatif });
            Assert.Equal("Guerre mondiale (1939-1945, histoire)", relue.LibelleTete);
            Assert.Equal(new[] { "4:France", "1:Histoire" }, relue.Subdivisions.Select(s => s.IdCategorie + ":" + s.Libelle));
            Assert.Equal(7, relue.Id);
        }

        [Fact]
        public void PersonAndBodyFormsKeepTheirPartsThroughTheModel()
        {
            var personne = new MatiereFormePersonneData(null, 1) { NomDirect = "Louis", NumerotationNomDirect = "XIV" };
            personne.Qualificatifs.Add(new FormeCommunQualificatif { IdTypeQualificatif = 3, Texte = "roi de France" });
            var personneXml = MatiereFormeXml.ToXml(personne);
            Assert.Equal("Louis XIV (roi de France)", FormeXml.FormeNormeePersonne(personneXml));
            var personneRelue = (MatiereFormePersonneData)MatiereFormeXml.FromXml(Categorie.IdNomPersonne, 1, 1, personneXml, null);
            Assert.Equal("XIV", personneRelue.NumerotationNomDirect);
            Assert.Equal(3, personneRelue.Qualificatifs.Single().IdTypeQualificatif);

            var collectivite = new MatiereFormeCollectiviteData(null, 1);
            collectivite.Noms[0].Article = "La";
            collectivite.Noms[0].MaintienArticle = false;
            collectivite.Noms[0].Libelle = "Poste";
            collectivite.Noms[1].Visible = false;
            collectivite.Noms[1].Libelle = "Direction";
            collectivite.Noms[2].Libelle = "Service courrier";
            var collectiviteXml = MatiereFormeXml.ToXml(collectivite);
            Assert.Equal("Poste. Service courrier", FormeXml.FormeNormeeCollectivite(collectiviteXml));
            var collectiviteRelue = (MatiereFormeCollectiviteData)MatiereFormeXml.FromXml(Categorie.IdCollectivite, 1, 1, collectiviteXml, null);
            Assert.Equal(new[] { "La", "", "" }, collectiviteRelue.Noms.Take(3).Select(n => n.Article));
            Assert.False(collectiviteRelue.Noms[0].MaintienArticle);
            Assert.False(collectiviteRelue.Noms[1].Visible);
            Assert.Equal(4, collectiviteRelue.Noms.Count);
        }

        [Fact]
        public void SearchResultsAreSortedByEachKeyThenPaged()
        {
            var rows = new List<Tuple<string, int>> { Tuple.Create("b", 1), Tuple.Create("a", 2), Tuple.Create("b", 3), Tuple.Create("c", 0) };
            var sort = new[] { SortParam.New(DayOfWeek.Monday, true), SortParam.New(DayOfWeek.Tuesday) };
            Func<DayOfWeek, Func<Tuple<string, int>, object>> key = k => k == DayOfWeek.Monday ? (Func<Tuple<string, int>, object>)(r => r.Item1) : r => r.Item2;

            var page = MatiereService.SortAndPage(rows, sort, key, 1, 2);

            Assert.Equal(4, page.TotalCount);
            Assert.Equal(1, page.From);
            Assert.Equal(new[] { 1, 3 }, page.Rows.Select(r => r.Item2));
            Assert.Equal(3, MatiereService.SortAndPage(rows, sort, key, 1, -1).Rows.Count);
        }

        [Theory]
        [InlineData("2024-03-10 23:59", true)]
        [InlineData("2024-03-11 00:00", false)]
        [InlineData("2024-03-08 12:00", false)]
        public void ManagementCriteriaTakeWholeDays(string quandCreation, bool trouve)
        {
            var gestion = new GestionQuery { CreationDe = new DateTime(2024, 3, 9, 15, 0, 0), CreationA = new DateTime(2024, 3, 10, 8, 0, 0) };
            gestion.EtatCollection.Add(Constants.Global.Etat.Valide);

            Assert.Equal(trouve, MatiereService.GestionMatches(gestion, DateTime.Parse(quandCreation), 1, null, null, 4, 1));
            Assert.False(MatiereService.GestionMatches(gestion, new DateTime(2024, 3, 10), 1, null, null, 1, 1));
        }

        [Fact]
        public void SearchTextIsFoundAnywhereWithoutCaseOrAccentsAndItsSqlWildcardsAreLiteral()
        {
            Assert.Equal("%50[%] [_][[]x]%%", MatiereService.LikePattern(" 50% _[x]* "));
            Assert.True(MatiereService.TextMatches("Énergie solaire", "energie*"));
            Assert.False(MatiereService.TextMatches(null, "energie"));
            Assert.True(MatiereService.TextMatches(null, " "));
        }

        [Fact]
        public void SubjectMergeIsRefusedOrWarnedAsTheClientShowsIt()
        {
            var cible = new MatiereConflit { Id = 1, IdCategorie = Categorie.IdNomPersonne, IdNotice = "12345678", HasFormeAutorite = true, HasAuteur = true };
            var source = new MatiereConflit { Id = 2, IdCategorie = Categorie.IdNomPersonne, HasFormeAutorite = true, IdTypeEmploi = 1 };
            var errors = new List<byte>();
            var warnings = new List<byte>();
            MatiereDomainService.MergeConflicts(cible, source, errors, warnings);
            Assert.Empty(errors);
            Assert.Equal(new[] { MergeConflict.DoubleFormeAutoritéWarning, MergeConflict.SimpleAuteurWarning, MergeConflict.TypeEmploi }, warnings);

            source.IdNotice = "87654321";
            source.IdCategorie = Categorie.IdCollectivite;
            errors.Clear();
            MatiereDomainService.MergeConflicts(cible, source, errors, new List<byte>());
            Assert.Equal(new[] { MergeConflict.CategorieDifférenteError, MergeConflict.DoubleObvolioError }, errors);
        }

        [Fact]
        public void WorkMergeComparesContributionsAndIdenticalWorks()
        {
            var a = new OeuvreDomainService.Comparaison { Id = 1, Contributions = { Tuple.Create(10, (short)1), Tuple.Create(11, (short)2) } };
            var b = new OeuvreDomainService.Comparaison { Id = 2, Contributions = { Tuple.Create(11, (short)2), Tuple.Create(10, (short)1) } };
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.ContributionsDifferentOrderWarning) }, Conflicts(a, b).Item2);

            b.Contributions.Add(Tuple.Create(12, (short)1));
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.ContributionsDoNotMatchError) }, Conflicts(a, b).Item1);

            b.Contributions.Clear();
            a.IdIdentique = 5;
            b.IdIdentique = 6;
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.HasOeuvreIdentiqueError) }, Conflicts(a, b).Item1);
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.NoContributionsWarning) }, Conflicts(a, b).Item2);
            b.IdIdentique = null;
            Assert.Empty(Conflicts(a, b).Item1);
        }

        /// <summary>Errors and warnings by name (Mono's enum comparer is unreliable in xunit's collection asserts).</summary>
        private static Tuple<List<string>, List<string>> Conflicts(OeuvreDomainService.Comparaison a, OeuvreDomainService.Comparaison b)
        {
            var errors = new List<OeuvreMergeConflict>();
            var warnings = new List<OeuvreMergeConflict>();
            OeuvreDomainService.MergeConflicts(a, b, errors, warnings);
            return Tuple.Create(errors.Select(c => c.ToString()).ToList(), warnings.Select(c => c.ToString()).ToList());
        }

        [Fact]
        public void CollectionLevelsCountTheLongestChainAndStopAtLoops()
        {
            var parents = new Dictionary<int, int[]> { { 1, new[] { 2, 4 } }, { 2, new[] { 3 } }, { 3, new[] { 1 } }, { 4, new int[0] } };
            Func<int, IEnumerable<int>> suivants = id => parents.TryGetValue(id, out var p) ? p : new int[0];

            Assert.Equal(2, SerieDomainService.Profondeur(1, suivants));
            Assert.Equal(0, SerieDomainService.Profondeur(4, suivants));
        }

        [Theory]
        [InlineData("Hugo, Victor (1802-1885)", "hugo, victor (1802-1885)", 100)]
        [InlineData("Éluard, Paul", "Eluard, Paul", 100)]
        [InlineData("Hugo, Victor (1802-1885)", "Hugo, Adèle", 50)]
        [InlineData("Hugo, Victor", "Victor Hugo", 0)]
        public void MatchingCandidatesAreScoredOnTheirForm(string forme, string candidat, int score)
        {
            Assert.Equal(score, ObvoLioService.Score(forme, candidat));
        }
    }
}
