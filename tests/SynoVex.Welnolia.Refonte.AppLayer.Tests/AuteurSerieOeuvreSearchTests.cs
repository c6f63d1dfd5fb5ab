/*
 * Exercises the in-memory parts of the author and series searches. These are the facet counts
 * built from result rows and the matching of an author row against a query's activity and date
 * criteria. Facets come back as id and count pairs, flattened to strings for comparison.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using Xunit;
using Statut = SynoVex.Welnolia.Refonte.Constants.Global.Statut;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The author, series and work search rules that need no database: the criteria read on the rows, the facets.</summary>
    public class AuteurSerieOeuvreSearchTests
    {
        /// <summary>
        /// Flattens each facet entry to "id:count" in the order returned, so facet ordering is part
        /// of each assertion.
        /// </summary>
        private static string[] Counts<T>(IEnumerable<CountedId<T>> counts) => counts.Select(c => c.Id + ":" + c.Count).ToArray();

        [Fact]
        public void AuthorFacetsCountWhatTheirCriteriaFilterOn()
        {
            var rows = new List<AuteurService.Row>
            {
                new AuteurService.Row { Id = 1, Rapproche = true, LanguesEcriture = new short[] { 10, 11 }, Contributions = new short[] { 70, 70 } },
                new AuteurService.Row { Id = 2, LanguesEcriture = new short[] { 10 }, LanguesTraduction = new short[] { 12 } },
                new AuteurService.Row { Id = 3 },
            };

            // Traced: rows 2 and 3 are not rapproché and count under id 1, while row 1 counts
            // under id 2, and VentilateOrderBy.Count puts the larger count first. Row 1 lists
            // contribution code 70 twice yet it counts once. Row 3, with no language or
            // contribution arrays, adds nothing to those facets.
            var ventilator = AuteurService.Ventilator(rows, VentilateOrderBy.Count);

            Assert.Equal(new[] { "1:2", "2:1" }, Counts(ventilator.IdRapprochement));
            Assert.Equal(new[] { "10:2", "11:1" }, Counts(ventilator.IdLangueEcriture));
            Assert.Equal(new[] { "12:1" }, Counts(ventilator.IdLangueTraduite));
            Assert.Equal(new[] { "70:1" }, Counts(ventilator.IdCodeContribution));
        }

        [Fact]
        public void AuthorActivityAndDatesAreMatchedToThePrecisionGiven()
        {
            var query = new AuteurQuery { Activite = ActiviteFiche.Active, DateDebutNaissance = " 1950     ", DateFinMort = "2001" };
            // The row's values carry spaces and a trailing question mark, and the query's start
            // year is padded; matching must still work at the year precision the query gives.
            var welnolia = new AuteurService.Row { IdStatut = (byte)Statut.Actif, DateDebut = " 19500312 ", DateFin = " 20011224?" };
            // Its own start year does not match the query, but its second pair of values does, so
            // either pair can satisfy the criteria.
            var obvolio = new AuteurService.Row { IdStatut = (byte)Statut.Actif, DateDebut = " 1949    ", DateDebutObvoLio = " 1950    ", DateFinObvoLio = " 2001    " };

            Assert.True(AuteurService.Matches(query, welnolia));
            Assert.True(AuteurService.Matches(query, obvolio));
            // The query asks for active records, so the same row fails once its status is
            // inactive.
            obvolio.IdStatut = (byte)Statut.Inactif;
            Assert.False(AuteurService.Matches(query, obvolio));
            // A day-level criterion in day/month/year form matches the row's full value, while a
            // later end year does not.
            query.DateDebutNaissance = "12/03/1950";
            Assert.True(AuteurService.Matches(query, welnolia));
            query.DateFinMort = "2002";
            Assert.False(AuteurService.Matches(query, welnolia));
        }

        [Fact]
        public void SeriesRapprochementFacetTakesTheClientIds()
        {
            var found = new List<SerieListData> { new SerieListData(1) { Rapproche = true }, new SerieListData(2), new SerieListData(3) };

            // The second argument is an empty lookup, so only the rows' own Rapproche flags feed
            // the facet. The expected counts then match the author test's.
            var ventilator = SerieService.Ventilator(found, new int[0].ToLookup(i => i), VentilateOrderBy.Label);

            Assert.Equal(new[] { "1:2", "2:1" }, Counts(ventilator.IdRapprochement));
        }
    }
}
