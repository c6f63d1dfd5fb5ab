/*
 * Runs the export side on three fixture records. Grouping.Process groups them by the first fields
 * of a SortParams and orders each group by the second. Its result feeds APExportFormatter or
 * IndexBuilder, or is read directly. Tests that group load InstanceData first, whose tables supply
 * labels such as availability names.
 */
using System;
using System.IO;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Tests
{
    public class LivresHebdoTests
    {
        private static EnregistrementISBDData[] Records()
        {
            return new[]
            {
                Fixtures.Record(1, "Vol de nuit", "Saint-Exupéry, Antoine de", "Gallimard", "9782070360123"),
                Fixtures.Record(2, "Ravage", "Barjavel, René", "Gallimard", "9782070362318"),
                Fixtures.Record(3, "Mangeclous", "Cohen, Albert", "Actes Sud", "9782330000011"),
            };
        }

        /// <summary>
        /// Groups by marque, then sorts each group by title.
        /// </summary>
        private static readonly SortParams ByMarqueThenTitle = new SortParams(new[] { Field.Marque }, new[] { Field.TitreOuvrage });

        [Fact]
        public void APExport_GroupsByMarqueAndSortsByTitle()
        {
            Fixtures.LoadInstanceData();
            var text = new StringWriter();

            new APExportFormatter(new APExport(text)).Visit(Grouping.Process(ByMarqueThenTitle, Records()));

            // Blank lines are dropped, and below each line is cut at its first < so only the tag
            // and value are compared.
            var lines = text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The marque of record 3 sorts first; the other two records share a marque and come
            // out by title.
            Assert.Equal(new[] { "@AP1 Editeur:Actes Sud", "@AP4 Ouvrage:Mangeclous", "@AP1 Editeur:Gallimard", "@AP4 Ouvrage:Ravage", "@AP4 Ouvrage:Vol de nuit" },
                lines.Select(l => l.Split('<')[0]));
            Assert.Contains("<@AP ISBN>ISBN 9782330000011", lines[1]);
        }

        [Fact]
        public void IndexBuilder_ListsAuthorsByLetterWithTheRecordNumbersOfTheExport()
        {
            Fixtures.LoadInstanceData();
            var records = Records();
            // Contribution 2 (illustrator) is indexed only when privileged.
            records[1].Auteurs.Add(new EnregistrementData.LocalAuteurData(20, 1) { FormeAutorite = "Sfar, Joann", NormalizedCompareString = "SFAR", IdCodeContribution = 2 });
            // Privileged, so indexed, and numbered 1 because it sits on the first exported record.
            records[2].Auteurs.Add(new EnregistrementData.LocalAuteurData(21, 1) { FormeAutorite = "Blain, Christophe", NormalizedCompareString = "BLAIN", IdCodeContribution = 2, Privilege = true });

            // Authors are listed by index letter and name, each with the numbers of the records
            // they appear on; the unprivileged contributor on record 2 is absent.
            var index = IndexBuilder.Run(Grouping.Process(ByMarqueThenTitle, records), true, true);

            // Records are numbered in export order: Mangeclous 1, Ravage 2, Vol de nuit 3.
            Assert.Equal(new[] { "B Barjavel, René 2", "B Blain, Christophe 1", "C Cohen, Albert 1", "S Saint-Exupéry, Antoine de 3" },
                index.GetAuteurs().Select(a => $"{a.Item1.IndexLetter} {a.Item1.FormeAutorite} {string.Join(",", a.Item2)}"));
            Assert.Equal(new[] { "M Mangeclous 1", "R Ravage 2", "V Vol de nuit 3" },
                index.GetTitres().Select(t => $"{t.Item1.IndexLetter} {t.Item1.ListTitre} {string.Join(",", t.Item2)}"));
        }

        [Fact]
        public void DisponibiliteGrouping_PutsRecordsWithoutAvailabilityFirst()
        {
            Fixtures.LoadInstanceData();
            var records = Records();
            // Only record 1 gets availability 1, so it alone forms the Disponible group, and the
            // two others fall into a group listed first.
            var marche = new EnregistrementISBDData.EanData.MarcheData { Distributions = new[] { new EnregistrementISBDData.EanData.MarcheData.DistributionData { IdDisponibilite = 1 } } };
            records[0].Eans.Add(new EnregistrementISBDData.EanData { Value = "9782070360123", Type = "n", Marches = new[] { marche } });

            var groups = Grouping.Process(new SortParams(new[] { Field.Disponibilite }, new[] { Field.TitreOuvrage }), records).Cast<DisponibiliteGrouping>().ToList();

            Assert.Equal(new[] { "«Néant»", "Disponible" }, groups.Select(g => g.DisponibiliteLibelle));
        }

        [Theory]
        [InlineData(Field.DateParution)]
        [InlineData(Field.Disponibilite)]
        public void Grouping_ListsARecordOnceUnderADateOrAvailabilityItHasTwice(Field field)
        {
            Fixtures.LoadInstanceData();
            var records = Records();
            var marche = new EnregistrementISBDData.EanData.MarcheData { DateParution = new DateTime(2024, 3, 5), Distributions = new[] { new EnregistrementISBDData.EanData.MarcheData.DistributionData { IdDisponibilite = 1 } } };
            // The same market twice gives record 1 its date and availability twice.
            records[0].Eans.Add(new EnregistrementISBDData.EanData { Value = "9782070360123", Type = "n", Marches = new[] { marche, marche } });

            var groups = Grouping.Process(new SortParams(new[] { field }, new[] { Field.TitreOuvrage }), records).Cast<Grouping>().ToList();

            // Each group holds one ordered list: first the two records without the value, then
            // record 1 once rather than twice.
            Assert.Equal(new[] { 2, 1 }, groups.Select(g => ((OrderedList)g.Children.Single()).Enregistrements.Count));
        }

        [Fact]
        public void TitreIndexFactory_IndexesAnIndependentSetTitleOnce()
        {
            var titraille = new TitrailleDetails
            {
                Categorie = CategorieEnregistrement.Oeuvre,
                TitreEnsembleList = new[]
                {
                    new TitrailleDetails.TitreEnsemble { TitreDetails = new TitreDetails("Les Rougon-Macquart"), TitreDependant = true },
                    new TitrailleDetails.TitreEnsemble { TitreDetails = new TitreDetails("Nana") },
                },
            };

            // Exactly one generated index title contains the independent set title Nana; this test
            // needs no InstanceData.
            Assert.Single(TitreIndexFactory.GenerateIndexTitres(titraille), t => t.DisplayTitre.Contains("Nana"));
        }
    }
}
