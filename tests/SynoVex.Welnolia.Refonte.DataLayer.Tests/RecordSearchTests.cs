/*
 * Runs EnregistrementSearch over record graphs built in memory, so each query is checked against a
 * known set of records instead of a database. Fiche builds one record with its EAN, market,
 * distribution and price. Its parameters turn off one condition at a time. Search wraps the
 * records and a small Dewey LH table in an EnregistrementSearchSource. Found chains Select and
 * SortedIds with no sort over the whole range, so it returns every id a query keeps. Each test
 * builds a query from blocks of parameters plus include, exclude or ventilation lists, then
 * compares the ids found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using Xunit;
using P = SynoVex.Welnolia.Refonte.Search.Enregistrement.EnregistrementQuery.QueryParameters;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    /// <summary>The record search (EnregistrementSearch) run over records in memory.</summary>
    public class RecordSearchTests
    {
        /// <summary>Dewey LH rules: theme 10 gives LH 5, theme 61 gives LH 6; other themes none.</summary>
        private class Indexation : IndexationTableData
        {
            public Indexation()
            {
                deweyLHList = new List<IdCodeLibelle<short>> { new IdCodeLibelle<short>(5, "840", "Romans"), new IdCodeLibelle<short>(6, "370", "Scolaire") };
                // Fiche's default theme 10 is the one given an LH here, so a record only loses its
                // Dewey LH when a test passes another theme, as Fiche(3, theme: 20) does.
                deweyLHCalculList = new List<DeweyLHCalcul> { new DeweyLHCalcul(10, "", "", 5, 0), new DeweyLHCalcul(61, "", "", 6, 0) };
            }
        }

        /// <summary>
        /// The planning week passed to both LDS blocks. Fiche's default publication day falls
        /// inside it, and the day after Au falls outside.
        /// </summary>
        private static readonly DateTime Du = new DateTime(2024, 3, 4), Au = new DateTime(2024, 3, 10);

        /// <summary>A valid, accessible, complete record of category 100, theme 10, on the French market (available, priced, out on 6 March).</summary>
        private static Enregistrement_Fiche Fiche(int id, int? theme = 10, DateTime? parution = null, byte disponibilite = 1, bool prix = true,
            int? numeroLDS = null, short categorie = 100, params int[] genres)
        {
            var f = new Enregistrement_Fiche
            {
                IdEnregistrement = id, IdEtat = (byte)Constants.Global.Etat.Valide, Accessibilite = true, IdNiveauCompletude = NiveauCompletude.IdComplet,
                IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia, IdCategorie = categorie, NumeroLH_LDS = numeroLDS
            };
            // A null theme leaves the record with no theme link at all.
            if (theme.HasValue)
                f.Enregistrement_LiaisonTheme = new Enregistrement_LiaisonTheme { IdTheme = theme.Value };
            foreach (var genre in genres)
                f.Enregistrement_LiaisonGenre.Add(new Enregistrement_LiaisonGenre { IdGenre = genre });
            // Each record gets one market holding one distribution. IdDisponibilite 1 is the
            // default, and the LDS test passes 2 for its forthcoming record.
            var distribution = new Enregistrement_Distribution { Id = id, IdDisponibilite = disponibilite };
            if (prix)
                distribution.Enregistrement_Prix.Add(new Enregistrement_Prix { PrixTTC = 20m });
            // IdPays 74 matches the country the LDS test gives both blocks. Without a given
            // parution, the market falls inside the planning week.
            var marche = new Enregistrement_Marche { Id = id, IdPays = 74, DateParution = parution ?? new DateTime(2024, 3, 6) };
            marche.Enregistrement_Distribution.Add(distribution);
            // Appending the id keeps each record's EAN distinct.
            var ean = new Enregistrement_EAN { Id = id, EAN = "978000000000" + id, Type = TypeIsbnEan.Juste };
            ean.Enregistrement_Marche.Add(marche);
            f.Enregistrement_EAN.Add(ean);
            return f;
        }

        /// <summary>
        /// AsQueryable runs the search's LINQ over these objects, so the query logic is exercised
        /// without a database.
        /// </summary>
        private static EnregistrementSearch Search(params Enregistrement_Fiche[] fiches) =>
            new EnregistrementSearch(new EnregistrementSearchSource { Fiches = fiches.AsQueryable(), Indexation = new Indexation() });

        /// <summary>
        /// No sort parameters, a start of 0 and a count of int.MaxValue ask for every id the
        /// selection keeps.
        /// </summary>
        private static int[] Found(EnregistrementSearch search, EnregistrementQuery query) =>
            search.SortedIds(search.Select(query), null, 0, int.MaxValue).ToArray();

        [Fact]
        public void TheLdsPlanningFindsTheWeeksAvailableIndexedPricedBooksAndTheForthcomingOnesOfItsExtraThemes()
        {
            // Category 100 is Fiche's default. The Epub category is listed too, yet Fiche(9) in it
            // must still stay out. No record uses 200.
            var categories = new List<Categorie>
            {
                new Categorie(100, 1, "LBR", "Livre broché", "", true),
                new Categorie((short)LibelleExternePhysique.Epub, 2, "LEP", "Epub", "", true),
                new Categorie(200, 3, "DVD", "DVD", "", true),
            };
            var fournisseurs = new List<byte> { (byte)Constants.Systeme.Fournisseur.Welnolia };
            // As EnregistrementListLDSViewModel.InitQuery builds it for an open planning.
            var query = new EnregistrementQuery { Parameters = new[] { new P(), new P() } };
            // Block 0 is the main planning over the week, categories, country 74 and supplier. Its
            // records are joined with block 1's: Fiche(1) comes from block 0 and Fiche(6) from
            // block 1.
            query.Parameters[0].InitializeLHLDS(Du, Au, categories, 74, fournisseurs);
            // Fiche(7) is built exactly like Fiche(1), so only this list keeps it out.
            query.Parameters[0].ExcludeIdEnregistrementList = new List<int> { 7 };
            // Block 1 also gets the extra theme list 61, 62, 63 and 71.
            query.Parameters[1].InitializeLHLDS_More(Du, Au, categories, 74, fournisseurs, new List<int> { 61, 62, 63, 71 });

            var search = Search(
                Fiche(1),                                         // in: available this week, Dewey LH from theme 10, priced
                Fiche(2, numeroLDS: 12),                          // out: already in the LDS of issue 12
                Fiche(3, theme: 20),                              // out: its theme gives no Dewey LH
                Fiche(4, parution: new DateTime(2024, 3, 11)),    // out: published after the planning's dates
                Fiche(5, prix: false),                            // out: no price
                Fiche(6, theme: 61, disponibilite: 2),            // in by the extra themes: forthcoming, theme 61
                Fiche(7),                                         // out: in the exclusion list
                Fiche(8, theme: 61),                              // out: theme 61 is left out of the main block, and it is not forthcoming
                Fiche(9, categorie: (short)LibelleExternePhysique.Epub)); // out: e-books are not in the LDS

            Assert.Equal(new[] { 1, 6 }, Found(search, query));
        }

        [Fact]
        public void AnEmptyBlockFindsNothingSoOnlyTheIncludedRecordsComeAndTheExcludedOnesGo()
        {
            var search = Search(Fiche(1), Fiche(2), Fiche(3, theme: 20));
            // CreateSingle with no block matches no record by itself, so the result is just the
            // included record 2.
            var query = EnregistrementQuery.CreateSingle();
            query.IdsEnregistrementToInclude.Add(2);
            Assert.Equal(new[] { 2 }, Found(search, query));

            // A theme block on 10 matches records 1 and 2 but not 3 (theme 20). Excluding 1 then
            // leaves 2, so the exclusion list wins over a matching block.
            var themes = new P();
            themes.Theme.UseIds = true;
            themes.Theme.Ids.Add(10);
            query = EnregistrementQuery.CreateSingle(themes);
            query.IdsEnregistrementToExclude.Add(1);
            Assert.Equal(new[] { 2 }, Found(search, query));
        }

        [Fact]
        public void AProductResultListsItsStoredRecordsThatStillExist()
        {
            // ProduitResultat gives the stored ids of a product result: 5 gives 3 and 99, any
            // other id none. Only 3 exists among the records, so 99 is dropped.
            var search = new EnregistrementSearch(new EnregistrementSearchSource
            {
                Fiches = new[] { Fiche(1), Fiche(3) }.AsQueryable(), ProduitResultat = id => id == 5 ? new[] { 3, 99 } : new int[0]
            });
            Assert.Equal(new[] { 3 }, Found(search, EnregistrementQuery.CreateSingle(new P { IdResultatProduit = 5 })));
        }

        [Theory]
        [InlineData("LDS12", new[] { 2 })]
        [InlineData("LDS<20", new[] { 2 })]
        [InlineData("LDS-1", new[] { 1 })]
        [InlineData("LDS12, lds20", new[] { 2, 4 })]
        [InlineData("LDS 12x", new int[0])]
        public void AProductNumberSelectsTheRecordsOfThatLivresHebdoPlanning(string noProduit, int[] expected)
        {
            // 1 in no LDS yet, 2 in issue 12, 3 kept out of every LDS (0), 4 in issue 20.
            var search = Search(Fiche(1), Fiche(2, numeroLDS: 12), Fiche(3, numeroLDS: 0), Fiche(4, numeroLDS: 20));
            // LDS12 gives issue 12, record 2. LDS<20 keeps 2 but neither 3 (0, kept out) nor 1 (no
            // issue). LDS-1 picks records in no LDS yet. A comma list is read case-insensitively
            // and joined, giving 2 and 4. A malformed number as in LDS 12x finds nothing.
            Assert.Equal(expected, Found(search, EnregistrementQuery.CreateSingle(new P { NoProduit = noProduit })));
        }

        [Theory]
        [InlineData(new[] { 1 }, new[] { 1, 2 })]
        [InlineData(new[] { 1, 2 }, new[] { 2 })]
        [InlineData(new[] { 0 }, new[] { 3 })]
        public void TheVentilationPathKeepsTheRecordsHavingEveryValueItWentThroughZeroMeaningNone(int[] path, int[] expected)
        {
            // Record 1 has genre 1, record 2 genres 1 and 2, record 3 none. The path [1] keeps 1
            // and 2, [1, 2] keeps only 2, which has both, and [0] keeps 3, the record with no
            // genre.
            var search = Search(Fiche(1, genres: new[] { 1 }), Fiche(2, genres: new[] { 1, 2 }), Fiche(3));
            // A Valide-state block matches every Fiche here, so the ventilation path alone narrows
            // the result.
            var valides = new P();
            valides.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);
            var query = EnregistrementQuery.CreateSingle(valides);
            foreach (var genre in path)
                query.VentilationIdGenre.Add(genre);

            Assert.Equal(expected, Found(search, query));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RecordsArePagedInTheAskedOrderWhetherTheDatabaseOrTheMemorySorts(bool inMemory)
        {
            // Records 2 and 3 share a publication day, so the order between equal keys is tested
            // too.
            var search = Search(Fiche(1, parution: new DateTime(2024, 3, 5)), Fiche(2, parution: new DateTime(2024, 3, 7)),
                Fiche(3, parution: new DateTime(2024, 3, 7)), Fiche(4, parution: new DateTime(2024, 3, 6)));
            var valides = new P();
            valides.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);
            var query = EnregistrementQuery.CreateSingle(valides);
            // Record 1 is already found by the block, so including it leaves the set of ids
            // unchanged and both runs must return the same page.
            if (inMemory)
                query.IdsEnregistrementToInclude.Add(1);

            // The expected page fits a descending date order with ties by increasing id (2, 3, 4,
            // 1) read as skip 1, take 2, which leaves 3 and 4.
            var page = search.SortedIds(search.Select(query), new[] { SortParam.New(EnregistrementOrderBy.DateParution, true) }, 1, 2);

            Assert.Equal(new[] { 3, 4 }, page);
        }
    }
}
