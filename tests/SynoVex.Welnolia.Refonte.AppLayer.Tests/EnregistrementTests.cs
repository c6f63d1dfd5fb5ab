/*
 * Drives the record and ONIX import services through static entry points with hand-built entities.
 * Pure helpers are checked by their return values. Methods that write get a LINQ to SQL context
 * over a connection that is never opened, with existing rows attached first. GetChangeSet then
 * shows what they would insert or delete, while the attached entities show what they changed in
 * place. Oeuvre, LienSerie and Context build fixtures, and Row and Kind turn titles and flags into
 * short strings so one assertion compares several fields and their order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using Xunit;
using RedactionTitre = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_RedactionTitre;
using BlobEntry = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EanAttachment.BlobEntry;
using Cause = SynoVex.Welnolia.Refonte.DataContracts.Enregistrement.ModificationGroupeeRejet.CauseRejet;
using Condition = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.IsuValidation.ConditionManquante;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The record and ONIX-import services' own rules.</summary>
    public class EnregistrementTests
    {
        [Fact]
        public void PurgedMovementIsAbandonedAndACorrectedOneGoesBackToTheImport()
        {
            var purged = new ImportsFichiers_FichierONIXMouvement { IdEtat = FichierONIXEtatMouvement.EANPapier };
            // A purge wins over a rectified EAN: the movement is abandoned and its paper EAN
            // cleared, ignoring the rectified value.
            ImportONIXDomainService.Apply(purged, new MouvementAction(1) { Purge = true, EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.Abandonné, purged.IdEtat);
            Assert.Null(purged.EANPapier);

            var corrected = new ImportsFichiers_FichierONIXMouvement { IdEtat = FichierONIXEtatMouvement.EANPapier, IdClassement = FichierONIXClassement.NouveauRejet };
            // Without a purge the rectified EAN is stored, the movement goes back to NonTraité,
            // and its earlier classement is cleared.
            ImportONIXDomainService.Apply(corrected, new MouvementAction(1) { EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.NonTraité, corrected.IdEtat);
            Assert.Equal("9782070360024", corrected.EANPapier);
            Assert.Null(corrected.IdClassement);
        }

        [Fact]
        public void ImagesLoadUntilTheirTotalSizeReachesTheLimitButTheFirstAlwaysComes()
        {
            // Three images of 600 bytes each against a 1000-byte limit.
            var sizes = new Dictionary<int, int> { { 1, 600 }, { 2, 600 }, { 3, 600 } };
            // Loading stops once the total reaches the limit, but the image that crosses it is
            // kept: after image 1 the total of 600 is under 1000, so image 2 is read, and at 1200
            // image 3 is not; keys keep the input order.
            var loaded = EnregistrementService.TakeUntilTotalSize(new[] { 1, 2, 3 }, id => new byte[sizes[id]], 1000);
            Assert.Equal(new[] { 1, 2 }, loaded.Keys.ToArray());
            // A first image larger than the limit is still returned.
            Assert.Single(EnregistrementService.TakeUntilTotalSize(new[] { 3 }, id => new byte[sizes[id]], 10));
        }

        [Fact]
        public void EachEanListsItsLinkedBlobsThenTheDeliveredOnesNotLinkedYet()
        {
            var ean = new Enregistrement_EAN { Id = 7, EAN = "9782070360024", Type = "n" };
            // Linked blobs are keyed by the EAN row id and delivered ones by the EAN text.
            var linked = new[] { new BlobEntry { Id = 70, IdTable = 1 } }.ToLookup(_ => 7);
            var delivered = new[] { new BlobEntry { IdTable = 1 }, new BlobEntry { IdTable = 2 } }.ToLookup(_ => "9782070360024");
            // The delivered blob of table 1 is left out because a linked blob already covers table
            // 1; only table 2's delivered blob follows, with no id since it is not stored yet.
            var attachment = EnregistrementService.ToAttachments(new[] { ean }, linked, delivered).Single();
            Assert.Equal(new int?[] { 70, null }, attachment.Entries.Select(e => e.Id).ToArray());
            Assert.Equal(new[] { 1, 2 }, attachment.Entries.Select(e => e.IdTable).ToArray());
        }

        [Fact]
        public void ValidationListsWhatTheRecordLacks()
        {
            // With the eighth flag false and all others true, nothing is reported missing.
            Assert.Empty(EnregistrementDomainService.ConditionsManquantes(true, true, true, true, true, true, true, false, true));
            // A false third flag reports two conditions, in this order.
            Assert.Equal(new[] { Condition.PresenceEAN, Condition.ValidationOuAnnulationTitres },
                EnregistrementDomainService.ConditionsManquantes(true, true, false, true, true, true, true, true, true));
        }

        [Theory]
        [InlineData(2, 1, 1, 1, Cause.MultiMarchéFrançais)]
        [InlineData(1, 1, 2, 1, Cause.MultiDistributeur)]
        [InlineData(1, 1, 1, 0, Cause.PasDePrix)]
        [InlineData(1, 1, 1, 2, Cause.MultiPrix)]
        [InlineData(1, 1, 1, 1, null)]
        public void GroupedPriceChangeIsRefusedWhereThePriceIsNotOne(int marches, int eans, int distributions, int prix, Cause? expected)
        {
            // Every case modifies the price, and the counts choose the rejection. More than one
            // market, more than one distribution, no price and several prices are each tried with
            // the other counts at one. All counts at one give no rejection.
            var m = new ModificationGroupee { PrixTTCChange = Operation.Modify, PrixTTC = 12.5m };
            Assert.Equal(expected, EnregistrementDomainService.Rejet(m, marches, eans, distributions, prix, true));
        }

        [Fact]
        public void DeletionImpactSaysWhenTheRecordCannotGo()
        {
            // The same counts with the third one set to 1 make the impact text say the deletion is
            // impossible.
            Assert.DoesNotContain("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 0, 0, 0));
            Assert.Contains("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 1, 0, 0));
        }

        [Fact]
        public void ARecordInRedactionShowsTheAuthorsOfItsMainTitle()
        {
            // All three titles have rank 1: one opp, one plain and one content title.
            var titres = new[]
            {
                new Enregistrement_RedactionTitre { Id = 1, IsOpp = true, Rang = 1 }, new Enregistrement_RedactionTitre { Id = 2, Rang = 1 },
                new Enregistrement_RedactionTitre { Id = 3, IsContenu = true, Rang = 1 },
            };
            // The main title is the one that is neither opp nor content, here id 2.
            Assert.Equal(2, EnregistrementTitrailleFactory.IdTitrePrincipal(titres));
            // With no such title the result is 0.
            Assert.Equal(0, EnregistrementTitrailleFactory.IdTitrePrincipal(titres.Where(t => t.IsOpp)));
        }

        /// <summary>
        /// A work whose single author link takes its ids from the work id, so each fixture work
        /// shows one author in Row.
        /// </summary>
        private static Oeuvre_Oeuvre Oeuvre(int id, byte categorie = 1)
        {
            var oeuvre = new Oeuvre_Oeuvre { Id = id, IdCategorie = categorie, Titre = new XElement("ts", new XElement("t", new XElement("l", "Œuvre " + id))) };
            oeuvre.Oeuvre_LiaisonAuteur.Add(new Oeuvre_LiaisonAuteur { Id = id * 10, IdAuteur = id + 1, IdCodeContribution = 70, Rang = 1 });
            return oeuvre;
        }

        /// <summary>
        /// One letter per flag set, in work, periodical, product order, so assertions see whether
        /// the service cleared the other flags.
        /// </summary>
        private static string Kind(Enregistrement_Redaction r) => (r.IsOeuvre ? "O" : "") + (r.IsRevue ? "R" : "") + (r.IsProduit ? "P" : "");

        /// <summary>
        /// Null ids print as nothing, giving the double spaces in the expected strings; the count
        /// is of author links on the title.
        /// </summary>
        private static string Row(Enregistrement_RedactionTitre t) =>
            $"{t.IdEnregistrement} {(t.IsOpp ? "opp" : t.IsContenu ? "contenu" : "principal")}{(t.IsProduit ? " produit" : "")} nature {t.IdRedactionTitreNature} œuvre {t.IdOeuvre} série {t.IdSerieRevue} auteurs {t.Enregistrement_RedactionTitreLiaisonAuteur.Count}";

        [Fact]
        public void EachRechercheControleActionStartsTheIsusTitlesOfItsKind()
        {
            // Work 10 is a plain work and work 20 an OPP-category work, both found by id.
            var oeuvres = new[] { Oeuvre(10), Oeuvre(20, Constants.Oeuvre.Categorie.IdOPP) }.ToDictionary(o => o.Id);
            string[] Start(Action<Initialisation> action, out Enregistrement_Redaction redaction)
            {
                // Each call starts from a fresh initialisation for record 9 and a redaction
                // already flagged as periodical, so Kind shows what the service set and cleared.
                var init = Initialisation.ServerCreate(9);
                action(init);
                redaction = new Enregistrement_Redaction { IdEnregistrement = 9, IsRevue = true };
                // The fiche lookup returns null because none of these cases clones a record.
                return EnregistrementDomainService.TitresInitialisation(init, redaction, id => oeuvres[id], id => null).Select(t => Row(t) + " niveau " + t.IdNiveauCompletudeTitre).ToArray();
            }
            Enregistrement_Redaction r;
            // A new work gives one nature-1 main title at level 0, unlike the other cases at 255,
            // and flags the redaction as a work.
            Assert.Equal(new[] { "9 principal nature 1 œuvre  série  auteurs 0 niveau 0" }, Start(i => i.IsNewOeuvre = true, out r));
            Assert.Equal("O", Kind(r));
            Assert.Equal(new[] { "9 principal nature 3 œuvre  série  auteurs 0 niveau 255" }, Start(i => i.IsNewRevue = true, out r));
            Assert.Equal("R", Kind(r));
            // A new product gives a main title marked as product, still of nature 1.
            Assert.Equal(new[] { "9 principal produit nature 1 œuvre  série  auteurs 0 niveau 255" }, Start(i => i.IsNewProduit = true, out r));
            Assert.Equal("P", Kind(r));
            // A periodical series gives a nature-3 main title and a nature-1 opp title, both tied
            // to series 5.
            Assert.Equal(new[] { "9 principal nature 3 œuvre  série 5 auteurs 0 niveau 255", "9 opp nature 1 œuvre  série 5 auteurs 0 niveau 255" }, Start(i => i.IdSerieRevue = 5, out r));
            Assert.Equal("R", Kind(r));
            // Two existing works give the opp title first and then the main title, each carrying
            // its work's author.
            Assert.Equal(new[] { "9 opp nature 1 œuvre 20 série  auteurs 1 niveau 255", "9 principal nature 1 œuvre 10 série  auteurs 1 niveau 255" }, Start(i => { i.IdOeuvre = 10; i.IdOeuvreOpp = 20; }, out r));
            Assert.Equal("O", Kind(r));
        }

        [Fact]
        public void AnotherEditionCopiesTheRecordsTitlesAndAVolumeHasTheRecordsWorkAsSetTitle()
        {
            // Work 10 is a collective work including work 30 at rank 1, and record 4's editorial
            // root points to it.
            var oc = Oeuvre(10, Constants.Oeuvre.Categorie.IdOCT);
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(30), RangOeuvreLie = 1 };
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 4, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale { Oeuvre_Oeuvre = oc } };
            var redaction = new Enregistrement_Redaction { IdEnregistrement = 9 };
            var init = Initialisation.ServerCreate(9);
            init.IdEnregistrementClone = 4;
            init.CopierAutreÉdition = true;
            // The works lookup is null, so copying another edition must take works through the
            // record only; invoking it would throw.
            var titres = EnregistrementDomainService.TitresInitialisation(init, redaction, null, id => fiche);
            // The copy gives a main title on work 10 and a content title on its included work 30,
            // and the content title opens a new group.
            Assert.Equal(new[] { "9 principal nature 1 œuvre 10 série  auteurs 1", "9 contenu nature 1 œuvre 30 série  auteurs 1" }, titres.Select(Row));
            Assert.True(titres[1].NouveauGroupe);
            Assert.Null(redaction.IdEnregistrementCreerUnVolume);

            // Creating a volume turns the record's work into the opp title and leaves an empty
            // main title; the redaction keeps record 4 and is flagged as a work.
            init.CréerUnVolume = true;
            Assert.Equal(new[] { "9 opp nature 1 œuvre 10 série  auteurs 1", "9 principal nature 1 œuvre  série  auteurs 0" }, EnregistrementDomainService.TitresInitialisation(init, redaction, null, id => fiche).Select(Row));
            Assert.Equal(4, redaction.IdEnregistrementCreerUnVolume);
            Assert.Equal("O", Kind(redaction));
        }

        [Fact]
        public void ARecordCannotContainItselfDirectlyOrThroughOthers()
        {
            // Record 1 contains 2, 2 contains 3, 4 contains 2, and 3 contains nothing.
            var contenus = new Dictionary<int, List<int>> { { 1, new List<int> { 2 } }, { 2, new List<int> { 3 } }, { 3, new List<int>() }, { 4, new List<int> { 2 } } };
            // Adding a record to itself is a loop.
            Assert.True(EnregistrementDomainService.BoucleContenu(1, 1, id => contenus[id]));
            // Putting 1 into 3 is a loop, since 1 already reaches 3 through 2.
            Assert.True(EnregistrementDomainService.BoucleContenu(3, 1, id => contenus[id]));
            // Putting 4 into 1 is not, since 4 reaches only 2 and 3.
            Assert.False(EnregistrementDomainService.BoucleContenu(1, 4, id => contenus[id]));
        }

        [Fact]
        public void ATitleWithNoWorkMakesOneOfItsPlaceAndTheSetAndContentWorksAreLinkedToTheMainWork()
        {
            // Builds a redaction title; opp titles are also marked dependent.
            RedactionTitre Titre(int rang, bool opp, bool contenu, Oeuvre_Oeuvre oeuvre) =>
                new RedactionTitre { Rang = (short)rang, IsOpp = opp, IsContenu = contenu, TitreDependant = opp, Oeuvre_Oeuvre = oeuvre };
            var oc = Oeuvre(10, Constants.Oeuvre.Categorie.IdOCT);
            var lie = Oeuvre(20, Constants.Oeuvre.Categorie.IdOPP);
            // Work 20 already groups the collective work at rank 4, and the collective work
            // already includes work 30; both links exist only through the associations they set.
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = lie, IdOeuvreLieOeuvre_Oeuvre = oc, RangOeuvreLie = 4 };
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(30), RangOeuvreLie = 1 };
            // Titles: opp rank 1 on work 20, opp rank 2 on new work 21, main title on work 10,
            // content rank 1 on work 30, content rank 2 on new work 31.
            var titres = new List<RedactionTitre>
            {
                Titre(1, true, false, lie), Titre(2, true, false, Oeuvre(21, Constants.Oeuvre.Categorie.IdOPP)), Titre(1, false, false, oc),
                Titre(1, false, true, oc.Oeuvre_LiaisonComprend[0].IdOeuvreLieOeuvre_Oeuvre), Titre(2, false, true, Oeuvre(31)),
            };
            // The category follows the title's place: the second opp title gives OPP, the main
            // title with content titles gives OCT, and a content title gives OS.
            Assert.Equal(new[] { Constants.Oeuvre.Categorie.IdOPP, Constants.Oeuvre.Categorie.IdOCT, Constants.Oeuvre.Categorie.IdOS },
                new[] { 1, 2, 4 }.Select(i => EnregistrementDomainService.CategorieOeuvre(titres[i], titres)));
            // Without content titles the same main title gives OS.
            Assert.Equal(Constants.Oeuvre.Categorie.IdOS, EnregistrementDomainService.CategorieOeuvre(titres[2], titres.Take(3)));

            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Oeuvre_Oeuvre.Attach(oc);
            EnregistrementDomainService.LierTitres(oc, titres, rdc);

            var changes = rdc.GetChangeSet();
            // Work 20 is already grouped, so only work 21 gets a new grouping link, dependent and
            // at rank 1.
            var regroupe = changes.Inserts.OfType<Oeuvre_LiaisonRegroupe>().Single();
            Assert.Equal(new object[] { 21, true, (short)1 }, new object[] { regroupe.Oeuvre_Oeuvre.Id, regroupe.TitreDependant, regroupe.RangOeuvreLie });
            // The existing grouping link to work 20 is marked dependent in place.
            Assert.True(oc.LiaisonRegroupe_OeuvreLie[0].TitreDependant);
            // Work 30 is already included, so only work 31 gets a new inclusion link, at its
            // title's rank 2.
            var comprend = changes.Inserts.OfType<Oeuvre_LiaisonComprend>().Single();
            Assert.Equal(new object[] { 31, (short)2 }, new object[] { comprend.IdOeuvreLieOeuvre_Oeuvre.Id, comprend.RangOeuvreLie });
        }

        /// <summary>
        /// Series link of record 9 whose series carries the given category.
        /// </summary>
        private static Enregistrement_LiaisonSerie LienSerie(int idSerie, byte categorie, short rang, string numero) =>
            new Enregistrement_LiaisonSerie { IdEnregistrement = 9, IdSerie = idSerie, Rang = rang, NumeroPartie = numero, Serie_Serie = new Serie_Serie { Id = idSerie, Serie_Fiche = new Serie_Fiche { IdCategorie = categorie } } };

        [Fact]
        public void APeriodicalOrAProductIsEditedAgainAsTheDataLayerReadsItsRedactionTitles()
        {
            var titreRevue = new DataContracts.Domain.TitreRevueDetails();
            titreRevue.GroupeDeTitresList.Add(new DataContracts.Domain.TitreRevueDetails.GroupeDeTitres { TitreDetails = { new DataContracts.Domain.TitreDetails("Revue") } });
            // Periodical root whose title holds one group with one title, plus one author with a
            // nominal form and privilege.
            var revue = new Enregistrement_RacineEditorialeRevue { Titre = TitreCalipseUtils.TitreRevueDetailsToXml(titreRevue) };
            revue.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Add(new Enregistrement_RacineEditorialeRevueLiaisonAuteur { IdAuteur = 5, IdCodeContribution = 70, Rang = 1, FormeNominale = "J. D.", Privilege = true });
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale { Enregistrement_RacineEditorialeRevue = revue } };
            // Periodical series 8 at rank 2 with part number 12, and collection series 7 at rank
            // 1.
            fiche.Enregistrement_LiaisonSerie.Add(LienSerie(8, Constants.Serie.Categorie.IdRevue, 2, "12"));
            fiche.Enregistrement_LiaisonSerie.Add(LienSerie(7, Constants.Serie.Categorie.IdCollection, 1, ""));
            bool isRevue, isProduit;
            // The kind flags come back through out parameters alongside the titles.
            var titres = EnregistrementDomainService.TitresEnregistrement(fiche, out isRevue, out isProduit);
            Assert.True(isRevue && !isProduit);
            // The periodical yields a nature-3 main title with the root's author and an opp title
            // on series 8; the collection series gives no title.
            Assert.Equal(new[] { "9 principal nature 3 œuvre  série 8 auteurs 1", "9 opp nature 1 œuvre  série 8 auteurs 0" }, titres.Select(Row));
            // The opp title takes the series link's part number, and the author's nominal form and
            // privilege are copied.
            Assert.Equal(new object[] { "12", "J. D.", true }, new object[] { titres[1].Numerotation, titres[0].Enregistrement_RedactionTitreLiaisonAuteur[0].FormeNominaleAuteur, titres[0].Enregistrement_RedactionTitreLiaisonAuteur[0].Privilege });

            var produit = new Enregistrement_RacineEditorialeProduit { Titre = TitreCalipseUtils.TitreDetailsToXml(new DataContracts.Domain.TitreDetails("Coffret")), Significatif = true };
            fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale { Enregistrement_RacineEditorialeProduit = produit } };
            titres = EnregistrementDomainService.TitresEnregistrement(fiche, out isRevue, out isProduit);
            Assert.True(isProduit && !isRevue);
            // A product root gives a single main title marked as product.
            Assert.Equal(new[] { "9 principal produit nature 1 œuvre  série  auteurs 0" }, titres.Select(Row));
            // With Significatif set on the product, the main title comes back dependent.
            Assert.True(titres[0].TitreDependant);
        }

        [Fact]
        public void AConvertedMainTitleTakesTheNatureFlagAndTitleFormOfItsKind()
        {
            var titre = new RedactionTitre { IdRedactionTitreNature = 1, IdNiveauCompletudeTitre = 2, Titre = TitreCalipseUtils.TitreDetailsToXml(new DataContracts.Domain.TitreDetails("Titre")) };
            // This call makes the title a periodical one: nature TitleRevue, completeness level
            // 255, and the XML rewritten into the periodical form with one group.
            EnregistrementDomainService.ConvertTitre(titre, false, true, false);
            Assert.Equal(new[] { RedactionTitreNature.TitleRevue, (byte)255 }, new[] { titre.IdRedactionTitreNature, titre.IdNiveauCompletudeTitre });
            Assert.Equal("Titre", TitreCalipseUtils.TitreRevueDetailsFromXml(titre.Titre).GroupeDeTitresList.Single().TitreDetails.Single().Titre.Libelle);
            // The next call turns it into a product main title of nature 1 with plain title XML,
            // keeping the text.
            EnregistrementDomainService.ConvertTitre(titre, true, false, true);
            Assert.Equal(new object[] { (byte)1, true, "Titre" }, new object[] { titre.IdRedactionTitreNature, titre.IsProduit, titre.Titre.TitreDetailsFromXml().Titre.Libelle });
        }

        [Fact]
        public void AValidatedPeriodicalOrProductIsTheOnlyKindOfItsEditorialRoot()
        {
            // The main title is dependent and has two author links to author 5, one with an empty
            // nominal form.
            var principal = new RedactionTitre { Titre = new XElement("ts"), TitreDependant = true };
            principal.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Rang = 1, IdAuteur = 5, IdCodeContribution = 70, FormeNominaleAuteur = "" });
            principal.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Rang = 2, IdAuteur = 5, IdCodeContribution = 70 });
            // An opp title on series 8, not yet linked, and one on series 6 with number 3, already
            // linked.
            var titres = new List<RedactionTitre> { principal, new RedactionTitre { IsOpp = true, IdSerieRevue = 8 }, new RedactionTitre { IsOpp = true, IdSerieRevue = 6, Numerotation = "3" } };
            // The root starts with a work and a product, both of which it loses when saved as a
            // periodical.
            var racine = new Enregistrement_RacineEditoriale { Oeuvre_Oeuvre = Oeuvre(10), Enregistrement_RacineEditorialeProduit = new Enregistrement_RacineEditorialeProduit() };
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Enregistrement_RacineEditoriale = racine };
            fiche.Enregistrement_LiaisonSerie.Add(LienSerie(7, Constants.Serie.Categorie.IdCollection, 1, ""));
            fiche.Enregistrement_LiaisonSerie.Add(LienSerie(6, Constants.Serie.Categorie.IdRevue, 2, ""));
            fiche.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdEnregistrement = 9, IdLiaisonAuteur = 100 });
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Enregistrement_Fiche.Attach(fiche);
            EnregistrementDomainService.SaveRacine(fiche, principal, titres, true, false, rdc);

            var changes = rdc.GetChangeSet();
            // The root's work is unlinked rather than deleted.
            Assert.Null(racine.Oeuvre_Oeuvre);
            // The record's author link and the product are deleted; names are sorted ordinally so
            // the change-set order does not matter.
            Assert.Equal(new[] { "Enregistrement_LiaisonAuteur", "Enregistrement_RacineEditorialeProduit" }, changes.Deletes.Select(d => d.GetType().Name).OrderBy(n => n, StringComparer.Ordinal));
            // The new periodical shares the main title's XElement instead of a copy.
            Assert.Same(principal.Titre, changes.Inserts.OfType<Enregistrement_RacineEditorialeRevue>().Single().Titre);
            var auteur = changes.Inserts.OfType<Enregistrement_RacineEditorialeRevueLiaisonAuteur>().Single();
            // The two links to author 5 become one at rank 1, and the empty nominal form is stored
            // as null.
            Assert.Equal(new object[] { 5, 1, null }, new object[] { auteur.IdAuteur, auteur.Rang, auteur.FormeNominale });
            var serie = changes.Inserts.OfType<Enregistrement_LiaisonSerie>().Single();
            // Series 8 from the opp title is inserted at rank 1 with an empty number.
            Assert.Equal(new object[] { 8, (short)1, "" }, new object[] { serie.IdSerie, serie.Rang, serie.NumeroPartie });
            // Series 6, already linked, is updated in place to rank 2 and takes number 3 from its
            // opp title.
            Assert.Equal(new object[] { (short)2, "3" }, new object[] { fiche.Enregistrement_LiaisonSerie[1].Rang, fiche.Enregistrement_LiaisonSerie[1].NumeroPartie });

            rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale() };
            rdc.Enregistrement_Fiche.Attach(fiche);
            // A product save on an empty root with only the main title inserts a product marked
            // Significatif that shares the main title's XElement.
            EnregistrementDomainService.SaveRacine(fiche, principal, titres.Take(1).ToList(), false, true, rdc);
            var ajout = rdc.GetChangeSet().Inserts.OfType<Enregistrement_RacineEditorialeProduit>().Single();
            Assert.True(ajout.Significatif);
            Assert.Same(principal.Titre, ajout.Titre);
        }

        /// <summary>
        /// A context that is never opened, used by the tests below to collect changes.
        /// </summary>
        private static RefonteDataContext Context() => new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };

        [Fact]
        public void IndexationKeepsTheDeweyLinksItHasAndSavesTheSubjectHeadings()
        {
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9 };
            // Existing Dewey links 1 (country FR, rank 1) and 2 (rank 2), and subject heading 4
            // with one matter.
            fiche.Enregistrement_LiaisonDewey.Add(new Enregistrement_LiaisonDewey { IdEnregistrement = 9, IdDewey = 1, IdNotationGeographique = 0, OeuvreOuCritique = "O", CodePaysLitterature = "FR", Rang = 1 });
            fiche.Enregistrement_LiaisonDewey.Add(new Enregistrement_LiaisonDewey { IdEnregistrement = 9, IdDewey = 2, IdNotationGeographique = 0, OeuvreOuCritique = "O", CodePaysLitterature = "", Rang = 2 });
            fiche.Enregistrement_LiaisonMatiere.Add(new Enregistrement_LiaisonMatiere { Id = 4, IdEnregistrement = 9, Rang = 1, IdMatiere1 = 40 });
            var rdc = Context();
            rdc.Enregistrement_Fiche.Attach(fiche);
            // Submitted: Dewey 3 with no country, then Dewey 1 with BE; a new heading with two
            // matters, then heading 4 marked as subject.
            var data = new IndexationData
            {
                Dewey = new List<LienDewey> { new LienDewey { IdDewey = 3 }, new LienDewey { IdDewey = 1, CodePaysLitterature = "BE" } },
                Vedettes = new List<VedetteData>
                {
                    new VedetteData { Matieres = new List<MatiereListData> { new MatiereListData(50), new MatiereListData(51) } },
                    new VedetteData { Id = 4, Sujet = true, Matieres = new List<MatiereListData> { new MatiereListData(40) } },
                },
            };
            EnregistrementDomainService.SaveDeweyVedettes(fiche, data, rdc);

            var changes = rdc.GetChangeSet();
            // Dewey 3 is inserted at rank 1 with an empty country code.
            var ajout = changes.Inserts.OfType<Enregistrement_LiaisonDewey>().Single();
            Assert.Equal(new object[] { 3, "", (byte)1 }, new object[] { ajout.IdDewey, ajout.CodePaysLitterature, ajout.Rang });
            // Dewey 1 is matched by its Dewey id and updated, not replaced: it takes BE and its
            // new rank 2.
            Assert.Equal(new object[] { "BE", (byte)2 }, new object[] { fiche.Enregistrement_LiaisonDewey[0].CodePaysLitterature, fiche.Enregistrement_LiaisonDewey[0].Rang });
            // Dewey 2, no longer submitted, is deleted.
            Assert.Equal(2, changes.Deletes.OfType<Enregistrement_LiaisonDewey>().Single().IdDewey);
            var vedette = changes.Inserts.OfType<Enregistrement_LiaisonMatiere>().Single();
            // The new heading is inserted at rank 1 with its two matters in the first two slots,
            // the third empty, and not as a subject.
            Assert.Equal(new object[] { (byte)1, 50, 51, null, false }, new object[] { vedette.Rang, vedette.IdMatiere1, vedette.IdMatiere2, vedette.IdMatiere3, vedette.Sujet });
            // Heading 4 is matched by its id and updated in place to rank 2 and subject.
            Assert.Equal(new object[] { (byte)2, true }, new object[] { fiche.Enregistrement_LiaisonMatiere[0].Rang, fiche.Enregistrement_LiaisonMatiere[0].Sujet });
        }

        [Fact]
        public void TheCommercialCardSavesEachSeriesNumberAtItsLevelAndThePrecedingAndFollowingRecords()
        {
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, MentionEdition1 = "", MentionEdition2 = "" };
            // Record 9 precedes from record 7 and from a reference with no linked record, and
            // record 12 already lists 9 as its preceding record.
            fiche.Enregistrement_Precedent.Add(new Enregistrement_Precedent { Id = 1, IdEnregistrement = 9, IdEnregistrementLie = 7 });
            fiche.Enregistrement_Precedent.Add(new Enregistrement_Precedent { Id = 2, IdEnregistrement = 9, Reference = new XElement("r") });
            fiche.IdEnregistrementEnregistrement_Precedent.Add(new Enregistrement_Precedent { Id = 3, IdEnregistrement = 12, IdEnregistrementLie = 9 });
            var rdc = Context();
            rdc.Enregistrement_Fiche.Attach(fiche);
            var info = InformationsCommerciales.ServerCreate(9);
            // Series 5 has a parent and two numbers; series 6 has no parent and a single null
            // number.
            info.Series = new List<EnregistrementSerieData>
            {
                new EnregistrementSerieData { Serie = new DataContracts.Data.Serie.LocalSerieData { IdSerie = 5, Parent = new DataContracts.Data.Serie.LocalSerieData() }, NumerosParties = new List<string> { "B", "3" } },
                new EnregistrementSerieData { Serie = new DataContracts.Data.Serie.LocalSerieData { IdSerie = 6 }, NumerosParties = new List<string> { null } },
            };
            info.Precedents = new List<InformationsCommerciales.LienEnregistrement> { new InformationsCommerciales.LienEnregistrement(8) };
            info.Suivants = new List<InformationsCommerciales.LienEnregistrement> { new InformationsCommerciales.LienEnregistrement(12), new InformationsCommerciales.LienEnregistrement(13) };
            EnregistrementDomainService.SaveInformationsCommerciales(info, fiche, rdc);

            var changes = rdc.GetChangeSet();
            // With a parent, the first number goes to the sub-part and the second to the part;
            // series 6 stores no numbers.
            Assert.Equal(new[] { "5 3 B", "6  " }, changes.Inserts.OfType<Enregistrement_LiaisonSerie>().Select(l => l.IdSerie + " " + l.NumeroPartie + " " + l.NumeroSousPartie));
            // Precedent 8 is added from record 9, and follower 13 as a link from 13 to 9; follower
            // 12 is already linked and gets no new row.
            Assert.Equal(new[] { "9>8", "13>9" }, changes.Inserts.OfType<Enregistrement_Precedent>().Select(p => p.IdEnregistrement + ">" + p.IdEnregistrementLie));
            // Only the link to record 7 is deleted; the reference with no linked record stays.
            Assert.Equal(1, changes.Deletes.OfType<Enregistrement_Precedent>().Single().Id);
        }

        [Fact]
        public void ValidationMakesTheRecordValidAndUnvalidationPutsItsStateBack()
        {
            var fiche = new Enregistrement_Fiche { IdEtat = (byte)Etat.Classe };
            var redaction = new Enregistrement_Redaction();
            // Validating moves a classed record to Valide.
            EnregistrementDomainService.ValiderFiche(fiche, redaction, true);
            Assert.Equal((byte)Etat.Valide, fiche.IdEtat);
            // Unvalidating with a redaction returns the record to Classe.
            EnregistrementDomainService.ValiderFiche(fiche, redaction, false);
            Assert.Equal((byte)Etat.Classe, fiche.IdEtat);
            // Without a redaction, unvalidating gives Propose instead.
            EnregistrementDomainService.ValiderFiche(fiche, null, false);
            Assert.Equal((byte)Etat.Propose, fiche.IdEtat);
        }

        /// <summary>
        /// Out of perimeter sets that flag and keeps the block, Accessible clears the block,
        /// Embargo adds the embargo date, and deleting the lifting date clears only that date.
        /// </summary>
        [Theory]
        [InlineData(TypeAccessibiliteChange.EditeurHorsPerimetre, Operation.Modify, "hors périmètre, empêchée")]
        [InlineData(TypeAccessibiliteChange.Accessible, Operation.Modify, "")]
        [InlineData(TypeAccessibiliteChange.Embargo, Operation.Modify, "empêchée, embargo")]
        [InlineData(TypeAccessibiliteChange.DateLeveeEmbargoDiffusion, Operation.Delete, "empêchée")]
        public void AGroupedAccessibilityChangeSetsOnlyWhatItsTypeNames(TypeAccessibiliteChange type, Operation operation, string expected)
        {
            // The record starts blocked with a lifting date, no embargo and inside the perimeter.
            var fiche = new Enregistrement_Fiche { EmpecherAccessibilite = true, DateLeveeEmbargoDiffusion = new DateTime(2024, 5, 1) };
            var m = new ModificationGroupee { AccessChange = operation, IdTypeAccessibiliteChange = (byte)type, DateEmbargo = new DateTime(2030, 1, 1) };
            EnregistrementDomainService.SetAccessibilite(m, fiche);
            // The string lists the flags set after the change; levée is only checked for the type
            // that targets that date, so its deletion shows as its absence.
            Assert.Equal(expected, string.Join(", ", new[] { fiche.EditeurHorsPerimetre ? "hors périmètre" : null, fiche.EmpecherAccessibilite ? "empêchée" : null,
                fiche.DateEmbargo.HasValue ? "embargo" : null, type == TypeAccessibiliteChange.DateLeveeEmbargoDiffusion && fiche.DateLeveeEmbargoDiffusion.HasValue ? "levée" : null }.Where(x => x != null)));
        }

        [Theory]
        [InlineData("TDF12", 12)]
        [InlineData("EXPO 7", 7)]
        [InlineData("", null)]
        public void NoCalipseGivesItsId(string noCalipse, int? id)
        {
            // Digits after a letter prefix, with or without a space, give the id, and an empty
            // string gives null.
            Assert.Equal(id, EnregistrementDataService.IdFromNoCalipse(noCalipse));
        }
    }
}
