/*
 * Checks the search query contracts. It covers DataContractSerializer round trips of author and
 * record queries, including an old flag and null sets read back, and Clone of several query types
 * keeping their criteria without sharing collections. It also covers equality of date ranges and
 * sort parameters, sort-key parsing, serving sub-ranges from a held result page, and grouping keys
 * of the record ventilator. Reflection reaches members that a test cannot set through plain
 * property syntax.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using Xunit;

public class SearchQueryTests
{
    /// <summary>
    /// Serializes to memory and reads back with one DataContractSerializer. The stream is rewound
    /// before ReadObject because writing leaves it at its end.
    /// </summary>
    static T RoundTrip<T>(T query)
    {
        var serializer = new DataContractSerializer(typeof(T));
        using (var stream = new MemoryStream())
        {
            serializer.WriteObject(stream, query);
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }
    }

    [Fact]
    public void AuthorQuery_SentToTheServer_KeepsItsCriteria()
    {
        var query = new AuteurQuery { ElementForme = "Hugo", HasEnregistrements = true };
        query.IdCategorie.Add(1);
        query.Gestion.EtatCollection.Add(Etat.Valide);

        var received = RoundTrip(query);

        Assert.Equal("Hugo", received.ElementForme);
        Assert.Equal(new byte[] { 1 }, received.IdCategorie);
        Assert.Equal(new[] { Etat.Valide }, received.Gestion.EtatCollection);
        // The summary lists the category ids in brackets, the form text in quotes and
        // HasEnregistrements as a closing phrase. The management state added above does not appear
        // in it.
        Assert.Equal("IdCategorie=[1], ElementForme=\"Hugo\", avec enregistrements", received.ToString());
    }

    [Fact]
    public void AuthorQuery_OldLimiterAuteursFlag_BecomesHasEnregistrements()
    {
        var query = new AuteurQuery();
        // LimiterAuteursObsolete is not public, so reflection sets it. The round trip must carry
        // its value into HasEnregistrements.
        typeof(AuteurQuery).GetProperty("LimiterAuteursObsolete", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(query, true);

        var received = RoundTrip(query);

        Assert.True(received.HasEnregistrements);
        Assert.Equal("avec enregistrements", received.ToString());
    }

    [Fact]
    public void Clone_IsIndependentOfTheOriginal()
    {
        var query = new AuteurQuery();
        query.Gestion.EtatCollection.Add(Etat.Propose);

        // The clone must get its own Gestion states and category list, so adding to them leaves
        // the original with only Propose and an empty IdCategorie.
        var clone = (AuteurQuery)query.Clone();
        clone.Gestion.EtatCollection.Add(Etat.Valide);
        clone.IdCategorie.Add(2);

        Assert.Equal(new[] { Etat.Propose }, query.Gestion.EtatCollection);
        Assert.Empty(query.IdCategorie);
    }

    /// <summary>
    /// Clone must also carry members declared on derived query types: IdLot here and
    /// AndAllParameters in the next test.
    /// </summary>
    [Fact]
    public void Clone_KeepsTheLotFilterOfAMovementQuery()
    {
        var query = new SynoVex.Welnolia.Refonte.Search.ImportONIX.MouvementQuery { IdLot = 12 };

        Assert.Equal(12, ((SynoVex.Welnolia.Refonte.Search.ImportONIX.MouvementQuery)query.Clone()).IdLot);
    }

    [Fact]
    public void Clone_KeepsTheAndOfARecordQuery()
    {
        var query = new EnregistrementQuery { AndAllParameters = true };

        Assert.True(((EnregistrementQuery)query.Clone()).AndAllParameters);
    }

    [Fact]
    public void RecordQuery_SavedWithoutSuiviParSourceOrSupplier_ComesBackWithEmptySets()
    {
        var parameters = new EnregistrementQuery.QueryParameters { SourceCollection = null, FournisseurCollection = null };
        // IdUtilisateurSuiviPar is nulled through reflection and the two collections directly.
        // After deserialization all three must come back as empty sets rather than null.
        typeof(EnregistrementQuery.QueryParameters).GetProperty("IdUtilisateurSuiviPar").SetValue(parameters, null);

        var received = RoundTrip(parameters);

        Assert.Empty(received.IdUtilisateurSuiviPar);
        Assert.Empty(received.SourceCollection);
        Assert.Empty(received.FournisseurCollection);
    }

    [Fact]
    public void RejectionBreakdown_StartsWithAnEmptyBrandList()
    {
        // The test passes only if a new RejetVentilateur already has a Marque list that accepts an
        // item; a null list would throw NullReferenceException.
        new SynoVex.Welnolia.Refonte.Search.ImportONIX.RejetVentilateur().Marque.Add(SynoVex.Welnolia.Refonte.DataContracts.CountedId.New("Folio", 2));
    }

    [Fact]
    public void Clone_KeepsTheManagementCriteriaOfPortfolioAndControlQueries()
    {
        var portefeuille = new SynoVex.Welnolia.Refonte.Search.Portefeuille.PortefeuilleQuery();
        var controle = new SynoVex.Welnolia.Refonte.Search.ControleAction.ControleActionQuery();
        portefeuille.Gestion.EtatCollection.Add(Etat.Valide);
        controle.Gestion.EtatCollection.Add(Etat.Valide);

        // After Clone, each copy is read through QueryBase to check that both query kinds keep
        // their management states.
        Assert.Equal(new[] { Etat.Valide }, ((QueryBase)portefeuille.Clone()).Gestion.EtatCollection);
        Assert.Equal(new[] { Etat.Valide }, ((QueryBase)controle.Clone()).Gestion.EtatCollection);
    }

    [Theory]
    [InlineData(1, 2, 1, 2, true)]
    [InlineData(null, 2, null, 2, true)]
    [InlineData(1, 2, 2, 1, false)]
    [InlineData(1, null, 1, 2, false)]
    public void DateRange_EqualOnlyWhenBothBoundsMatch(int? min1, int? max1, int? min2, int? max2, bool equal)
    {
        var a = new DateRangeQuery { Min = Day(min1), Max = Day(max1) };
        // b is built through the copy constructor, so equality is tested against a copy. The ==
        // and != operators must agree, swapped bounds or a missing bound make the ranges differ,
        // and a comparison with null gives false.
        var b = new DateRangeQuery(new DateRangeQuery { Min = Day(min2), Max = Day(max2) });

        Assert.Equal(equal, a == b);
        Assert.Equal(!equal, a != b);
        Assert.False(a == null);
    }

    /// <summary>
    /// Turns a day number into that day of January 2020, or null, because attribute arguments
    /// cannot be DateTime values.
    /// </summary>
    static System.DateTime? Day(int? d) => d.HasValue ? new System.DateTime(2020, 1, d.Value) : (System.DateTime?)null;

    [Theory]
    [InlineData("Nationalite", true, "Nationalite desc")]
    [InlineData("Nationalite", false, "Nationalite")]
    [InlineData("nationalite", false, null)]
    [InlineData("", false, null)]
    public void SortParam_ParsesOnlyDeclaredKeys(string orderBy, bool descending, string expected)
    {
        // Keys must match an AuteurOrderBy name exactly, so "nationalite" and "" give null. The
        // descending flag adds " desc" to the text.
        Assert.Equal(expected, SortParam<AuteurOrderBy>.ParseRequest(orderBy, descending)?.ToString());
    }

    [Fact]
    public void SortParam_DirectionMatters()
    {
        // Two separately built parameters compare equal, so equality is by value, while a true
        // second argument to New makes them differ.
        Assert.Equal(SortParam.New(AuteurOrderBy.Etat), SortParam.New(AuteurOrderBy.Etat));
        Assert.NotEqual(SortParam.New(AuteurOrderBy.Etat), SortParam.New(AuteurOrderBy.Etat, true));
    }

    [Fact]
    public void SortParam_IsNotEqualToNullOrAnotherType()
    {
        // Equals returns false, without throwing, for null and for a bare enum value.
        Assert.False(SortParam.New(AuteurOrderBy.Etat).Equals(null));
        Assert.False(SortParam.New(AuteurOrderBy.Etat).Equals(AuteurOrderBy.Etat));
    }

    [Theory]
    [InlineData(22, 3, new[] { 22, 23, 24 })]
    [InlineData(28, 10, null)]   // runs past the held page
    [InlineData(15, 3, null)]    // starts before the held page
    [InlineData(55, 3, new int[0])] // past the total: empty page
    public void Result_SubRangeIsServedFromTheHeldPage(int start, int count, int[] expected)
    {
        // The page holds values 20 to 29 of 50, each equal to its position. Start 22 with count 3
        // gives 22, 23, 24. A range reaching 37 or starting at 15 leaves the page and gives null,
        // and start 55, past the total, gives an empty array.
        var page = new Result<int>(50, 20) { Results = Enumerable.Range(20, 10).ToArray() };

        Assert.Equal(expected, page.GetSubRange(start, count)?.Results);
    }

    [Fact]
    public void Ventilator_GroupsAvailabilityByStateAndCountry()
    {
        var keys = new[]
        {
            new EnregistrementVentilator.Disponibilite { Id = 2, IdPays = 5 },
            new EnregistrementVentilator.Disponibilite { Id = 2, IdPays = 5 },
            new EnregistrementVentilator.Disponibilite { Id = 5, IdPays = 2 },
        };

        // Keys with equal Id and IdPays group together, while the pair with the two values swapped
        // stands apart, giving counts 2 and 1.
        var counts = keys.GroupBy(k => k).Select(g => g.Count()).ToArray();

        Assert.Equal(new[] { 2, 1 }, counts);
        // NewEmpty gives a total of 0 and a ventilator whose IdDisponibilite collection exists but
        // is empty.
        var empty = VentilatedResult<int, EnregistrementVentilator>.NewEmpty();
        Assert.Equal(0, empty.Result.TotalCount);
        Assert.Empty(empty.Ventilator.IdDisponibilite);
    }
}
