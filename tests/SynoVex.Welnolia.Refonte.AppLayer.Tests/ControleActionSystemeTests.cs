/*
 * Exercises the control-action service's query helpers on in-memory rows, plus a few related
 * system-service behaviours. Search runs Filter and then Sort over four fixed rows, with the
 * caller's rights fixed to CA.10.Lecture and CA.Gestion, so the CA.11 row is never returned. The
 * other tests cover several static helpers: breakdown ordering, shared action rights, import
 * detail building and a saved-query round trip. The last test calls instance methods under a
 * restricted principal to check that rights are enforced.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ControleAction;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Row = SynoVex.Welnolia.Refonte.AppLayer.Services.ControleActionService.Row;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    public class ControleActionSystemeTests
    {
        /// <summary>
        /// Rows 1 to 3 are readable with the granted right and row 4 is not. Row 1 has no
        /// responsible user and pole 2, rows 2 and 3 share priority 3, and row 1 is the only one
        /// created in the afternoon.
        /// </summary>
        private static readonly Row[] s_Rows =
        {
            new Row { Id = 1, HabilitationLecture = "CA.10.Lecture", IdUtilisateurResponsable = null, DateCreation = new DateTime(2024, 3, 1, 17, 0, 0), Priorite = 1, IdPoleSaisie = 2 },
            new Row { Id = 2, HabilitationLecture = "CA.10.Lecture", IdUtilisateurResponsable = 5, DateCreation = new DateTime(2024, 3, 2), Priorite = 3 },
            new Row { Id = 3, HabilitationLecture = "CA.10.Lecture", IdUtilisateurResponsable = 6, DateCreation = new DateTime(2024, 3, 3), Priorite = 3, IdPoleSaisie = 2 },
            new Row { Id = 4, HabilitationLecture = "CA.11.Lecture", IdUtilisateurResponsable = null, DateCreation = new DateTime(2024, 3, 1), Priorite = 4 },
        };

        /// <summary>
        /// Filter gets the caller's rights as its third argument and Sort orders the filtered
        /// query; only ids are compared, so the tests check order as well as membership.
        /// </summary>
        private static int[] Search(ControleActionQuery query, params SortParam<ControleActionOrderBy>[] sort)
        {
            return ControleActionService.Sort(ControleActionService.Filter(s_Rows.AsQueryable(), query, new[] { "CA.10.Lecture", "CA.Gestion" }), sort)
                .Select(r => r.Id).ToArray();
        }

        [Fact]
        public void SearchListsOnlyTheKindsTheCallerMayReadWithSansAffectationAsNoUser()
        {
            var query = new ControleActionQuery();
            // With no filter every readable row comes back, as 1, 2, 3, and row 4 never appears.
            Assert.Equal(new[] { 1, 2, 3 }, Search(query));

            // NoUser selects rows with a null responsible user and combines with real ids as an
            // or: row 1 matches NoUser, row 3 matches user 6, and row 2 with user 5 is dropped.
            query.IdUtilisateurResponsable.Add(ControleActionQuery.NoUser);
            query.IdUtilisateurResponsable.Add(6);
            Assert.Equal(new[] { 1, 3 }, Search(query));

            // Asking for a kind the caller may not read gives nothing rather than that kind.
            var other = new ControleActionQuery();
            other.IdHabilitationLecture.Add("CA.11.Lecture");
            // Naming the unreadable kind still returns nothing.
            Assert.Empty(Search(other));
        }

        [Fact]
        public void SearchFiltersByCreationDatesAndPoleAndSortsThenByIdForStablePages()
        {
            var query = new ControleActionQuery();
            // Row 1, created at 17:00, passes the noon minimum, and row 2, created exactly at the
            // maximum, is kept, so Max is inclusive; row 3 comes after it.
            query.DateCreation.Min = new DateTime(2024, 3, 1, 12, 0, 0);
            query.DateCreation.Max = new DateTime(2024, 3, 2);
            Assert.Equal(new[] { 1, 2 }, Search(query));

            var pole = new ControleActionQuery();
            pole.IdPoleSaisie.Add(2);
            // Rows 2 and 4 have no pole and drop out.
            Assert.Equal(new[] { 1, 3 }, Search(pole));

            // Priorite with true puts priority 3 before priority 1, and the tie between rows 2 and
            // 3 falls back to ascending id, so pages over equal priorities stay stable.
            Assert.Equal(new[] { 2, 3, 1 }, Search(new ControleActionQuery(), SortParam.New(ControleActionOrderBy.Priorite, true)));
        }

        [Fact]
        public void BreakdownIsByCountLargestFirstOrByLabel()
        {
            // Id 2 has the largest count; ids 1 and 3 tie at 2.
            var counts = new[] { CountedId.New((short)1, 2), CountedId.New((short)2, 7), CountedId.New((short)3, 2) };
            // Labels are looked up by id; index 0 is never used.
            Func<short, string> label = id => new[] { "", "Abandon", "Zèbre", "Bloc" }[id];

            // By count, id 2 comes first and the tied ids keep 1 before 3.
            Assert.Equal(new short[] { 2, 1, 3 }, ControleActionService.OrderVentilation(counts, VentilateOrderBy.Count, label).Select(c => c.Id));
            // By label the order is Abandon, Bloc, Zèbre, giving ids 1, 3, 2.
            Assert.Equal(new short[] { 1, 3, 2 }, ControleActionService.OrderVentilation(counts, VentilateOrderBy.Label, label).Select(c => c.Id));
        }

        [Fact]
        public void OnlyUsersHoldingTheActionRightOfEverySelectedKindMayTakeThemInCharge()
        {
            // Each pair is a user id and a right: user 1 holds both action rights, user 2 only
            // CA.10 and user 3 only CA.11.
            var pairs = new[] { Tuple.Create(1, "CA.10.Action"), Tuple.Create(1, "CA.11.Action"), Tuple.Create(2, "CA.10.Action"), Tuple.Create(3, "CA.11.Action") };
            // A user is kept only when holding every requested right, so both rights leave user 1,
            // and CA.10 alone adds user 2.
            Assert.Equal(new[] { 1 }, ControleActionService.UtilisateursAyantToutes(pairs, new[] { "CA.10.Action", "CA.11.Action" }));
            Assert.Equal(new[] { 1, 2 }, ControleActionService.UtilisateursAyantToutes(pairs, new[] { "CA.10.Action" }));
        }

        [Fact]
        public void ASavedQueryModelLoadsBackWithItsFilters()
        {
            var query = new ControleActionQuery { Bloquant = true };
            query.IdType.Add(12);
            query.DateCreation.Max = new DateTime(2024, 5, 31);

            // Deserialize returns an object; IsType checks that the round trip rebuilds the query
            // class itself before its filters are compared.
            var loaded = Assert.IsType<ControleActionQuery>(SystemeService.Deserialize(SystemeService.Serialize(query)));

            Assert.Equal(true, loaded.Bloquant);
            Assert.Equal(new short[] { 12 }, loaded.IdType);
            // The date range is compared as a whole, covering the unset minimum as well as the
            // maximum.
            Assert.Equal(query.DateCreation, loaded.DateCreation);
        }

        [Fact]
        public void SupplierImportDetailsAreTheClassTheirKindNamesFilledFromTheirMovementOrArticle()
        {
            var dilicom = new Systeme_ControleAction();
            var mouvement = new ImportsDILICOM_MouvementArticle { EAN13 = "9782070360024", ImportsDILICOM_Article = new ImportsDILICOM_Article { DateParution = new DateTime(2024, 9, 5) } };
            // The tariff and the control link are created only for the associations they set,
            // which hang them on the movement and on the control.
            new ImportsDILICOM_Tarif { Disponibilite = "7", ImportsDILICOM_MouvementArticle = mouvement };
            new ImportsDILICOM_ControleAction { Systeme_ControleAction = dilicom, ImportsDILICOM_MouvementArticle = mouvement };
            // Ligne gathers the values the details need from whichever import tables the control
            // is tied to.
            var ligne = ControleActionService.Ligne(dilicom, null);

            // Kind 24 builds a transition detail whose Disponibilite is converted from the
            // tariff's text value rather than copied.
            var transition = Assert.IsType<TransitionDeAParaitreRowDetailsData>(ControleActionService.ImportDetails(24, ligne));
            Assert.Equal((byte)5, transition.Disponibilite);
            Assert.Null(transition.Original);
            Assert.Equal(new DateTime(2024, 9, 5), Assert.IsType<RejetDateParutionSurAPDetailsData>(ControleActionService.ImportDetails(61, ligne)).DateParution);
            // Kind 60 has no detail class for this line, so ImportDetails gives null.
            Assert.Null(ControleActionService.ImportDetails(60, ligne));

            var majcom = new Systeme_ControleAction();
            new ImportsMAJCOM_ControleAction { Systeme_ControleAction = majcom, ImportsMAJCOM_Article = new ImportsMAJCOM_Article { IdDisponibilite = 2 } };
            // For a MAJCOM control, Disponibilite comes from the article's IdDisponibilite.
            Assert.Equal((byte)2, ControleActionService.Ligne(majcom, null).Disponibilite);
            // A control tied to no import table gives no line at all.
            Assert.Null(ControleActionService.Ligne(new Systeme_ControleAction(), null));

            // ImportLigne's members are delegates, so a detail only calls the loaders it needs;
            // here each returns a fixed id.
            var changement = Assert.IsType<ChangementDeDistributeurRowDetailsData>(ControleActionService.ImportDetails(21, new ControleActionService.ImportLigne
            {
                Original = () => new EnregistrementSummaryData(9),
                DistributeurEnregistrement = () => new DepartementCommercialData(2),
                Distributeur = () => new DepartementCommercialData(3)
            }));
            // DistributeurEnregistrement feeds the old distributor and Distributeur the new one.
            Assert.Equal(new[] { 9, 2, 3 }, new[] { changement.Original.EntiteReference.Id, changement.AncienDistributeur.IdDepartementCommercial, changement.NouveauDistributeur.IdDepartementCommercial });
        }

        [Fact]
        public void DeletingControlsActionsAndEditingTheDictionaryNeedTheirRights()
        {
            var previous = Thread.CurrentPrincipal;
            try
            {
                // The principal may only read one kind and holds no deletion or dictionary right.
                Thread.CurrentPrincipal = new CustomPrincipal(7, new GenericIdentity("jdupont"), new[] { "CA.10.Lecture" }, null);
                // The assertion wants SecurityException itself, so any other failure from these
                // calls also fails the test.
                Assert.Throws<SecurityException>(() => new ControleActionService().DeleteIds(new System.Collections.Generic.List<int> { 1 }));
                Assert.Throws<SecurityException>(() => new SystemeService().AddWordToDictionary("phylactère"));
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }
    }
}
