using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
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
            ImportONIXDomainService.Apply(purged, new MouvementAction(1) { Purge = true, EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.Abandonné, purged.IdEtat);
            Assert.Null(purged.EANPapier);

            var corrected = new ImportsFichiers_FichierONIXMouvement { IdEtat = FichierONIXEtatMouvement.EANPapier, IdClassement = FichierONIXClassement.NouveauRejet };
            ImportONIXDomainService.Apply(corrected, new MouvementAction(1) { EANPapierRectifie = "9782070360024" });
            Assert.Equal(FichierONIXEtatMouvement.NonTraité, corrected.IdEtat);
            Assert.Equal("9782070360024", corrected.EANPapier);
            Assert.Null(corrected.IdClassement);
        }

        [Fact]
        public void ImagesLoadUntilTheirTotalSizeReachesTheLimitButTheFirstAlwaysComes()
        {
            var sizes = new Dictionary<int, int> { { 1, 600 }, { 2, 600 }, { 3, 600 } };
            var loaded = EnregistrementService.TakeUntilTotalSize(new[] { 1, 2, 3 }, id => new byte[sizes[id]], 1000);
            Assert.Equal(new[] { 1, 2 }, loaded.Keys.ToArray());
            Assert.Single(EnregistrementService.TakeUntilTotalSize(new[] { 3 }, id => new byte[sizes[id]], 10));
        }

        [Fact]
        public void EachEanListsItsLinkedBlobsThenTheDeliveredOnesNotLinkedYet()
        {
            var ean = new Enregistrement_EAN { Id = 7, EAN = "9782070360024", Type = "n" };
            var linked = new[] { new BlobEntry { Id = 70, IdTable = 1 } }.ToLookup(_ => 7);
            var delivered = new[] { new BlobEntry { IdTable = 1 }, new BlobEntry { IdTable = 2 } }.ToLookup(_ => "9782070360024");
            var attachment = EnregistrementService.ToAttachments(new[] { ean }, linked, delivered).Single();
            Assert.Equal(new int?[] { 70, null }, attachment.Entries.Select(e => e.Id).ToArray());
            Assert.Equal(new[] { 1, 2 }, attachment.Entries.Select(e => e.IdTable).ToArray());
        }

        [Fact]
        public void ValidationListsWhatTheRecordLacks()
        {
            Assert.Empty(EnregistrementDomainService.ConditionsManquantes(true, true, true, true, true, true, true, false, true));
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
            var m = new ModificationGroupee { PrixTTCChange = Operation.Modify, PrixTTC = 12.5m };
            Assert.Equal(expected, EnregistrementDomainService.Rejet(m, marches, eans, distributions, prix, true));
        }

        [Fact]
        public void DeletionImpactSaysWhenTheRecordCannotGo()
        {
            Assert.DoesNotContain("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 0, 0));
            Assert.Contains("impossible", EnregistrementDomainService.DeletionImpact(2, 1, 1, 0));
        }

        [Fact]
        public void ARecordInRedactionShowsTheAuthorsOfItsMainTitle()
        {
            var titres = new[]
            {
                new Enregistrement_RedactionTitre { Id = 1, IsOpp = true, Rang = 1 }, new Enregistrement_RedactionTitre { Id = 2, Rang = 1 },
                new Enregistrement_RedactionTitre { Id = 3, IsContenu = true, Rang = 1 },
            };
            Assert.Equal(2, EnregistrementTitrailleFactory.IdTitrePrincipal(titres));
            Assert.Equal(0, EnregistrementTitrailleFactory.IdTitrePrincipal(titres.Where(t => t.IsOpp)));
        }

        private static Oeuvre_Oeuvre Oeuvre(int id, byte categorie = 1)
        {
            var oeuvre = new Oeuvre_Oeuvre { Id = id, IdCategorie = categorie, Titre = new XElement("ts", new XElement("t", new XElement("l", "Œuvre " + id))) };
            oeuvre.Oeuvre_LiaisonAuteur.Add(new Oeuvre_LiaisonAuteur { Id = id * 10, IdAuteur = id + 1, IdCodeContribution = 70, Rang = 1 });
            return oeuvre;
        }

        private static string Kind(Enregistrement_Redaction r) => (r.IsOeuvre ? "O" : "") + (r.IsRevue ? "R" : "") + (r.IsProduit ? "P" : "");

        private static string Row(Enregistrement_RedactionTitre t) =>
            $"{t.IdEnregistrement} {(t.IsOpp ? "opp" : t.IsContenu ? "contenu" : "principal")}{(t.IsProduit ? " produit" : "")} nature {t.IdRedactionTitreNature} œuvre {t.IdOeuvre} série {t.IdSerieRevue} auteurs {t.Enregistrement_RedactionTitreLiaisonAuteur.Count}";

        [Fact]
        public void EachRechercheControleActionStartsTheIsusTitlesOfItsKind()
        {
            var oeuvres = new[] { Oeuvre(10), Oeuvre(20, Constants.Oeuvre.Categorie.IdOPP) }.ToDictionary(o => o.Id);
            string[] Start(Action<Initialisation> action, out Enregistrement_Redaction redaction)
            {
                var init = Initialisation.ServerCreate(9);
                action(init);
                redaction = new Enregistrement_Redaction { IdEnregistrement = 9, IsRevue = true };
                return EnregistrementDomainService.TitresInitialisation(init, redaction, id => oeuvres[id], id => null).Select(Row).ToArray();
            }
            Enregistrement_Redaction r;
            Assert.Equal(new[] { "9 principal nature 1 œuvre  série  auteurs 0" }, Start(i => i.IsNewOeuvre = true, out r));
            Assert.Equal("O", Kind(r));
            Assert.Equal(new[] { "9 principal nature 3 œuvre  série  auteurs 0" }, Start(i => i.IsNewRevue = true, out r));
            Assert.Equal("R", Kind(r));
            Assert.Equal(new[] { "9 principal produit nature 1 œuvre  série  auteurs 0" }, Start(i => i.IsNewProduit = true, out r));
            Assert.Equal("P", Kind(r));
            Assert.Equal(new[] { "9 principal nature 3 œuvre  série 5 auteurs 0", "9 opp nature 1 œuvre  série 5 auteurs 0" }, Start(i => i.IdSerieRevue = 5, out r));
            Assert.Equal("R", Kind(r));
            Assert.Equal(new[] { "9 opp nature 1 œuvre 20 série  auteurs 1", "9 principal nature 1 œuvre 10 série  auteurs 1" }, Start(i => { i.IdOeuvre = 10; i.IdOeuvreOpp = 20; }, out r));
            Assert.Equal("O", Kind(r));
        }

        [Fact]
        public void AnotherEditionCopiesTheRecordsTitlesAndAVolumeHasTheRecordsWorkAsSetTitle()
        {
            var oc = Oeuvre(10, Constants.Oeuvre.Categorie.IdOCT);
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(30), RangOeuvreLie = 1 };
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 4, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale { Oeuvre_Oeuvre = oc } };
            var redaction = new Enregistrement_Redaction { IdEnregistrement = 9 };
            var init = Initialisation.ServerCreate(9);
            init.IdEnregistrementClone = 4;
            init.CopierAutreÉdition = true;
            var titres = EnregistrementDomainService.TitresInitialisation(init, redaction, null, id => fiche);
            Assert.Equal(new[] { "9 principal nature 1 œuvre 10 série  auteurs 1", "9 contenu nature 1 œuvre 30 série  auteurs 1" }, titres.Select(Row));
            Assert.True(titres[1].NouveauGroupe);
            Assert.Null(redaction.IdEnregistrementCreerUnVolume);

            init.CréerUnVolume = true;
            Assert.Equal(new[] { "9 opp nature 1 œuvre 10 série  auteurs 1", "9 principal nature 1 œuvre  série  auteurs 0" }, EnregistrementDomainService.TitresInitialisation(init, redaction, null, id => fiche).Select(Row));
            Assert.Equal(4, redaction.IdEnregistrementCreerUnVolume);
            Assert.Equal("O", Kind(redaction));
        }

        [Fact]
        public void ARecordCannotContainItselfDirectlyOrThroughOthers()
        {
            var contenus = new Dictionary<int, List<int>> { { 1, new List<int> { 2 } }, { 2, new List<int> { 3 } }, { 3, new List<int>() }, { 4, new List<int> { 2 } } };
            Assert.True(EnregistrementDomainService.BoucleContenu(1, 1, id => contenus[id]));
            Assert.True(EnregistrementDomainService.BoucleContenu(3, 1, id => contenus[id]));
            Assert.False(EnregistrementDomainService.BoucleContenu(1, 4, id => contenus[id]));
        }

        [Fact]
        public void ATitleWithNoWorkMakesOneOfItsPlaceAndTheSetAndContentWorksAreLinkedToTheMainWork()
        {
            RedactionTitre Titre(int rang, bool opp, bool contenu, Oeuvre_Oeuvre oeuvre) =>
                new RedactionTitre { Rang = (short)rang, IsOpp = opp, IsContenu = contenu, TitreDependant = opp, Oeuvre_Oeuvre = oeuvre };
            var oc = Oeuvre(10, Constants.Oeuvre.Categorie.IdOCT);
            var lie = Oeuvre(20, Constants.Oeuvre.Categorie.IdOPP);
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = lie, IdOeuvreLieOeuvre_Oeuvre = oc, RangOeuvreLie = 4 };
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(30), RangOeuvreLie = 1 };
            var titres = new List<RedactionTitre>
            {
                Titre(1, true, false, lie), Titre(2, true, false, Oeuvre(21, Constants.Oeuvre.Categorie.IdOPP)), Titre(1, false, false, oc),
                Titre(1, false, true, oc.Oeuvre_LiaisonComprend[0].IdOeuvreLieOeuvre_Oeuvre), Titre(2, false, true, Oeuvre(31)),
            };
            Assert.Equal(new[] { Constants.Oeuvre.Categorie.IdOPP, Constants.Oeuvre.Categorie.IdOCT, Constants.Oeuvre.Categorie.IdOS },
                new[] { 1, 2, 4 }.Select(i => EnregistrementDomainService.CategorieOeuvre(titres[i], titres)));
            Assert.Equal(Constants.Oeuvre.Categorie.IdOS, EnregistrementDomainService.CategorieOeuvre(titres[2], titres.Take(3)));

            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Oeuvre_Oeuvre.Attach(oc);
            EnregistrementDomainService.LierTitres(oc, titres, rdc);

            var changes = rdc.GetChangeSet();
            var regroupe = changes.Inserts.OfType<Oeuvre_LiaisonRegroupe>().Single();
            Assert.Equal(new object[] { 21, true, (short)1 }, new object[] { regroupe.Oeuvre_Oeuvre.Id, regroupe.TitreDependant, regroupe.RangOeuvreLie });
            Assert.True(oc.LiaisonRegroupe_OeuvreLie[0].TitreDependant);
            var comprend = changes.Inserts.OfType<Oeuvre_LiaisonComprend>().Single();
            Assert.Equal(new object[] { 31, (short)2 }, new object[] { comprend.IdOeuvreLieOeuvre_Oeuvre.Id, comprend.RangOeuvreLie });
        }

        [Theory]
        [InlineData("TDF12", 12)]
        [InlineData("EXPO 7", 7)]
        [InlineData("", null)]
        public void NoCalipseGivesItsId(string noCalipse, int? id)
        {
            Assert.Equal(id, EnregistrementDataService.IdFromNoCalipse(noCalipse));
        }
    }
}
