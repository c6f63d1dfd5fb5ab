/*
 * Checks how a brand's or a department's marketing links are saved so that equal links are reused
 * rather than created twice. Each test attaches rows as if read from the database, calls one
 * SocieteDomainService save method, then reads GetChangeSet to see which links and hierarchy rows
 * it would insert or delete. It also checks which attached rows were left unchanged. WithContext
 * wraps every test so the service runs under a principal that is restored afterwards. Row builds
 * the stored side of each case and Lien the client side.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>A commercial department's marketing links, shared by the entities it markets with the same type and attributes.</summary>
    public class CommercialisationLienTests
    {
        /// <summary>
        /// The type given to every client Lien and to the stored rows meant to match them; the
        /// department card test gives one row another type so that row is the one expected to be
        /// dropped.
        /// </summary>
        private const byte Type = 3;

        /// <summary>Runs the body with a signed-in user and a data context that queues changes without a database.</summary>
        private static void WithContext(Action<RefonteDataContext> body)
        {
            // The thread principal is swapped only for the body and put back in finally, so a
            // failing assertion does not leave the test principal on the thread for later tests.
            var previous = Thread.CurrentPrincipal;
            try
            {
                // The principal holds an empty role list; the saves under test run with it.
                Thread.CurrentPrincipal = new CustomPrincipal(7, new GenericIdentity("jdupont"), new string[0], null);
                // Deferred loading is off so navigation properties hold only what the test wires
                // up; nothing is submitted, and GetChangeSet is read instead.
                using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false })
                    body(rdc);
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }

        /// <summary>The department's link row of the type and code, attached as read from the database.</summary>
        private static Commercialisation_Lien Row(RefonteDataContext rdc, Societe_DepartementCommercial dc, int id, byte type, string code)
        {
            // Setting the association rather than a key ties the row to the dc instance the
            // lookups below return.
            var l = new Commercialisation_Lien { Id = id, IdType = type, AttributsUniqueCode = code, Societe_DepartementCommercial = dc };
            // Attach marks the row as already stored, so only rows the service creates appear as
            // inserts and only rows it removes appear as deletes.
            rdc.Commercialisation_Lien.Attach(l);
            return l;
        }

        /// <summary>A link as the client sends it: new (no id) or one it read, with the products it includes.</summary>
        private static Lien Lien(int? idLien, params short[] produits)
        {
            // Products become IdProduitInclure; a call with no products gives a link that includes
            // none.
            var l = new Lien { IdType = Type, IdProduitInclure = produits.ToList() };
            // Only links the client read carry an IdLien: null leaves the link new, and a value is
            // written through reflection rather than the initializer.
            if (idLien.HasValue) typeof(Lien).GetProperty("IdLien").SetValue(l, idLien);
            return l;
        }

        [Fact]
        public void AnEntityIsMarketedThroughItsDepartmentsLinkOfTheSameTypeAndAttributes()
        {
            WithContext(rdc =>
            {
                // One department owns three links of the same type, ids 1 to 3; marque is the
                // entity being saved and autre is a second entity of the same entity type.
                var dc = new Societe_DepartementCommercial { IdActeurJuridique = 50 };
                rdc.Societe_DepartementCommercial.Attach(dc);
                var vide = Row(rdc, dc, 1, Type, "");
                var p5 = Row(rdc, dc, 2, Type, "P+5");
                var l7 = Row(rdc, dc, 3, Type, "L+7");
                // Locality 7 gives link 3 attributes of its own, which the edit below must leave
                // as they are.
                rdc.Commercialisation_LienLocalite.Attach(new Commercialisation_LienLocalite { Commercialisation_Lien = l7, IdLocalite = 7, Inclure = true });
                var marque = new Commercialisation_Commercialisable { Id = 20, IdTypeEntite = 7 };
                var autre = new Commercialisation_Commercialisable { Id = 21, IdTypeEntite = 7 };
                rdc.Commercialisation_Commercialisable.Attach(marque);
                rdc.Commercialisation_Commercialisable.Attach(autre);
                // Link 3 is reached by both entities: marque's row 100 is expected to go while
                // autre's row 101 stays.
                var partagee = new Commercialisation_LienHierarchie { Id = 100, Commercialisation_Lien = l7, Commercialisation_Commercialisable = marque };
                var deLAutre = new Commercialisation_LienHierarchie { Id = 101, Commercialisation_Lien = l7, Commercialisation_Commercialisable = autre };
                rdc.Commercialisation_LienHierarchie.Attach(partagee);
                rdc.Commercialisation_LienHierarchie.Attach(deLAutre);

                // The brand's "Commercialisé par" part: a link added with no attributes, one with the same products added twice, and the shared
                // localities link edited into the department's products link.
                var c15n = new EntiteReferenceLibelle(EntiteReference.NewForDepartementCommercial(50));
                // Wraps a client link with the department reference; Lien is assigned through
                // reflection.
                LienWithC15n Par(Lien l) { var lw = new LienWithC15n { C15n = c15n }; typeof(LienWithC15n).GetProperty("Lien").SetValue(lw, l); return lw; }
                // Traced: no products finds link 1; products {6} twice find no row, so one link is
                // created and linked once; link 3 edited to products {5} finds link 2 instead of
                // being rewritten. The id lookup uses Single, so an unknown id throws, and every
                // department id resolves to dc.
                SocieteDomainService.SaveLiensC15n(marque, new List<LienWithC15n> { Par(Lien(null)), Par(Lien(null, 6)), Par(Lien(null, 6)), Par(Lien(3, 5)) },
                    id => new[] { vide, p5, l7 }.Single(l => l.Id == id), id => dc, rdc);

                var changes = rdc.GetChangeSet();
                var nouveau = changes.Inserts.OfType<Commercialisation_Lien>().Single();
                // The created link takes the department's IdActeurJuridique 50, the shared type
                // and a code built from its products, here P+6.
                Assert.Equal("50 3 P+6", nouveau.IdActeurJuridique + " " + nouveau.IdType + " " + nouveau.AttributsUniqueCode);
                var hierarchies = changes.Inserts.OfType<Commercialisation_LienHierarchie>().ToList();
                // Hierarchy inserts follow the order of the submitted links, and the repeated
                // products link contributes only once.
                Assert.Equal(new[] { vide, nouveau, p5 }, hierarchies.Select(h => h.Commercialisation_Lien));
                Assert.All(hierarchies, h => Assert.Same(marque, h.Commercialisation_Commercialisable));
                // The only delete is marque's row to link 3; autre's row and link 3 itself remain.
                Assert.Equal(new object[] { partagee }, changes.Deletes);
                // Link 3 keeps its code because autre still reaches it.
                Assert.Equal("L+7", l7.AttributsUniqueCode);
            });
        }

        [Fact]
        public void AnEntityKeepsTheAdditionalTargetTypedOnItsLink()
        {
            WithContext(rdc =>
            {
                var dc = new Societe_DepartementCommercial { IdActeurJuridique = 50 };
                rdc.Societe_DepartementCommercial.Attach(dc);
                var y = Row(rdc, dc, 1, Type, "");
                // Link 1 carries target Y and is shared with autre; link 2 has no target.
                y.Ingres_cg_ccible = "Y";
                var sansCible = Row(rdc, dc, 2, Type, "");
                var marque = new Commercialisation_Commercialisable { Id = 20, IdTypeEntite = 7 };
                var autre = new Commercialisation_Commercialisable { Id = 21, IdTypeEntite = 7 };
                rdc.Commercialisation_Commercialisable.Attach(marque);
                rdc.Commercialisation_Commercialisable.Attach(autre);
                var partagee = new Commercialisation_LienHierarchie { Id = 100, Commercialisation_Lien = y, Commercialisation_Commercialisable = marque };
                rdc.Commercialisation_LienHierarchie.Attach(partagee);
                rdc.Commercialisation_LienHierarchie.Attach(new Commercialisation_LienHierarchie { Id = 101, Commercialisation_Lien = y, Commercialisation_Commercialisable = autre });

                // The shared link's target edited alone, a link added with an empty target, and one added with the edited link's new target.
                var c15n = new EntiteReferenceLibelle(EntiteReference.NewForDepartementCommercial(50));
                // Sets the target on the client link before wrapping it with the department
                // reference.
                LienWithC15n Par(Lien l, string cible) { l.IngresCible = cible; var lw = new LienWithC15n { C15n = c15n }; typeof(LienWithC15n).GetProperty("Lien").SetValue(lw, l); return lw; }
                // Link 1 edited to X cannot change the shared row, so a link with X is created;
                // the empty target finds link 2; the last X link finds the link just created
                // instead of making a second one.
                SocieteDomainService.SaveLiensC15n(marque, new List<LienWithC15n> { Par(Lien(1), "X"), Par(Lien(null), ""), Par(Lien(null), "X") },
                    id => new[] { y, sansCible }.Single(l => l.Id == id), id => dc, rdc);

                var changes = rdc.GetChangeSet();
                var nouveau = changes.Inserts.OfType<Commercialisation_Lien>().Single();
                Assert.Equal("X", nouveau.Ingres_cg_ccible);
                // One hierarchy row each for the created link and link 2, in that order.
                Assert.Equal(new[] { nouveau, sansCible }, changes.Inserts.OfType<Commercialisation_LienHierarchie>().Select(h => h.Commercialisation_Lien));
                Assert.Equal(new object[] { partagee }, changes.Deletes);
                // Row y keeps Y because autre still uses it.
                Assert.Equal("Y", y.Ingres_cg_ccible);
            });
        }

        [Fact]
        public void ALinkAddedOnTheDepartmentCardIsTheLinkOfTheSameTypeAndAttributesItAlreadyHas()
        {
            WithContext(rdc =>
            {
                var dc = new Societe_DepartementCommercial { IdActeurJuridique = 50 };
                rdc.Societe_DepartementCommercial.Attach(dc);
                var vide = Row(rdc, dc, 1, Type, "");
                var p5 = Row(rdc, dc, 2, Type, "P+5");
                rdc.Commercialisation_LienProduit.Attach(new Commercialisation_LienProduit { Commercialisation_Lien = p5, IdProduit = 5, Inclure = true });
                // Row 4 has type 1, unlike every submitted link, so nothing can match it.
                var abandonne = Row(rdc, dc, 4, 1, "");

                // The card keeps the empty link, adds it again, adds back the products link the user removed, adds a new one twice, drops the last.
                SocieteDomainService.SaveLiensC14e(dc, new[] { Lien(1), Lien(null), Lien(null, 5), Lien(null, 6), Lien(null, 6) }
                    .Select(l => new LienWithC14eCollection(l) { C14eCollection = new List<EntiteReferenceLibelle>() }).ToList(), rdc);

                // Lien(1) and Lien(null) both resolve to link 1, Lien(null, 5) to link 2 through
                // its product row, and the two {6} links to a single new link.
                var changes = rdc.GetChangeSet();
                Assert.Equal("P+6", changes.Inserts.OfType<Commercialisation_Lien>().Single().AttributsUniqueCode);
                // Only row 4, matched by no submitted link, is deleted; link 2 is kept because it
                // is added back.
                Assert.Equal(new object[] { abandonne }, changes.Deletes);
            });
        }
    }
}
