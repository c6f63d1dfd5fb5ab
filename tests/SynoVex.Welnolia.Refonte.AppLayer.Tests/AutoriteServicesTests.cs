/*
 * Tests rules of the subject, work, series and ObvoLio services, and the merge and delete steps of
 * the author, work and series domain services, all without a database. Form tests write a model to
 * XML, render it with the data layer's FormeXml and read it back. Search tests call the static
 * sorting, paging, date and text helpers, and conflict tests compare the lists of errors and
 * warnings. Merge and delete tests build entity graphs, attach some to a LINQ to SQL context and
 * check the reassigned keys and the context's change set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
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
            // An entry element with a date range and qualifier, plus one geographic and one common
            // subdivision.
            var forme = new MatiereFormeNomCommunData(null, 1) { ElementEntree = "Guerre mondiale", DateDebut = "1939", DateFin = "1945", Qualificatif = "histoire" };
            forme.Subdivisions.Add(new SubdivisionData { IdCategorie = Categorie.IdNomGeographique, Libelle = "France" });
            forme.Subdivisions.Add(new SubdivisionData { IdCategorie = Categorie.IdNomCommun, Libelle = "Histoire" });

            var xml = MatiereFormeXml.ToXml(forme);
            // Subdivisions go into XML of their own, which the renderer and the reader take next
            // to the form.
            var subdivision = MatiereFormeXml.SubdivisionToXml(forme.Subdivisions);
            // Traced: the dates, joined by a hyphen, and the qualifier, after a comma, go in
            // parentheses after the entry. Each subdivision follows after " -- ".
            Assert.Equal("Guerre mondiale (1939-1945, histoire) -- France -- Histoire", FormeXml.FormeNormeeNomCommun(xml, subdivision));

            // The id passed to FromXml, 7, becomes the form's Id.
            var relue = (MatiereFormeNomCommunData)MatiereFormeXml.FromXml(Categorie.IdNomCommun, 7, 1, xml, subdivision);
            Assert.Equal(new[] { "Guerre mondiale", "1939", "1945", "histoire" }, new[] { relue.ElementEntree, relue.DateDebut, relue.DateFin, relue.Qualificatif });
            // LibelleTete is the heading without its subdivisions.
            Assert.Equal("Guerre mondiale (1939-1945, histoire)", relue.LibelleTete);
            // Subdivisions come back in stored order with their categories, here 4 for the
            // geographic name and 1 for the common one.
            Assert.Equal(new[] { "4:France", "1:Histoire" }, relue.Subdivisions.Select(s => s.IdCategorie + ":" + s.Libelle));
            Assert.Equal(7, relue.Id);
        }

        [Fact]
        public void PersonAndBodyFormsKeepTheirPartsThroughTheModel()
        {
            var personne = new MatiereFormePersonneData(null, 1) { NomDirect = "Louis", NumerotationNomDirect = "XIV" };
            personne.Qualificatifs.Add(new FormeCommunQualificatif { IdTypeQualificatif = 3, Texte = "roi de France" });
            var personneXml = MatiereFormeXml.ToXml(personne);
            // The direct name, its numbering, then the qualifier in parentheses.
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
            // Traced: the first level loses its article because MaintienArticle is false, and the
            // hidden second level is skipped.
            Assert.Equal("Poste. Service courrier", FormeXml.FormeNormeeCollectivite(collectiviteXml));
            var collectiviteRelue = (MatiereFormeCollectiviteData)MatiereFormeXml.FromXml(Categorie.IdCollectivite, 1, 1, collectiviteXml, null);
            // Levels with no article read back as empty strings, and the model holds four levels.
            Assert.Equal(new[] { "La", "", "" }, collectiviteRelue.Noms.Take(3).Select(n => n.Article));
            Assert.False(collectiviteRelue.Noms[0].MaintienArticle);
            Assert.False(collectiviteRelue.Noms[1].Visible);
            Assert.Equal(4, collectiviteRelue.Noms.Count);
        }

        [Fact]
        public void SearchResultsAreSortedByEachKeyThenPaged()
        {
            var rows = new List<Tuple<string, int>> { Tuple.Create("b", 1), Tuple.Create("a", 2), Tuple.Create("b", 3), Tuple.Create("c", 0) };
            // DayOfWeek only supplies two enum values to name the sort keys. The key function maps
            // the first to the text and the second to the number.
            var sort = new[] { SortParam.New(DayOfWeek.Monday, true), SortParam.New(DayOfWeek.Tuesday) };
            Func<DayOfWeek, Func<Tuple<string, int>, object>> key = k => k == DayOfWeek.Monday ? (Func<Tuple<string, int>, object>)(r => r.Item1) : r => r.Item2;

            // From 1, count 2. Traced: either direction of the text sort puts one row at index 0.
            // The two "b" rows come next, tied on the text and ordered by number as 1 then 3, so
            // skipping one row gives that page.
            var page = MatiereService.SortAndPage(rows, sort, key, 1, 2);

            // TotalCount counts all rows before paging.
            Assert.Equal(4, page.TotalCount);
            Assert.Equal(1, page.From);
            Assert.Equal(new[] { 1, 3 }, page.Rows.Select(r => r.Item2));
            // A negative count returns every row from From on: 4 rows minus the 1 skipped.
            Assert.Equal(3, MatiereService.SortAndPage(rows, sort, key, 1, -1).Rows.Count);
        }

        [Theory]
        [InlineData("2024-03-10 23:59", true)]
        [InlineData("2024-03-11 00:00", false)]
        [InlineData("2024-03-08 12:00", false)]
        public void ManagementCriteriaTakeWholeDays(string quandCreation, bool trouve)
        {
            // The range starts and ends mid-day, and the cases show the times are dropped, so both
            // whole days count. A time late on the end day is found. Midnight after it, or a time
            // the day before the start, is not.
            var gestion = new GestionQuery { CreationDe = new DateTime(2024, 3, 9, 15, 0, 0), CreationA = new DateTime(2024, 3, 10, 8, 0, 0) };
            // Only records in the Valide state are wanted.
            gestion.EtatCollection.Add(Constants.Global.Etat.Valide);

            Assert.Equal(trouve, MatiereService.GestionMatches(gestion, DateTime.Parse(quandCreation), 1, null, null, 4, 1));
            // This call differs in the argument before last, 1 instead of 4, and is refused though
            // its creation time lies in the range.
            Assert.False(MatiereService.GestionMatches(gestion, new DateTime(2024, 3, 10), 1, null, null, 1, 1));
        }

        [Fact]
        public void SearchTextIsFoundAnywhereWithoutCaseOrAccentsAndItsSqlWildcardsAreLiteral()
        {
            // Traced: the text is trimmed and wrapped in %. A literal %, _ or [ is bracketed, ] is
            // left as it is, and the typed * becomes %.
            Assert.Equal("%50[%] [_][[]x]%%", MatiereService.LikePattern(" 50% _[x]* "));
            // Case and accents are ignored, and * lets any text follow.
            Assert.True(MatiereService.TextMatches("Énergie solaire", "energie*"));
            // With no text, a non-blank search fails, while a blank search matches anything, null
            // included.
            Assert.False(MatiereService.TextMatches(null, "energie"));
            Assert.True(MatiereService.TextMatches(null, " "));
        }

        [Fact]
        public void SubjectMergeIsRefusedOrWarnedAsTheClientShowsIt()
        {
            // Same category, and only the target has an IdNotice. Both have an authority form,
            // only the target has an author, and only the source has a use type.
            var cible = new MatiereConflit { Id = 1, IdCategorie = Categorie.IdNomPersonne, IdNotice = "12345678", HasFormeAutorite = true, HasAuteur = true };
            var source = new MatiereConflit { Id = 2, IdCategorie = Categorie.IdNomPersonne, HasFormeAutorite = true, IdTypeEmploi = 1 };
            var errors = new List<byte>();
            var warnings = new List<byte>();
            MatiereDomainService.MergeConflicts(cible, source, errors, warnings);
            Assert.Empty(errors);
            // Nothing here blocks the merge, and the three warnings come in this order.
            Assert.Equal(new[] { MergeConflict.DoubleFormeAutoritéWarning, MergeConflict.SimpleAuteurWarning, MergeConflict.TypeEmploi }, warnings);

            // With an IdNotice on both sides and different categories, both blocking errors
            // appear, the category error first.
            source.IdNotice = "87654321";
            source.IdCategorie = Categorie.IdCollectivite;
            errors.Clear();
            MatiereDomainService.MergeConflicts(cible, source, errors, new List<byte>());
            Assert.Equal(new[] { MergeConflict.CategorieDifférenteError, MergeConflict.DoubleObvolioError }, errors);
        }

        [Fact]
        public void WorkMergeComparesContributionsAndIdenticalWorks()
        {
            // The two works hold the same two contributions in opposite order.
            var a = new OeuvreDomainService.Comparaison { Id = 1, Contributions = { Tuple.Create(10, (short)1), Tuple.Create(11, (short)2) } };
            var b = new OeuvreDomainService.Comparaison { Id = 2, Contributions = { Tuple.Create(11, (short)2), Tuple.Create(10, (short)1) } };
            // The same set in a different order is only a warning.
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.ContributionsDifferentOrderWarning) }, Conflicts(a, b).Item2);

            b.Contributions.Add(Tuple.Create(12, (short)1));
            // A contribution present on one side only blocks the merge.
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.ContributionsDoNotMatchError) }, Conflicts(a, b).Item1);

            b.Contributions.Clear();
            // b now has no contributions, and each work names a different identical work.
            a.IdIdentique = 5;
            b.IdIdentique = 6;
            // Two different identical works block the merge, and one side having no contributions
            // is only a warning.
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.HasOeuvreIdentiqueError) }, Conflicts(a, b).Item1);
            Assert.Equal(new[] { nameof(OeuvreMergeConflict.NoContributionsWarning) }, Conflicts(a, b).Item2);
            b.IdIdentique = null;
            // With only one side linked to an identical work, nothing blocks.
            Assert.Empty(Conflicts(a, b).Item1);
        }

        /// <summary>Errors and warnings by name (Mono's enum comparer is unreliable in xunit's collection asserts).</summary>
        private static Tuple<List<string>, List<string>> Conflicts(OeuvreDomainService.Comparaison a, OeuvreDomainService.Comparaison b)
        {
            // New lists on each call, so conflicts from one assertion can't carry into the next.
            var errors = new List<OeuvreMergeConflict>();
            var warnings = new List<OeuvreMergeConflict>();
            OeuvreDomainService.MergeConflicts(a, b, errors, warnings);
            return Tuple.Create(errors.Select(c => c.ToString()).ToList(), warnings.Select(c => c.ToString()).ToList());
        }

        [Fact]
        public void CollectionLevelsCountTheLongestChainAndStopAtLoops()
        {
            // 1 leads to 2 and 4, 2 leads to 3, and 3 leads back to 1, closing a loop; 4 leads
            // nowhere.
            var parents = new Dictionary<int, int[]> { { 1, new[] { 2, 4 } }, { 2, new[] { 3 } }, { 3, new[] { 1 } }, { 4, new int[0] } };
            Func<int, IEnumerable<int>> suivants = id => parents.TryGetValue(id, out var p) ? p : new int[0];

            // Traced: the longest chain from 1 is 1, 2, 3, two steps, and the step from 3 back to
            // 1 is not followed. A node with no followers has depth 0.
            Assert.Equal(2, SerieDomainService.Profondeur(1, suivants));
            Assert.Equal(0, SerieDomainService.Profondeur(4, suivants));
        }

        /// <summary>
        /// The four cases differ only in case, only in accents, in the given name with the same
        /// surname, and in word order. The first two score 100, the third 50 and the last 0.
        /// </summary>
        [Theory]
        [InlineData("Hugo, Victor (1802-1885)", "hugo, victor (1802-1885)", 100)]
        [InlineData("Éluard, Paul", "Eluard, Paul", 100)]
        [InlineData("Hugo, Victor (1802-1885)", "Hugo, Adèle", 50)]
        [InlineData("Hugo, Victor", "Victor Hugo", 0)]
        public void MatchingCandidatesAreScoredOnTheirForm(string forme, string candidat, int score)
        {
            Assert.Equal(score, ObvoLioService.Score(forme, candidat));
        }

        /// <summary>
        /// Deferred loading is off, so associations hold only what the test built. Changes are read
        /// with GetChangeSet and never submitted.
        /// </summary>
        private static RefonteDataContext Rdc() => new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };

        /// <summary>
        /// Adding the link to the author's set makes it that author's link, and it is returned so a
        /// test can keep hold of it.
        /// </summary>
        private static Oeuvre_LiaisonAuteur Lien(Auteur_Auteur auteur, int idOeuvre, short idCodeContribution)
        {
            var l = new Oeuvre_LiaisonAuteur { IdOeuvre = idOeuvre, IdCodeContribution = idCodeContribution };
            auteur.Oeuvre_LiaisonAuteur.Add(l);
            return l;
        }

        /// <summary>The compare screen sends the two work lists in the record id sets (AuteurCompareMergeViewModel.MySave).</summary>
        [Fact]
        public void WorksMovedBetweenTwoAuthorsFollowTheListsTheClientSends()
        {
            var a = new Auteur_Auteur { Id = 1 };
            var o = new Auteur_Auteur { Id = 2 };
            // Work 10 is on both authors with different contribution codes. Work 11 is only on a;
            // works 12 and 13 are only on o.
            Lien(a, 10, 70);
            Lien(o, 10, 1);
            Lien(a, 11, 70);
            Lien(o, 12, 70);
            Lien(o, 13, 70);
            var merge = AuteurMerge.ServerCreate(1, 2);
            // The work lists match the links as built, while the record lists place 12 with a and
            // 11 with o.
            merge.ThisIdsOeuvre = new List<int> { 10, 11 };
            merge.OtherIdsOeuvre = new List<int> { 10, 12, 13 };
            merge.ThisIdsEnregistrement = new List<int> { 10, 12 };
            merge.OtherIdsEnregistrement = new List<int> { 10, 13, 11 };

            AuteurDomainService.MoveOeuvres(merge, a, o);

            // Traced: the result follows the record lists. Link 11 moves from a to o and link 12
            // from o to a, each with its contribution code. Work 10, on both record lists, keeps
            // each author's own link.
            Assert.Equal(new[] { "10:70", "12:70" }, a.Oeuvre_LiaisonAuteur.Select(l => l.IdOeuvre + ":" + l.IdCodeContribution).OrderBy(x => x));
            Assert.Equal(new[] { "10:1", "11:70", "13:70" }, o.Oeuvre_LiaisonAuteur.Select(l => l.IdOeuvre + ":" + l.IdCodeContribution).OrderBy(x => x));
            // Moved links take the receiving author's id.
            Assert.All(o.Oeuvre_LiaisonAuteur, l => Assert.Equal(2, l.IdAuteur));
        }

        [Fact]
        public void MergedRecordsKeepTheirAuthorFormsAndTitlesOnTheTargetWork()
        {
            var source = new Oeuvre_Oeuvre { Id = 1, IdCategorie = 1 };
            var cible = new Oeuvre_Oeuvre { Id = 2, IdCategorie = 1 };
            // Link 10 on the source and link 20 on the target both name author 5 with contribution
            // code 70. Link 11 has no link with its author and code on the target.
            var lienSource = new Oeuvre_LiaisonAuteur { Id = 10, IdAuteur = 5, IdCodeContribution = 70, Rang = 1 };
            var autre = new Oeuvre_LiaisonAuteur { Id = 11, IdAuteur = 6, IdCodeContribution = 1, Rang = 2 };
            var lienCible = new Oeuvre_LiaisonAuteur { Id = 20, IdAuteur = 5, IdCodeContribution = 70, Rang = 1 };
            source.Oeuvre_LiaisonAuteur.Add(lienSource);
            source.Oeuvre_LiaisonAuteur.Add(autre);
            cible.Oeuvre_LiaisonAuteur.Add(lienCible);
            // Record 100 hangs on links 10 and 11 and has a title row. Record 101 hangs on link 10
            // and has its own title row.
            lienSource.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdEnregistrement = 100, FormeNominale = "V. H.", Privilege = true });
            lienSource.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdEnregistrement = 101, FormeNominale = "Hugo" });
            autre.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdEnregistrement = 100 });
            var titre = new XElement("titre", "Les Misérables, tome 3");
            source.Enregistrement_TitreMentionNumerotation.Add(new Enregistrement_TitreMentionNumerotation { IdEnregistrement = 100, Titre = titre, Numerotation = "3", Significatif = true });
            source.Enregistrement_TitreMentionNumerotation.Add(new Enregistrement_TitreMentionNumerotation { IdEnregistrement = 101, Numerotation = "" });
            var rdc = Rdc();
            rdc.Oeuvre_Oeuvre.Attach(source);
            rdc.Oeuvre_Oeuvre.Attach(cible);

            // The predicate picks the records to move, only 100 here.
            OeuvreDomainService.MoveLignesEnregistrement(source, cible, id => id == 100, rdc);

            var changes = rdc.GetChangeSet();
            // One author row is inserted: record 100 on link 20, keeping its nominal form and
            // privilege. Record 100's row on link 11 is neither copied nor deleted.
            var auteur = changes.Inserts.OfType<Enregistrement_LiaisonAuteur>().Single();
            Assert.Equal(new object[] { 100, 20, "V. H.", true }, new object[] { auteur.IdEnregistrement, auteur.IdLiaisonAuteur, auteur.FormeNominale, auteur.Privilege });
            var ligne = changes.Inserts.OfType<Enregistrement_TitreMentionNumerotation>().Single();
            // The title row goes to work 2 with its title, numbering and significant flag.
            Assert.Equal(new object[] { 100, 2, titre, "3", true }, new object[] { ligne.IdEnregistrement, ligne.IdOeuvre, ligne.Titre, ligne.Numerotation, ligne.Significatif });
            // Only record 100's source rows are deleted; record 101 is left as it was.
            Assert.Equal(new[] { "Enregistrement_LiaisonAuteur 100:10", "Enregistrement_TitreMentionNumerotation 100:1" },
                changes.Deletes.Select(d => d.GetType().Name + " " + (d is Enregistrement_LiaisonAuteur el ? el.IdEnregistrement + ":" + el.IdLiaisonAuteur : ((Enregistrement_TitreMentionNumerotation)d).IdEnregistrement + ":" + ((Enregistrement_TitreMentionNumerotation)d).IdOeuvre)).OrderBy(x => x));
        }

        [Fact]
        public void ReplacingTheIdenticalWorkChangesTheWorksLinkRowInPlace()
        {
            var rdc = Rdc();
            var lien = new Oeuvre_LiaisonIdentique { IdOeuvre = 1, IdOeuvreLie = 2 };
            rdc.Oeuvre_LiaisonIdentique.Attach(lien);
            // Work 1 is this link's IdOeuvre, so the row is kept and only its IdOeuvreLie changes
            // to 3.
            OeuvreDomainService.UpdateOeuvreIdentique(1, 3, new[] { lien }, rdc);
            var changes = rdc.GetChangeSet();
            Assert.Equal(3, lien.IdOeuvreLie);
            Assert.Equal(new object[] { lien }, changes.Updates);
            Assert.Empty(changes.Inserts);
            Assert.Empty(changes.Deletes);

            rdc = Rdc();
            var inverse = new Oeuvre_LiaisonIdentique { IdOeuvre = 4, IdOeuvreLie = 1 };
            rdc.Oeuvre_LiaisonIdentique.Attach(inverse);
            // Here work 1 is the linked side instead. The change set holds a delete of that row
            // and an insert of a 1-to-3 row.
            OeuvreDomainService.UpdateOeuvreIdentique(1, 3, new[] { inverse }, rdc);
            changes = rdc.GetChangeSet();
            Assert.Equal("1:3", changes.Inserts.Cast<Oeuvre_LiaisonIdentique>().Select(l => l.IdOeuvre + ":" + l.IdOeuvreLie).Single());
            Assert.Same(inverse, changes.Deletes.Single());
        }

        [Fact]
        public void DeletingASeriesClearsTheSeriesSubjectsPointingToIt()
        {
            var serie = new Serie_Serie { Id = 5 };
            var matiere = new Matiere_Serie { Id = 8 };
            serie.Matiere_Serie.Add(matiere);
            var rdc = Rdc();
            rdc.Serie_Serie.Attach(serie);

            SerieDomainService.Delete(serie, rdc);

            var changes = rdc.GetChangeSet();
            // The subject series row is not deleted: its IdSerieLie is cleared, which the change
            // set records as an update.
            Assert.Null(matiere.IdSerieLie);
            Assert.Same(matiere, changes.Updates.Single());
            Assert.Same(serie, changes.Deletes.Single());
        }

        [Fact]
        public void AMergedPersonsOrBodysSubjectUniformTitlesAndExhibitionsGoToTheKeptOne()
        {
            // The absorbed person may serve as a subject and the kept one may not.
            var from = new Personne_Personne { Id = 1, IdEmploiMatiere = Constants.Global.EmploiMatiere.IdPeut };
            var to = new Personne_Personne { Id = 2, IdEmploiMatiere = Constants.Global.EmploiMatiere.IdNePeutPas };
            var matiere = new Matiere_AutoritePersonne { IdAutorite = 7, Personne_Personne = from };
            var titre = new TitreForme_TitreForme { Id = 3, Personne_Personne = from };
            // This graph is not attached, so the moves are read on the entities themselves.
            AuteurDomainService.MoveUsages(from, to, Rdc());
            // The subject authority passes to the kept person, and the absorbed person is left
            // without one.
            Assert.Same(matiere, to.Matiere_AutoritePersonne);
            Assert.Null(from.Matiere_AutoritePersonne);
            // Both rows take the kept person's id, and the kept person takes the absorbed one's
            // subject use.
            Assert.Equal(new object[] { 2, 2, Constants.Global.EmploiMatiere.IdPeut }, new object[] { matiere.IdPersonne, titre.IdPersonne, to.IdEmploiMatiere });

            var gone = new Collectivite_Collectivite { Id = 3 };
            var kept = new Collectivite_Collectivite { Id = 4 };
            var organisatrice = new TitreForme_LiaisonCollectiviteOrganisatrice { IdExposition = 9, RangCollectivite = 2 };
            gone.TitreForme_LiaisonCollectiviteOrganisatrice.Add(organisatrice);
            var accueil = new TitreForme_TitreForme { Id = 6, Collectivite_Collectivite = gone };
            var rdc = Rdc();
            rdc.Collectivite_Collectivite.Attach(gone);
            rdc.Collectivite_Collectivite.Attach(kept);
            AuteurDomainService.MoveUsages(gone, kept, rdc);
            var changes = rdc.GetChangeSet();
            // The hosting title's key is rewritten in place.
            Assert.Equal(4, accueil.IdCollectiviteAccueil);
            // The organiser link is not updated: a row with the same exhibition and rank is
            // inserted for the kept body and the old row deleted.
            Assert.Equal("9:4:2", changes.Inserts.OfType<TitreForme_LiaisonCollectiviteOrganisatrice>().Select(l => l.IdExposition + ":" + l.IdCollectivite + ":" + l.RangCollectivite).Single());
            Assert.Same(organisatrice, changes.Deletes.Single());
        }

        [Fact]
        public void DeletingAnAuthorThatIsAlsoASubjectKeepsItsPersonForTheSubject()
        {
            var personne = new Personne_Personne { Id = 1, IdEmploiMatiere = Constants.Global.EmploiMatiere.IdPeut };
            // The person is a subject authority as well as the author's person.
            new Matiere_AutoritePersonne { IdAutorite = 7, Personne_Personne = personne };
            var auteur = new Auteur_Auteur { Id = 3 };
            var lien = new Auteur_AuteurPersonne { Auteur_Auteur = auteur, Personne_Personne = personne };
            var rdc = Rdc();
            rdc.Auteur_Auteur.Attach(auteur);

            AuteurDomainService.Delete(auteur, rdc);

            var changes = rdc.GetChangeSet();
            // Deletes are ordered author first for the comparison. Only the author and its person
            // link are deleted, and the person itself stays.
            Assert.Equal(new object[] { auteur, lien }, changes.Deletes.OrderByDescending(d => d is Auteur_Auteur));
            // The person's subject use becomes IdPeutUniquement once no author refers to it.
            Assert.Equal(Constants.Global.EmploiMatiere.IdPeutUniquement, personne.IdEmploiMatiere);
        }

        /// <summary>The subject card edits a shared body's forms: its territory is the level the author card and the data layer read.</summary>
        [Fact]
        public void ABodysTerritoryIsTheSameLevelOnTheSubjectAndAuthorCards()
        {
            var forme = new MatiereFormeCollectiviteData(null, 1) { Territoire = "France" };
            forme.Noms[0].Libelle = "Ministère de la culture";
            // The territory is set through the subject model.
            var xml = MatiereFormeXml.ToXml(forme);
            Assert.Equal("France. Ministère de la culture", FormeXml.FormeNormeeCollectivite(xml));
            // Read by the author card's reader, the same XML gives the territory and first level.
            var auteur = AuteurFormeXml.CollectiviteFromXml(new CollectiviteFormeData(null, 1), xml);
            Assert.Equal(new[] { "France", "Ministère de la culture" }, new[] { auteur.Territoire, auteur.Noms[0].Libelle });

            // Written back by the author card and read by the subject model, the territory and
            // levels survive, the unused second level as an empty string.
            var relue = (MatiereFormeCollectiviteData)MatiereFormeXml.FromXml(Categorie.IdCollectivite, 1, 1, AuteurFormeXml.CollectiviteToXml(auteur), null);
            Assert.Equal(new[] { "France", "Ministère de la culture", "" }, new[] { relue.Territoire, relue.Noms[0].Libelle, relue.Noms[1].Libelle });
        }
    }
}
