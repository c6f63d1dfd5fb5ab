/*
 * Checks rules from the Shared library one by one: role checks on the current principal, text
 * encryption, code and label table lookups, the series link checker, title strings, physical
 * description profiles, control dialog ranks, date ranges, sort strings, the ISTC test and the
 * ONIX export and config readers. The only state shared between tests is the thread principal and
 * CustomPrincipal.ClientPrincipal, which the first test resets in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.OnixTools;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using Xunit;
using CategorieSerie = SynoVex.Welnolia.Refonte.Constants.Serie.Categorie;
using TypeControleAction = SynoVex.Welnolia.Refonte.Constants.Systeme.TypeControleAction;

public class SharedRulesTests
{
    [Fact]
    public void Principal_GrantsOnlyTheRolesItHolds()
    {
        // The current principal and ClientPrincipal outlive the test, so both are reset whatever
        // the outcome.
        var saved = Thread.CurrentPrincipal;
        try
        {
            CustomPrincipal.SetCurrentPrincipal(new CustomPrincipal(7, new GenericIdentity("anne"), new[] { "Enregistrement.Lecture" }, null));

            // Role names match case-sensitively: the lowercase name is refused though the held
            // role differs only in case.
            CustomPrincipal.DemandRole("Enregistrement.Lecture");
            CustomPrincipal.DemandAnyRole("Lot.Ecriture", "Enregistrement.Lecture");
            Assert.Throws<SecurityException>(() => CustomPrincipal.DemandRole("enregistrement.lecture"));
            Assert.False(CustomPrincipal.ClientIsInAnyRole("Lot.Ecriture"));
            Assert.Equal(7, CustomPrincipal.GetCurrentIdIf());

            // A GenericPrincipal holding the same role is still refused and gives id -1, so these
            // checks expect a CustomPrincipal as current principal.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("x"), new[] { "Enregistrement.Lecture" });
            Assert.Throws<SecurityException>(() => CustomPrincipal.DemandRole("Enregistrement.Lecture"));
            Assert.Equal(-1, CustomPrincipal.GetCurrentIdIf());
        }
        finally
        {
            Thread.CurrentPrincipal = saved;
            CustomPrincipal.ClientPrincipal = null;
        }
    }

    [Fact]
    public void Encryption_RoundTripsAndHidesTheText()
    {
        // Two encryptions of the same text give the same cipher, and the cipher decrypts back to
        // it.
        var cipher = MD5Encryption.Encrypt("mot de passé");

        Assert.DoesNotContain("passé", cipher);
        Assert.Equal(cipher, MD5Encryption.Encrypt("mot de passé"));
        Assert.Equal("mot de passé", MD5Encryption.Decrypt(cipher));
    }

    [Fact]
    public void TableData_LooksUpLabelsAndCodes()
    {
        // An unknown id gives an empty label. IdsToString with a cap of 2 joins the first two
        // labels and adds an ellipsis. GetCodeLibelle puts the label in brackets after the code.
        var roles = CodeLibelleData.New(new[] { IdCodeLibelle.New<short>(1, "AUT", "Auteur"), IdCodeLibelle.New<short>(2, "TRA", "Traducteur"), IdCodeLibelle.New<short>(3, "", "Autre") });

        Assert.Equal("", roles.GetLibelle(9));
        Assert.Equal("", roles.GetLibelleIf(1, 1));
        Assert.Equal("Auteur,Traducteur...", roles.IdsToString(new short[] { 1, 2, 3 }, 2));
        Assert.True(roles.TryGetIdFromCode("TRA", out var id) && id == 2);
        Assert.False(roles.TryGetIdFromCode("XXX", out _));
        Assert.Equal("AUT (Auteur)", roles.GetCodeLibelle(1));

        // GetListWithEmptyLibelle puts a blank entry first, with id -1 for short ids and 255 for
        // byte ids.
        var withBlank = LibelleData.New(new[] { IdLibelle.New<short>(1, "Auteur") }).GetListWithEmptyLibelle("(aucun)");
        Assert.Equal(new short[] { -1, 1 }, withBlank.Select(i => i.Id));
        Assert.Equal(255, new[] { IdLibelle.New<byte>(1, "a") }.ToList().GetListWithEmptyLibelle("-")[0].Id);
    }

    [Theory]
    [InlineData(CategorieEnregistrement.Revue, new byte[] { CategorieSerie.IdRevue, CategorieSerie.IdCollection }, 0)]
    [InlineData(CategorieEnregistrement.Revue, new byte[] { CategorieSerie.IdCollection }, 1)]                          // a review needs exactly one Revue series
    [InlineData(CategorieEnregistrement.Oeuvre, new byte[] { CategorieSerie.IdRevue }, 1)]                              // Revue series on a work
    [InlineData(CategorieEnregistrement.Oeuvre, new byte[] { CategorieSerie.IdCollection, CategorieSerie.IdPublicationRecurrente }, 1)] // out of order
    [InlineData(CategorieEnregistrement.Oeuvre, new byte[] { CategorieSerie.IdCollection, CategorieSerie.IdJournal, CategorieSerie.IdPublicationRecurrente }, 2)] // out of order after an unranked series
    [InlineData(CategorieEnregistrement.Produit, new byte[] { CategorieSerie.IdCollection, CategorieSerie.IdCollection, CategorieSerie.IdCollection, CategorieSerie.IdCollection }, 1)] // more than three collections
    [InlineData(CategorieEnregistrement.Produit, new byte[] { CategorieSerie.IdJournal }, 1)]
    public void SeriesLinks_FollowCategoryOrderAndCardinality(CategorieEnregistrement categorie, byte[] series, int errors)
    {
        // Categories are fed in link order, so the checker judges both order and count. Done
        // returns the list of errors found.
        var checker = new EnregistrementLiaisonSerieChecker(categorie);
        foreach (var idCategorie in series)
            checker.AddCatégorieSérie(idCategorie);

        Assert.Equal(errors, checker.Done().Count);
    }

    [Fact]
    public void Titraille_InsertsPhysicalDescriptionAfterTheTitleProper()
    {
        var titre = new TitreDetails("Petit prince");
        titre.Titre.TermeRejete = "Le";
        titre.Titre.SousTitre1 = "conte";
        var produit = new TitrailleDetails { Categorie = CategorieEnregistrement.Produit, Significatif = true, TitreCourant = titre };

        // The physical description goes between the title proper (rejected term, then title) and
        // the subtitle after a colon.
        Assert.Equal("Le Petit prince [Texte imprimé] : conte", StringTitrailleFactory.GenerateTitraille(produit, "[Texte imprimé]"));
        // Deleted and unknown records give placeholder titles in guillemets instead of a built
        // title.
        Assert.Equal("«Supprimé»", StringTitrailleFactory.GenerateTitraille(new TitrailleDetails { Categorie = CategorieEnregistrement.Supprimé }));
        Assert.Equal("«En cours de rédaction»", StringTitrailleFactory.GenerateListTitre(new TitrailleDetails { Categorie = CategorieEnregistrement.Inconnu }));
    }

    [Theory]
    [InlineData(2, 0, Profil.PhysiqueLivres)]
    [InlineData(9, 0, Profil.SurSupportPhysique)]
    [InlineData(12, 57, Profil.OuvrageNumerique)]
    [InlineData(12, 60, Profil.OuvrageNumeriqueMultiformat)]
    [InlineData(12, 55, Profil.OuvrageNumeriqueAudio)]
    [InlineData(12, 1, Profil.FichierNumerique)]
    public void PhysicalDescription_ProfileFollowsFamilyAndCategory(byte famille, short categorie, Profil expected)
    {
        // Family 12 splits by category: 57, 60 and 55 give the three digital book profiles, and
        // category 1 gives a digital file.
        var profil = DescriptionPhysiqueTableData.FamilleToProfil(famille, categorie);

        Assert.Equal(expected, profil);
        Assert.NotNull(DescriptionPhysiqueTableData.CreateProfil(profil, categorie));
    }

    [Fact]
    public void PhysicalDescription_UnknownFamilyIsRefused()
    {
        // Assert.Throws checks the exact type, so the refusal must be a plain Exception, not a
        // subclass.
        Assert.Throws<Exception>(() => DescriptionPhysiqueTableData.FamilleToProfil(99, 0));
    }

    [Theory]
    [InlineData(TypeControleAction.FdCProblemeAuteur, (short)2, true)]
    [InlineData(TypeControleAction.FdCProblemeAuteur, null, false)]
    [InlineData(TypeControleAction.FdCRevueProblemeTitre, (short)0, true)]
    [InlineData(TypeControleAction.FdCRevueProblemeTitre, (short)1, false)]
    [InlineData((short)1, null, true)]
    [InlineData((short)1, (short)0, false)]
    public void ControlDialog_TitleRankDependsOnTheControlType(short idType, short? rang, bool valid)
    {
        // The author problem needs a rank. The review title problem takes rank 0 but not 1. Type 1
        // takes no rank and refuses 0.
        Assert.Equal(valid, FicheDialogue.IsRangTitreValid(idType, rang));
    }

    [Fact]
    public void DateRanges_AcceptABcCenturyAsBound()
    {
        // A BC century written "-05" is accepted as the upper bound here and as the lower bound
        // below.
        Assert.Equal("<94@@", DateUtils.GetDateRanges(null, "-05").Last().To);
        Assert.NotEmpty(DateUtils.GetDateRanges("-05", null));
    }

    [Fact]
    public void Titraille_OfACollectionWithoutContainedElementsIsEmpty()
    {
        Assert.Equal("", StringTitrailleFactory.GenerateTitraille(new TitrailleDetails { Categorie = CategorieEnregistrement.Produit, ElementContenuList = new List<TitrailleDetails>() }));
        Assert.Equal("", StringTitrailleFactory.GenerateTitraille(new TitrailleDetails { Categorie = CategorieEnregistrement.Produit }));
    }

    [Fact]
    public void SortStrings_TreatAMissingFieldAsEmpty()
    {
        // The missing second field sorts as empty, so it comes before Victor.
        Assert.True(FrenchCulture.CompareSortStrings(new[] { "Hugo", null }, new[] { "Hugo", "Victor" }) < 0);
    }

    [Fact]
    public void Istc_CheckDigitIsTheWeightedSumModulo16()
    {
        // The hyphenated form of the code is what is tested and must be judged valid.
        Assert.Equal(IstcUtils.TestResult.Valid, IstcUtils.Test("0A9-2002-12B4A105-7", true));
    }

    [Fact]
    public void TableData_SkipsAnIdMissingFromTheTable()
    {
        // Id 9 has no entry and is skipped without leaving a separator.
        Assert.Equal("Auteur", LibelleData.New(new[] { IdLibelle.New<short>(1, "Auteur") }).IdsToString(new short[] { 9, 1 }));
    }

    [Fact]
    public void Onix_SplitValuesOnAOneStepPathBecomeSiblings()
    {
        // SPLIT cuts the value at ';'. With a one-step path, each piece becomes its own
        // RecordReference element under Product.
        var field = new ConversionField(false, false, "Ref", "RecordReference", new KeyValuePair<ConversionField.operationType, string>(ConversionField.operationType.SPLIT, ";"));
        var document = new Onix().GetXDocument("moi", new List<Dictionary<ConversionField, string>> { new Dictionary<ConversionField, string> { { field, "a;b" } } });

        Assert.Equal(new[] { "a", "b" }, document.Root.Element("Product").Elements("RecordReference").Select(e => e.Value));
    }

    [Fact]
    public void OnixConfig_KeepsAValueNoFormatMatchesAfterOneThatDoes()
    {
        // The Langue field's only format maps fre to FR.
        var config = XElement.Parse("<Config><Fields><Field><Name>Langue</Name><xpath>Language/LanguageCode</xpath><Formats><Format><IN>^fre$</IN><OUT>FR</OUT></Format></Formats></Field></Fields></Config>");
        var product = XElement.Parse("<Product><Language><LanguageCode>fre</LanguageCode></Language><Language><LanguageCode>eng</LanguageCode></Language></Product>");

        // eng matches no format and is kept as read, after the mapped value, in document order.
        Assert.Equal(new[] { "FR", "eng" }, new OnixProviderConfigValues(config, product, null, false).GetElementStrings("Langue"));
    }
}
