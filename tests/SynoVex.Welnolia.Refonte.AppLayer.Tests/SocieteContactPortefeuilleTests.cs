/*
 * Exercises static helpers of SocieteService, ContactDomainService and SocieteDomainService
 * without a database. One test ventilates commercialisation links into diffuser and distributor
 * counts and filters. Others turn address, contact-detail and contact-to-contact contracts into
 * rows of a RefonteDataContext and read the queued inserts, updates and deletes from GetChangeSet.
 * The last two parse entity references from strings and format heritage exceptions. Row-building
 * tests run under a CustomPrincipal that is set first and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Xunit;
using Type = SynoVex.Welnolia.Refonte.Constants.Commercialisation.Type;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>Rules of the company, portfolio and contact services that need no database.</summary>
    public class SocieteContactPortefeuilleTests
    {
        /// <summary>
        /// Shorthand for the commercial-department references that Ventilate returns and Ventiles
        /// filters on.
        /// </summary>
        private static EntiteReference Dc(int id) => EntiteReference.NewForDepartementCommercial(id);

        [Fact]
        public void DiffusersAndDistributorsComeFromOwnAndInheritedLinksAndNarrowTheSearch()
        {
            var aj = new SocieteService.Row { IdTypeEntite = 4, Id = 1, IdCommercialisable = 10 };
            var marque = new SocieteService.Row { IdTypeEntite = 7, Id = 2, IdCommercialisable = 20, IdCommercialisableHerite = 10 };
            var quitte = new SocieteService.Row { IdTypeEntite = 7, Id = 3, IdCommercialisable = 30, IdCommercialisableHerite = 10 };
            var rows = new List<SocieteService.Row> { aj, marque, quitte };
            // Link 100 is a diffusion and 101 a distribution on commercialisable 10, and link 200
            // is both on 20. The last two rows inherit 10. The pair (100, 30) takes link 100 away
            // from the row whose commercialisable is 30, and only that link.
            SocieteService.SetCommercialisation(rows, new[]
            {
                new SocieteService.LienC15n { IdLienHierarchie = 100, IdCommercialisable = 10, IdType = Type.IdDiffusion, IdDepartementCommercial = 50 },
                new SocieteService.LienC15n { IdLienHierarchie = 101, IdCommercialisable = 10, IdType = Type.IdDistribution, IdDepartementCommercial = 60 },
                new SocieteService.LienC15n { IdLienHierarchie = 200, IdCommercialisable = 20, IdType = Type.IdDiffusionDistribution, IdDepartementCommercial = 70 },
            }, new HashSet<Tuple<int, int>> { Tuple.Create(100, 30) });

            // Counts are rows per department, highest first. Department 50 diffuses for the rows
            // of 10 and 20 but not 30, where link 100 is excluded, so 2. Department 70 comes from
            // link 200 alone, so 1. Distribution 60 still reaches all three rows through link 101,
            // so 3.
            var diffuseurs = SocieteService.Ventilate(rows, r => r.Diffuseurs, VentilateOrderBy.Count);
            Assert.Equal(new[] { Dc(50) + ":2", Dc(70) + ":1" }, diffuseurs.Select(c => c.Id + ":" + c.Count));
            var distributeurs = SocieteService.Ventilate(rows, r => r.Distributeurs, VentilateOrderBy.Count);
            Assert.Equal(new[] { Dc(60) + ":3", Dc(70) + ":1" }, distributeurs.Select(c => c.Id + ":" + c.Count));

            // An empty distributor filter keeps every row diffused by 50; adding distributor 70
            // keeps only the row matching both filters.
            Assert.Equal(new[] { aj, marque }, SocieteService.Ventiles(rows, new[] { Dc(50) }, new EntiteReference[0]));
            Assert.Equal(new[] { marque }, SocieteService.Ventiles(rows, new[] { Dc(50) }, new[] { Dc(70) }));
        }

        [Fact]
        public void LinkAddressIsTheRowMadeForItInTheSameSaveOrItsOwnNewOne()
        {
            var nouvelle = new Adresse { Ville = "Lyon" };
            var row = new MoyenDeLiaison_Adresse();
            // A row already made for this address in the same save is returned as is, so no data
            // context is needed; a null address gives null.
            Assert.Same(row, ContactDomainService.DbAdresse(nouvelle, new Dictionary<Adresse, MoyenDeLiaison_Adresse> { { nouvelle, row } }, null));
            Assert.Null(ContactDomainService.DbAdresse(null, null, null));

            var previous = Thread.CurrentPrincipal;
            try
            {
                Thread.CurrentPrincipal = new CustomPrincipal(7, new GenericIdentity("jdupont"), new string[0], null);
                using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
                {
                    // With no such row, a fresh one is built from the address fields, left without
                    // an owner and queued for insert.
                    var propre = ContactDomainService.DbAdresse(new Adresse { Ville = "Paris", CodePostal = "75006" }, null, rdc);
                    Assert.Equal("Paris 75006", propre.Ville + " " + propre.CodePostal);
                    Assert.Null(propre.MoyenDeLiaison_Adressable);
                    Assert.Contains(propre, rdc.GetChangeSet().Inserts);
                }
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }

        /// <summary>Runs the body with a signed-in user and a data context that queues changes without a database.</summary>
        private static void WithContext(Action<RefonteDataContext> body)
        {
            var previous = Thread.CurrentPrincipal;
            // The previous principal is restored even when body throws, so a failing assertion
            // does not leave the user on the thread.
            try
            {
                Thread.CurrentPrincipal = new CustomPrincipal(7, new GenericIdentity("jdupont"), new string[0], null);
                using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
                    body(rdc);
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }

        [Fact]
        public void LinkKeepsItsContactDetailRowsAndTakesTheRowsMadeForANewAddress()
        {
            WithContext(rdc =>
            {
                // Attaching marks the link, both contact details and both link rows as existing,
                // so the change set reports updates and deletes for them rather than inserts.
                var dbLien = new Contact_Lien { Id = 10, Commentaire = "", Contact_LienRole = new System.Data.Linq.EntitySet<Contact_LienRole>() };
                var propre = new MoyenDeLiaison_Telecoordonnee { Id = 100, Valeur = "01" };
                var gardee = new MoyenDeLiaison_Telecoordonnee { Id = 101, Valeur = "02" };
                var lienPropre = new Contact_LienTelecoordonnee { Contact_Lien = dbLien, MoyenDeLiaison_Telecoordonnee = propre, Rang = 1 };
                var lienGarde = new Contact_LienTelecoordonnee { Contact_Lien = dbLien, MoyenDeLiaison_Telecoordonnee = gardee, Rang = 2 };
                rdc.Contact_Lien.Attach(dbLien);
                rdc.MoyenDeLiaison_Telecoordonnee.Attach(propre);
                rdc.MoyenDeLiaison_Telecoordonnee.Attach(gardee);
                rdc.Contact_LienTelecoordonnee.Attach(lienPropre);
                rdc.Contact_LienTelecoordonnee.Attach(lienGarde);

                // A Velralor creation: an address made in the same save, whose e-mail the contact takes.
                var email = new Telecoordonnee { IdTypeTelecoordonnee = 3, Valeur = "contact@editions.fr" };
                var adresse = new Adresse { Ville = "Lyon", TelecoordonneeList = new List<Telecoordonnee> { new Telecoordonnee { Valeur = "04 78 00 00 00" }, email } };
                // SaveAdresses returns the rows it made, keyed by address contract; UpdateLien
                // takes them so the e-mail row is reused instead of copied.
                var nouvelles = SocieteDomainService.SaveAdresses(new MoyenDeLiaison_Adressable { IdTypeEntite = 7 }, new List<Adresse> { adresse }, rdc);
                var lien = new LienWithContact().Lien;
                // The new list keeps detail 101 by id, adds the address's e-mail and a new number,
                // and leaves detail 100 out.
                lien.TelecoordonneeList = new List<Telecoordonnee> { Telecoordonnee.ServerCreate(101), email, new Telecoordonnee { Valeur = "06 00 00 00 00" } };
                ContactDomainService.UpdateLien(dbLien, lien, rdc, nouvelles);

                var changes = rdc.GetChangeSet();
                Assert.Contains(lienGarde, changes.Updates);
                Assert.Equal(1, lienGarde.Rang);
                // Detail 100 is deleted along with its link row, while the kept link only moves
                // from rank 2 to 1, its place in the new list.
                Assert.Equal(new object[] { lienPropre, propre }, changes.Deletes);
                var liens = changes.Inserts.OfType<Contact_LienTelecoordonnee>().OrderBy(l => l.Rang).ToList();
                Assert.Same(nouvelles[adresse].MoyenDeLiaison_Telecoordonnee.Single(t => t.Valeur == email.Valeur), liens[0].MoyenDeLiaison_Telecoordonnee);
                Assert.Equal(new[] { "2 contact@editions.fr", "3 06 00 00 00 00" }, liens.Select(l => l.Rang + " " + l.MoyenDeLiaison_Telecoordonnee.Valeur));
                // Three detail rows: the address's phone and e-mail from SaveAdresses, plus the
                // new number; the e-mail is not inserted twice.
                Assert.Equal(3, changes.Inserts.OfType<MoyenDeLiaison_Telecoordonnee>().Count());
            });
        }

        [Fact]
        public void LinksBetweenContactsKeepTheirRowsAndTakeTheirType()
        {
            WithContext(rdc =>
            {
                var contact = new Contact_Contact { Id = 1 };
                var autre = new Contact_Contact { Id = 2 };
                var ancien = new Contact_Contact { Id = 3 };
                // The kept link points from contact 1 to 2; the dropped one points from 3 to
                // contact 1.
                var garde = new Contact_LienContact { IdContactDeContact_Contact = contact, Contact_Contact = autre, IdTypeLienContact = 1 };
                var abandonne = new Contact_LienContact { IdContactDeContact_Contact = ancien, Contact_Contact = contact, IdTypeLienContact = 2 };
                foreach (var c in new[] { contact, autre, ancien }) rdc.Contact_Contact.Attach(c);
                rdc.Contact_LienContact.Attach(garde);
                rdc.Contact_LienContact.Attach(abandonne);

                // The entry with IdContact 2 matches the existing link to contact 2. The entry
                // without IdContact creates a contact, and IsReverse puts that new contact on the
                // source side.
                ContactDomainService.UpdateLiensContact(contact, new List<ContactLienContact>
                {
                    new ContactLienContact { IdContact = 2, IdTypeLienContact = 5 },
                    new ContactLienContact { IdCivilite = 1, Prenom = "Anne", Nom = "Durand", IdTypeLienContact = 3, IsReverse = true },
                }, rdc);

                var changes = rdc.GetChangeSet();
                // The existing row is updated to type 5, not replaced. The link from contact 3 is
                // absent from the list and is deleted, although contact 1 is its target.
                Assert.Equal(new object[] { garde }, changes.Updates);
                Assert.Equal(5, garde.IdTypeLienContact);
                Assert.Equal(new object[] { abandonne }, changes.Deletes);
                var nouveau = changes.Inserts.OfType<Contact_LienContact>().Single();
                // Source is the new contact and target is contact 1, with the requested type 3;
                // the new contact row is queued for insert too.
                Assert.Equal("Durand 3 1", nouveau.IdContactDeContact_Contact.Nom + " " + nouveau.IdTypeLienContact + " " + nouveau.Contact_Contact.Id);
                Assert.Contains(nouveau.IdContactDeContact_Contact, changes.Inserts);
            });
        }

        [Fact]
        public void VelralorResponsesNameTheCompanyEntitiesByTheirCalipseNumber()
        {
            // The JSON object yields ActeurJuridique 12 and Marque 7, and null yields nothing.
            // From the spaced string, DCAJ12, DE3 and CT9 give department 12, editorial department
            // 3 and contact 9. E45, XAJ5 and MACHR4 add nothing, and AJ12 is not listed twice.
            // Order follows first appearance.
            var entites = SocieteService.EntitesNommees(new[] { "{\"IdCalipse\":\"AJ12\",\"Marque\":\"M7\"}", "DCAJ12 DE3 CT9 E45 XAJ5 AJ12 MACHR4", null });
            Assert.Equal(new[] { EntiteReference.NewForActeurJuridique(12), EntiteReference.NewForMarque(7), Dc(12), EntiteReference.NewForDepartementEditorial(3), EntiteReference.NewForContact(9) }, entites);
        }

        [Fact]
        public void HeritageExceptionsShowTheEntitiesTakingThenLeavingTheLink()
        {
            // Entries flagged true come first, and false ones follow "sauf" sorted by name: Marque
            // C, given before Marque B, comes out after it. With no true entry, the text opens on
            // "sauf".
            Assert.Equal("(Marque A, sauf Marque B, Marque C)", SocieteDomainService.HeritageExceptions(new[]
                { new KeyValuePair<string, bool>("Marque C", false), new KeyValuePair<string, bool>("Marque A", true), new KeyValuePair<string, bool>("Marque B", false) }));
            Assert.Equal("(sauf Marque B)", SocieteDomainService.HeritageExceptions(new[] { new KeyValuePair<string, bool>("Marque B", false) }));
        }
    }
}
