/*
 * Exercises EnregistrementService's cover-blob filter, facets and sort on in-memory queryables,
 * and EnregistrementDomainService's reading and saving of a record card's commercial block,
 * physical description, title authors, titles and series links, plus its deletion of a record's
 * rows. The Ean helper builds an EAN whose record reaches a brand and its legal entity, which is
 * how blobs are tied to brands, nationality and batch. Saving tests attach entities to a fresh
 * data context and inspect queued inserts and deletes, and AsUser runs a save under a test
 * principal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Threading;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using Xunit;
using BlobRow = SynoVex.Welnolia.Refonte.AppLayer.Services.EnregistrementService.BlobRow;
using IC = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.InformationsCommerciales;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The record card's commercial, physical-description and title blocks, and the cover-element search, with no database.</summary>
    public class RecordCardBlobTests
    {
        /// <summary>An EAN of a record in batch 30 (by its own ISU) whose brand's legal entity is of the given nationality.</summary>
        private static Enregistrement_EAN Ean(string ean, int idMarque, int nationalite)
        {
            // The record row's Id is set to the brand id and its batch is always 30, so every EAN
            // made here falls in batch 30 for the batch facet.
            var fiche = new Enregistrement_Fiche { IdEnregistrementEnregistrement_Enregistrement = new Enregistrement_Enregistrement { Id = idMarque, IdLot = 30 } };
            fiche.Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale();
            var marque = new Societe_Marque { Id = idMarque, Societe_ActeurJuridique = new Societe_ActeurJuridique { IdLocaliteNationalite = nationalite } };
            // The single brand link is where both the brand filter and the legal entity's
            // nationality reach the record.
            fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.Add(new Enregistrement_RacineEditorialeMarque { Societe_Marque = marque });
            return new Enregistrement_EAN { EAN = ean, Enregistrement_Fiche = fiche };
        }

        /// <summary>
        /// Blob 2 has no package, so it is the one matched by IdValise 0 and counted under an empty
        /// package label; blob 3's EAN starts with 979, not 978.
        /// </summary>
        private static readonly BlobRow[] Blobs =
        {
            new BlobRow { Id = 1, Ean = "9782070360024", IdValise = 4 },
            new BlobRow { Id = 2, Ean = "9782800000001" },
            new BlobRow { Id = 3, Ean = "9791000000002", IdValise = 4 },
        };

        /// <summary>
        /// Blobs 1 and 3 map to brand 5 with nationality 74; blob 2 maps to brand 6 with the Canada
        /// locality.
        /// </summary>
        private static readonly IQueryable<Enregistrement_EAN> Eans = new[]
        {
            Ean("9782070360024", 5, 74), Ean("9782800000001", 6, Localite.IdCanada), Ean("9791000000002", 5, 74),
        }.AsQueryable();

        /// <summary>
        /// Returns the Ids of the blobs FilterBlobs keeps, in the order it yields them, so the
        /// expected arrays also check order.
        /// </summary>
        private static int[] Found(BlobQuery query) => EnregistrementService.FilterBlobs(Blobs.AsQueryable(), query, Eans).Select(b => b.Id).ToArray();

        [Fact]
        public void BlobSearchTakesAPartialEanAsAPrefixAndMatchesBrandsAndCanadianRecordsThroughTheBlobsEans()
        {
            // A trailing star makes the EAN a prefix, so "978*" keeps blobs 1 and 2 but not blob
            // 3; without it only the exact EAN matches.
            Assert.Equal(new[] { 1, 2 }, Found(new BlobQuery { Ean = "978*" }));
            Assert.Equal(new[] { 1 }, Found(new BlobQuery { Ean = "9782070360024" }));
            var brand = new BlobQuery();
            brand.Marque.UseIds = true;
            brand.Marque.Ids.Add(5);
            // Brand 5 is reached through the EANs of blobs 1 and 3.
            Assert.Equal(new[] { 1, 3 }, Found(brand));
            Assert.Equal(new[] { 2 }, Found(new BlobQuery { Canadien = true }));
            // Canadien false is not "no filter": it keeps only the blobs whose brand is not
            // Canadian.
            Assert.Equal(new[] { 1, 3 }, Found(new BlobQuery { Canadien = false }));
            // IdValise 0 selects the blob that has no package.
            Assert.Equal(new[] { 2 }, Found(new BlobQuery { IdValise = 0 }));
        }

        [Fact]
        public void BlobFacetsCountPackagesBatchesAndBrandsWithTheirNames()
        {
            // The two lookups receive the ids found and return id-to-name maps; building "valise
            // N" and "marque N" shows which ids were asked for.
            var ventilator = EnregistrementService.Ventilate(Blobs.AsQueryable(), Eans,
                ids => ids.ToDictionary(id => id, id => "valise " + id), ids => ids.ToDictionary(id => id, id => "marque " + id));
            // Package 4 holds blobs 1 and 3; blob 2, without a package, is counted under an empty
            // label listed after it.
            Assert.Equal(new[] { "valise 4:2", ":1" }, ventilator.Valise.Select(v => v.Id.Libelle + ":" + v.Count));
            // All three EANs were built in batch 30 by Ean.
            Assert.Equal(new[] { "30:3" }, ventilator.IdLot.Select(l => l.Id + ":" + l.Count));
            // Brand 5 covers blobs 1 and 3, brand 6 covers blob 2.
            Assert.Equal(new[] { "marque 5:2", "marque 6:1" }, ventilator.Marque.Select(m => m.Id.Libelle + ":" + m.Count));
        }

        private static Enregistrement_Fiche Fiche()
        {
            // Record 9's card as stored: one edition mention with the second empty, and an embargo
            // lift date that the save tests either match or change.
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, MentionEdition1 = "2e éd.", MentionEdition2 = "", DateLeveeEmbargoDiffusion = new DateTime(2024, 5, 1) };
            fiche.Enregistrement_ISBN.Add(new Enregistrement_ISBN { Id = 1, Rang = 1, ISBN = "2-07-036002-4", Type = "n", InPrint = true });
            fiche.Enregistrement_ISBN13.Add(new Enregistrement_ISBN13 { Id = 2, Rang = 1, ISBN = "978-2-07-036002-4", Type = "n", InPrint = true });
            var ean = new Enregistrement_EAN { Id = 3, EAN = "9782070360024", Type = "n" };
            // EAN 3 is sold on one market, Id 4, which the commercial save later replaces.
            ean.Enregistrement_Marche.Add(new Enregistrement_Marche { Id = 4, IdPays = 74, IdDevise = 1 });
            fiche.Enregistrement_EAN.Add(ean);
            return fiche;
        }

        private static T AsUser<T>(Func<T> work)
        {
            // The principal is restored in finally, so a thrown SecurityException does not leave
            // the test user set on the thread for later tests.
            var previous = Thread.CurrentPrincipal;
            try
            {
                // The test user is expected to lack the diffusion embargo right, as the embargo
                // test shows.
                Thread.CurrentPrincipal = Users.Validator().GetPrincipal("jdupont");
                return work();
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }

        /// <summary>The commercial card read from one record and saved onto another, by a user without the diffusion embargo's right.</summary>
        private static RefonteDataContext Save(IC info, Enregistrement_Fiche fiche)
        {
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Enregistrement_Fiche.Attach(fiche);
            // AsUser needs a result type, so the lambda returns a discarded 0.
            AsUser(() => { EnregistrementDomainService.SaveInformationsCommerciales(info, fiche, rdc); return 0; });
            return rdc;
        }

        [Fact]
        public void CommercialCardSavesItsIsbnsEditionStatementsOriginAndMarketsAsItReadsThem()
        {
            var info = InformationsCommerciales.ServerCreate(9);
            // Reading drops the empty second mention, so only one is listed.
            EnregistrementDomainService.FillIsbnsMentions(info, Fiche());
            Assert.Equal(new[] { "2e éd." }, info.MentionEdition);
            info.MentionEdition.Add("Nouv. éd.");
            // This new ISBN, not in print, is expected to be inserted at rank 2, after the card's
            // rank-1 ISBN.
            info.ISBNs.Add(new IC.Isbn("2-07-000000-0", "n", false));
            info.ActeurJuridiqueOrigineContenu = new IC.ActeurJuridique(12, "Éditeur", "");
            // The date equals the stored one, so this save does not demand the embargo right.
            info.DateLeveeEmbargoDiffusion = new DateTime(2024, 5, 1);
            // EAN 3's only market is now country 37, with one distribution and one price that
            // holds a single HT/TVA pair.
            var marche = new IC.LocalMarcheData { IdPays = 37, IdDevise = 2, DistributionData = new List<IC.LocalDistributionData>() };
            marche.DistributionData.Add(new IC.LocalDistributionData { IdDisponibilite = 1, PrixData = new List<IC.LocalPrixData>() });
            marche.DistributionData[0].PrixData.Add(new IC.LocalPrixData { PrixTtc = 21.1m, PrixHtTva = new List<IC.LocalPrixHtTva> { new IC.LocalPrixHtTva { Ht = 20m, Tva = 5.5m } } });
            info.EanData = new List<IC.LocalEanData> { new IC.LocalEanData("9782070360024", "n") { Id = 3, MarcheData = new List<IC.LocalMarcheData> { marche } } };

            var fiche = Fiche();
            // Save works on a fresh Fiche matching the one info was filled from, so the ISBN13
            // read back is unchanged and none is deleted.
            var changes = Save(info, fiche).GetChangeSet();

            Assert.Equal(new[] { "2e éd.", "Nouv. éd." }, new[] { fiche.MentionEdition1, fiche.MentionEdition2 });
            Assert.Equal(12, fiche.IdActeurJuridiqueOrigineContenu);
            Assert.Equal(2, changes.Inserts.OfType<Enregistrement_ISBN>().Single(i => i.ISBN == "2-07-000000-0").Rang);
            Assert.Empty(changes.Deletes.OfType<Enregistrement_ISBN13>());
            // The stored market for country 74 is missing from the card, so it is deleted, and the
            // price below hangs from a new country-37 market.
            Assert.Equal(4, changes.Deletes.OfType<Enregistrement_Marche>().Single().Id);
            var prix = changes.Inserts.OfType<Enregistrement_Prix>().Single();
            // One HT/TVA pair fills the first slot with 20 and 5.5 and leaves the second HT null.
            Assert.Equal(new decimal?[] { 21.1m, 20m, 5.5m, null }, new decimal?[] { prix.PrixTTC, prix.PrixHT1, prix.TVA1, prix.PrixHT2 });
            Assert.Equal(37, prix.Enregistrement_Distribution.Enregistrement_Marche.IdPays);
        }

        [Fact]
        public void TheDiffusionEmbargoRightIsDemandedOnlyWhenItsDateChanges()
        {
            var info = InformationsCommerciales.ServerCreate(9);
            // The first save keeps the stored date and passes.
            info.DateLeveeEmbargoDiffusion = new DateTime(2024, 5, 1);
            Save(info, Fiche());
            // The second save, on a new Fiche with the same stored date, changes it and is refused
            // for the test user.
            info.DateLeveeEmbargoDiffusion = new DateTime(2024, 6, 1);
            Assert.Throws<SecurityException>(() => Save(info, Fiche()));
        }

        [Fact]
        public void ThePhysicalDescriptionIsSavedAsTheDataLayerReadsIt()
        {
            var data = new DescriptionPhysiqueData { IdCategorie = 100, CoffretLivres = true, Profil = new DescriptionPhysiqueData.PDD_PhysiqueLivres { HauteurMm = 210, LargeurMm = 135 } };
            var fiche = new Enregistrement_Fiche();
            // The category id is copied as a short; height and width are copied out of the profile
            // into their own columns, and the profile is stored in binary, as SerializationHelper
            // reads it back.
            EnregistrementDomainService.SaveDescriptionPhysique(data, fiche);
            var edp = fiche.Enregistrement_DescriptionPhysique;
            Assert.True(edp.CoffretLivres);
            Assert.Equal(new int?[] { 210, 135 }, new[] { edp.Hauteur, edp.Largeur });
            Assert.Equal(210, SerializationHelper.ConvertFromBinary<DescriptionPhysiqueData.PDD_PhysiqueLivres>(edp.Profil).HauteurMm);
            Assert.Equal((short)100, fiche.IdCategorie);
        }

        [Fact]
        public void ATitleAuthorIsSavedAndReadBackWithItsProposedForm()
        {
            var contribution = new ContributionAuteur { IdCodeContribution = 70, IdLanguesTraduction = new List<short> { 3 }, FormeNominaleAuteur = "J. Dupont", Privilege = true,
                PropositionPersonneForme = new PersonneFormeData { Patronyme = "Dupont", Prenom = "Jean" } };
            var lien = new Enregistrement_RedactionTitreLiaisonAuteur { Id = 8 };
            // Rank 2 is written onto the link; ToContribution then reads back the link's Id,
            // languages, code, nominal form and privilege.
            EnregistrementDomainService.SetContribution(lien, contribution, 2);

            var relue = EnregistrementDomainService.ToContribution(lien, null, false);
            Assert.Equal(8, relue.Id);
            Assert.Equal((short)2, lien.Rang);
            Assert.Equal(new short[] { 3 }, relue.IdLanguesTraduction);
            Assert.Equal(new object[] { (short)70, "J. Dupont", true }, new object[] { relue.IdCodeContribution, relue.FormeNominaleAuteur, relue.Privilege });
            Assert.Equal("Jean", relue.PropositionPersonneForme.Prenom);
            // The normalized form is built from the proposed person form as Patronyme, a comma,
            // then Prenom.
            Assert.Equal("Dupont, Jean", relue.FormeNormeeAuteur);
        }

        [Fact]
        public void BlobsSortByTheBatchAndIsuOfTheirFileAndByTheBrandsOfTheirEansRecords()
        {
            // A file whose package carries the batch (IdLotLie) and whose own covers row carries
            // the ISU (IdIsuLie).
            ImportsFichiers_Fichier Fichier(int id, int lot, int isu)
            {
                var fichier = new ImportsFichiers_Fichier { Id = id, ImportsFichiers_Valise = new ImportsFichiers_Valise { ImportsFichiers_ValiseCouvertures = new ImportsFichiers_ValiseCouvertures { IdLotLie = lot } } };
                fichier.ImportsFichiers_FichierCouvertures = new ImportsFichiers_FichierCouvertures { IdIsuLie = isu };
                return fichier;
            }
            // File 10 is batch 7, ISU 30; file 11 is batch 5, ISU 40.
            var fichiers = new[] { Fichier(10, 7, 30), Fichier(11, 5, 40) }.AsQueryable();
            var eans = new[] { Ean("9782070360024", 5, 74), Ean("9782800000001", 6, 74) };
            eans[0].Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque[0].Societe_Marque.FormeLongueVelralor = "Actes Sud";
            eans[1].Enregistrement_Fiche.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque[0].Societe_Marque.FormeLongueVelralor = "Zoé";
            // Blob 3 has no file and its EAN has no record in eans, so it has no batch, ISU or
            // brand to sort by.
            var blobs = new[] { new BlobRow { Id = 1, Ean = "9782070360024", IdFichier = 10 }, new BlobRow { Id = 2, Ean = "9782800000001", IdFichier = 11 }, new BlobRow { Id = 3, Ean = "9791000000002" } };
            int[] Sorted(BlobOrderBy by, bool descending) =>
                EnregistrementService.SortBlobs(blobs.AsQueryable(), new[] { SortParam.New(by, descending) }, fichiers, eans.AsQueryable()).Select(b => b.Id).ToArray();

            // Descending by batch: blob 1 (7) before blob 2 (5), and blob 3, with none, last.
            Assert.Equal(new[] { 1, 2, 3 }, Sorted(BlobOrderBy.Lot, true));
            // Ascending by ISU puts blob 3 first, then 30 and 40; together with the previous case,
            // a missing value sorts lowest.
            Assert.Equal(new[] { 3, 1, 2 }, Sorted(BlobOrderBy.Isu, false));
            // Descending by the brand's long form puts blob 2's brand name before blob 1's, with
            // blob 3, which has no brand, last.
            Assert.Equal(new[] { 2, 1, 3 }, Sorted(BlobOrderBy.Marques, true));
        }

        /// <summary>
        /// Rank equals id, so a title's starting order is its id order; every title belongs to
        /// record 9.
        /// </summary>
        private static Enregistrement_RedactionTitre Titre(int id, bool opp, bool contenu) =>
            new Enregistrement_RedactionTitre { Id = id, IdEnregistrement = 9, IsOpp = opp, IsContenu = contenu, Rang = (short)id, Numerotation = "" };

        [Fact]
        public void AMainTitleListsTheRecordsSetAndContentTitlesAndSavesTheirOrderPropertiesAndRemovals()
        {
            // Title 1 is the main title, 2 a set title marked dependent, and 3, 4 and 6 content
            // titles; title 6 carries an author link.
            var titres = new List<Enregistrement_RedactionTitre> { Titre(1, false, false), Titre(2, true, false), Titre(3, false, true), Titre(4, false, true), Titre(6, false, true) };
            titres[1].TitreDependant = true;
            titres[4].Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Id = 5 });
            var bloc = BlocTitre.ServerCreate(9, EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, 1));
            // Filled from the main title and the whole list, the bloc gets one set-title entry and
            // three content entries.
            EnregistrementDomainService.FillTitresProperties(bloc, titres[0], titres);
            Assert.True(bloc.TitreEnsemblePropertyList.Single().IsTitreDependant);
            Assert.Equal(3, bloc.TitreContenuPropertyList.Count);

            bloc.TitreEnsemblePropertyList[0].Numerotation = "4";
            var contenus = bloc.TitreContenuPropertyList;
            // The edit swaps contents 3 and 4, drops content 6 and marks title 3 as priority.
            bloc.TitreContenuPropertyList = new List<BlocTitre.TitreContenuProperties> { contenus[1], contenus[0] };
            contenus[0].Prioritaire = true;
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            // Each title is attached so the save's updates and deletions are tracked by rdc.
            titres.ForEach(rdc.Enregistrement_RedactionTitre.Attach);
            // The list passed leaves out the main title; ranks are expected to follow the new list
            // order (title 3 gets 2, title 4 gets 1), and title 6 is deleted with its author link.
            EnregistrementDomainService.SaveTitresProperties(bloc, titres.Skip(1).ToList(), rdc);

            Assert.Equal("4", titres[1].Numerotation);
            Assert.Equal(new short[] { 2, 1 }, new[] { titres[2].Rang, titres[3].Rang });
            Assert.True(titres[2].TitreContenuPrioritaire);
            var deletes = rdc.GetChangeSet().Deletes;
            // Sorting puts the title before its author link so the comparison ignores change-set
            // order.
            Assert.Equal(new object[] { titres[4], titres[4].Enregistrement_RedactionTitreLiaisonAuteur[0] }, deletes.OrderByDescending(d => d is Enregistrement_RedactionTitre));
        }

        /// <summary>
        /// Each work's title is an XElement holding its id, so copied titles can be told apart.
        /// </summary>
        private static Oeuvre_Oeuvre Oeuvre(int id, byte categorie = 1) => new Oeuvre_Oeuvre { Id = id, IdCategorie = categorie, Titre = new XElement("titre", id) };

        [Fact]
        public void EditingTitlesCopiesTheRecordsSetTitlesItsWorkAsMainTitleAndTheWorksItContainsWithTheirAuthors()
        {
            var oc = Oeuvre(10, Constants.Oeuvre.Categorie.IdOCT);
            oc.Oeuvre_LiaisonAuteur.Add(new Oeuvre_LiaisonAuteur { Id = 100, IdAuteur = 1, IdCodeContribution = 1, Rang = 1 });
            oc.Oeuvre_LiaisonAuteur.Add(new Oeuvre_LiaisonAuteur { Id = 101, IdAuteur = 2, IdCodeContribution = 1, Rang = 2 });
            // Works 20 (dependent) and 21 are set works grouping oc; the record has a mention row
            // only for work 20.
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = Oeuvre(20, Constants.Oeuvre.Categorie.IdOPP), IdOeuvreLieOeuvre_Oeuvre = oc, TitreDependant = true };
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = Oeuvre(21, Constants.Oeuvre.Categorie.IdOPP), IdOeuvreLieOeuvre_Oeuvre = oc };
            // oc comprises work 30 at rank 2 and work 31 at rank 1.
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(30), RangOeuvreLie = 2 };
            new Oeuvre_LiaisonComprend { Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = Oeuvre(31), RangOeuvreLie = 1 };
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale { Oeuvre_Oeuvre = oc } };
            fiche.Enregistrement_TitreMentionNumerotation.Add(new Enregistrement_TitreMentionNumerotation { IdOeuvre = 20, Numerotation = "3" });
            var titre31 = new XElement("titre", "31 ici");
            // Work 31 gets the record's own title and priority flag; the record's form for author
            // link 100 is "J. D.".
            fiche.Enregistrement_TitreMentionNumerotation.Add(new Enregistrement_TitreMentionNumerotation { IdOeuvre = 31, Titre = titre31, Numerotation = "", TitreContenuPrioritaire = true });
            fiche.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdLiaisonAuteur = 100, FormeNominale = "J. D." });

            var titres = EnregistrementDomainService.TitresOeuvres(fiche);

            // Order is the set title, then oc as main title, then contents by rank (31 before 30);
            // work 21, with no mention row, is not listed.
            Assert.Equal(new[] { "20 opp 1", "10 1", "31 contenu 1", "30 contenu 2" },
                titres.Select(t => t.IdOeuvre + (t.IsOpp ? " opp " : t.IsContenu ? " contenu " : " ") + t.Rang));
            // Every copied title gets completeness level 255.
            Assert.True(titres.All(t => t.IdNiveauCompletudeTitre == 255));
            Assert.Equal(new object[] { true, "3" }, new object[] { titres[0].TitreDependant, titres[0].Numerotation });
            // The main title is the work's own XElement, while content 31 takes the record's title
            // from its mention row.
            Assert.Equal(new[] { oc.Titre, titre31 }, new[] { titres[1].Titre, titres[2].Titre });
            Assert.True(titres[2].TitreContenuPrioritaire);
            var auteurs = titres[1].Enregistrement_RedactionTitreLiaisonAuteur;
            // Author 1 takes the record's form and no privilege; author 2 has no record form, so
            // its form is null and its privilege true.
            Assert.Equal(new object[] { 1, "J. D.", false, 2, null, true }, auteurs.SelectMany(a => new object[] { a.IdAuteur, a.FormeNominaleAuteur, a.Privilege }));
        }

        [Fact]
        public void ValidatingATitleMakesItsAuthorsItsWorksAuthorLinksWithTheRecordsFormsOfThem()
        {
            var oeuvre = Oeuvre(10);
            // Author 1 is kept but moves from rank 2 to 1; author 2, also linked from record 8, is
            // dropped from the title.
            var garde = new Oeuvre_LiaisonAuteur { Id = 100, IdAuteur = 1, IdCodeContribution = 1, Rang = 2 };
            var retire = new Oeuvre_LiaisonAuteur { Id = 101, IdAuteur = 2, IdCodeContribution = 1, Rang = 1 };
            retire.Enregistrement_LiaisonAuteur.Add(new Enregistrement_LiaisonAuteur { IdEnregistrement = 8 });
            oeuvre.Oeuvre_LiaisonAuteur.Add(garde);
            oeuvre.Oeuvre_LiaisonAuteur.Add(retire);
            var titre = Titre(1, false, false);
            titre.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Rang = 1, IdAuteur = 1, IdCodeContribution = 1, FormeNominaleAuteur = "J. D.", Privilege = true });
            titre.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Rang = 2, IdAuteur = 3, IdCodeContribution = 70, FormeNominaleAuteur = "" });
            // This author has only a person id; the single Oeuvre_LiaisonAuteur insert is author
            // 3's, so no work link is made for it.
            titre.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur { Rang = 3, IdPersonne = 4, IdCodeContribution = 1 });
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Oeuvre_Oeuvre.Attach(oeuvre);

            // Record 9's author links are inserted for the kept and the added work link: the kept
            // one with "J. D." and privilege, the added one with a null form instead of the empty
            // string and no privilege.
            EnregistrementDomainService.SaveAuteursOeuvre(9, titre, oeuvre, rdc);

            var changes = rdc.GetChangeSet();
            var ajout = changes.Inserts.OfType<Oeuvre_LiaisonAuteur>().Single();
            Assert.Equal(new[] { 1, 2 }, new[] { garde.Rang, ajout.Rang });
            Assert.Equal(new object[] { 3, (short)70 }, new object[] { ajout.IdAuteur, ajout.IdCodeContribution });
            Assert.Equal(new object[] { "J. D.", true, null, false },
                changes.Inserts.OfType<Enregistrement_LiaisonAuteur>().OrderBy(l => l.Oeuvre_LiaisonAuteur.Rang).SelectMany(l => new object[] { l.FormeNominale, l.Privilege }));
            // The removed work link is deleted together with its record link, even though that
            // link belongs to record 8.
            Assert.Equal(new object[] { retire, retire.Enregistrement_LiaisonAuteur[0] }, changes.Deletes.OrderByDescending(d => d is Oeuvre_LiaisonAuteur));
        }

        [Fact]
        public void APeriodicalsSeriesLinksAreItsSetTitles()
        {
            var liee = Titre(2, true, false);
            // liee points to existing series 5, while proposee holds a proposed title instead.
            liee.IdSerieRevue = 5;
            var proposee = Titre(3, true, false);
            proposee.Titre = TitreCalipseUtils.TitreDetailsToXml(new TitreDetails("Cahiers"));
            var liaisons = new List<BlocTitreRevue.LiaisonSerieRevue> { EnregistrementDomainService.LiaisonSerieRevue(liee, "Revue liée"), EnregistrementDomainService.LiaisonSerieRevue(proposee, null) };
            // A linked series shows the label passed in; a proposed one shows the normalized form
            // of its stored title.
            Assert.Equal(new[] { "Revue liée", new TitreDetails("Cahiers").TitreNorme() }, liaisons.Select(l => l._Titre));
            Assert.Null(liaisons[0].PropositionSerieRevue);

            liaisons[0].Numerotation = "4";
            liaisons.Reverse();
            // Now the linked series is second with numbering 4, and proposee's entry is replaced
            // by a new proposal, so proposee is no longer listed.
            liaisons[0] = new BlocTitreRevue.LiaisonSerieRevue { PropositionSerieRevue = new TitreDetails("Nouvelle série") };
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Enregistrement_RedactionTitre.Attach(liee);
            rdc.Enregistrement_RedactionTitre.Attach(proposee);
            // Title 1 serves as the main title; the inserted row gets record 9, rank 1, the set
            // flag and completeness 255.
            EnregistrementDomainService.SaveLiaisonsSerieRevue(Titre(1, false, false), liaisons, new[] { liee, proposee }, rdc);

            var changes = rdc.GetChangeSet();
            var nouvelle = changes.Inserts.OfType<Enregistrement_RedactionTitre>().Single();
            Assert.Equal(new object[] { 9, true, (short)1, (byte)255, "Nouvelle série" },
                new object[] { nouvelle.IdEnregistrement, nouvelle.IsOpp, nouvelle.Rang, nouvelle.IdNiveauCompletudeTitre, nouvelle.Titre.TitreDetailsFromXml().Titre.Libelle });
            // The linked row is updated in place: its rank follows its new position, its series is
            // unchanged and its numbering is copied.
            Assert.Equal(new object[] { (short)2, 5, "4" }, new object[] { liee.Rang, liee.IdSerieRevue, liee.Numerotation });
            // proposee, absent from the new list, is the only deletion.
            Assert.Same(proposee, changes.Deletes.Single());
        }

        [Fact]
        public void DeletingARecordDeletesTheRowsTheDatabaseKeepsItBy()
        {
            var fiche = Fiche();
            // An event linked to event 2, a previous-record row and a summary are added to the
            // card built by Fiche.
            var evenement = new Enregistrement_Evenement { Id = 1, IdEnregistrement = 9 };
            evenement.Enregistrement_EvenementLien.Add(new Enregistrement_EvenementLien { IdEvenementLie = 2 });
            fiche.Enregistrement_Evenement.Add(evenement);
            fiche.Enregistrement_Precedent.Add(new Enregistrement_Precedent { Id = 3, IdEnregistrementLie = 8 });
            fiche.Enregistrement_Resume.Add(new Enregistrement_Resume { IdFournisseur = 1 });
            var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };
            rdc.Enregistrement_Fiche.Attach(fiche);
            EnregistrementDomainService.DeleteLignesFiche(fiche, rdc);

            // The ISBN and ISBN13 rows are deleted, but the card's EAN and its market are not
            // among the expected deletions.
            Assert.Equal(new[] { "Enregistrement_Evenement", "Enregistrement_EvenementLien", "Enregistrement_ISBN", "Enregistrement_ISBN13", "Enregistrement_Precedent", "Enregistrement_Resume" },
                rdc.GetChangeSet().Deletes.Select(d => d.GetType().Name).OrderBy(n => n, StringComparer.Ordinal));
        }
    }
}
