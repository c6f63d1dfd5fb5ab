using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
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
        private static EntiteReference Dc(int id) => EntiteReference.NewForDepartementCommercial(id);

        [Fact]
        public void DiffusersAndDistributorsComeFromOwnAndInheritedLinksAndNarrowTheSearch()
        {
            var aj = new SocieteService.Row { IdTypeEntite = 4, Id = 1, IdCommercialisable = 10 };
            var marque = new SocieteService.Row { IdTypeEntite = 7, Id = 2, IdCommercialisable = 20, IdCommercialisableHerite = 10 };
            var quitte = new SocieteService.Row { IdTypeEntite = 7, Id = 3, IdCommercialisable = 30, IdCommercialisableHerite = 10 };
            var rows = new List<SocieteService.Row> { aj, marque, quitte };
            SocieteService.SetCommercialisation(rows, new[]
            {
                new SocieteService.LienC15n { IdLienHierarchie = 100, IdCommercialisable = 10, IdType = Type.IdDiffusion, IdDepartementCommercial = 50 },
                new SocieteService.LienC15n { IdLienHierarchie = 101, IdCommercialisable = 10, IdType = Type.IdDistribution, IdDepartementCommercial = 60 },
                new SocieteService.LienC15n { IdLienHierarchie = 200, IdCommercialisable = 20, IdType = Type.IdDiffusionDistribution, IdDepartementCommercial = 70 },
            }, new HashSet<Tuple<int, int>> { Tuple.Create(100, 30) });

            var diffuseurs = SocieteService.Ventilate(rows, r => r.Diffuseurs, VentilateOrderBy.Count);
            Assert.Equal(new[] { Dc(50) + ":2", Dc(70) + ":1" }, diffuseurs.Select(c => c.Id + ":" + c.Count));
            var distributeurs = SocieteService.Ventilate(rows, r => r.Distributeurs, VentilateOrderBy.Count);
            Assert.Equal(new[] { Dc(60) + ":3", Dc(70) + ":1" }, distributeurs.Select(c => c.Id + ":" + c.Count));

            Assert.Equal(new[] { aj, marque }, SocieteService.Ventiles(rows, new[] { Dc(50) }, new EntiteReference[0]));
            Assert.Equal(new[] { marque }, SocieteService.Ventiles(rows, new[] { Dc(50) }, new[] { Dc(70) }));
        }

        [Fact]
        public void LinkAddressIsTheRowMadeForItInTheSameSaveOrItsOwnNewOne()
        {
            var nouvelle = new Adresse { Ville = "Lyon" };
            var row = new MoyenDeLiaison_Adresse();
            Assert.Same(row, ContactDomainService.DbAdresse(nouvelle, new Dictionary<Adresse, MoyenDeLiaison_Adresse> { { nouvelle, row } }, null));
            Assert.Null(ContactDomainService.DbAdresse(null, null, null));

            var previous = Thread.CurrentPrincipal;
            try
            {
                Thread.CurrentPrincipal = new CustomPrincipal(7, new GenericIdentity("jdupont"), new string[0], null);
                using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
                {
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
    }
}
