/*
 * Checks on in-memory entities how EnregistrementDomainService sets a record card's stored
 * Accessibilite flag after a grouped change or a commercial-card save. It also checks which title
 * rows ConvertTitres drops when a record switches between periodical and work, and what deleting a
 * marketed series or record queues. Each saving test attaches its entity to a fresh context from
 * Context() and reads queued changes from the change set without submitting them.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>A record's stored accessibility on its saves, the titles a converted record keeps, and the deletion of a marketed series or record.</summary>
    public class RecordAccessibilityConversionDeletionTests
    {
        /// <summary>
        /// With deferred loading off, an association that was not loaded yields what the entity
        /// already holds instead of querying through a connection that names no server.
        /// </summary>
        private static RefonteDataContext Context() => new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };

        [Fact]
        public void TheGroupedChangeComputesTheRecordsStoredAccessibility()
        {
            // EmpecherAccessibilite is true, yet the Accessible change still stores true; the
            // later embargo ten days ahead turns the same entity back to false.
            var fiche = new Enregistrement_Fiche { IdEtat = (byte)Etat.Valide, EmpecherAccessibilite = true };
            EnregistrementDomainService.SetAccessibilite(new ModificationGroupee { AccessChange = Operation.Modify, IdTypeAccessibiliteChange = (byte)TypeAccessibiliteChange.Accessible }, fiche);
            Assert.True(fiche.Accessibilite);
            EnregistrementDomainService.SetAccessibilite(new ModificationGroupee
            {
                AccessChange = Operation.Modify, IdTypeAccessibiliteChange = (byte)TypeAccessibiliteChange.Embargo, DateEmbargo = DateTime.Today.AddDays(10),
            }, fiche);
            Assert.False(fiche.Accessibilite);
        }

        [Fact]
        public void TheCommercialCardComputesTheRecordsStoredAccessibility()
        {
            // Edition mentions are empty and EditeurHorsPerimetre is set; saving an empty card
            // created for record 9 is expected to leave the record accessible. Attaching first
            // lets the service register its changes on rdc.
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, IdEtat = (byte)Etat.Valide, EditeurHorsPerimetre = true, MentionEdition1 = "", MentionEdition2 = "" };
            var rdc = Context();
            rdc.Enregistrement_Fiche.Attach(fiche);
            EnregistrementDomainService.SaveInformationsCommerciales(InformationsCommerciales.ServerCreate(9), fiche, rdc);
            Assert.True(fiche.Accessibilite);
        }

        [Fact]
        public void APeriodicalConvertedToAWorkKeepsNoSeriesRowAndAWorkConvertedToAPeriodicalKeepsItsSetTitles()
        {
            var revue = new TitreRevueDetails();
            revue.GroupeDeTitresList.Add(new TitreRevueDetails.GroupeDeTitres { TitreDetails = { new TitreDetails("Revue") } });
            // The periodical holds its main title (Id 1), a link to the existing series 8 (Id 2)
            // and a proposed series title (Id 3).
            var redaction = new Enregistrement_Redaction { IdEnregistrement = 9, IsRevue = true };
            var principal = new Enregistrement_RedactionTitre { Id = 1, IdEnregistrement = 9, Rang = 1, IdRedactionTitreNature = RedactionTitreNature.TitleRevue, Titre = TitreCalipseUtils.TitreRevueDetailsToXml(revue) };
            redaction.Enregistrement_RedactionTitre.Add(principal);
            redaction.Enregistrement_RedactionTitre.Add(new Enregistrement_RedactionTitre { Id = 2, IdEnregistrement = 9, Rang = 1, IsOpp = true, IdSerieRevue = 8 });
            redaction.Enregistrement_RedactionTitre.Add(new Enregistrement_RedactionTitre { Id = 3, IdEnregistrement = 9, Rang = 2, IsOpp = true, Titre = TitreCalipseUtils.TitreDetailsToXml(new TitreDetails("Série proposée")) });
            var rdc = Context();
            rdc.Enregistrement_Redaction.Attach(redaction);
            // Converting to a work (first flag false) must delete rows 2 and 3 and keep the main
            // title.
            EnregistrementDomainService.ConvertTitres(redaction, false, false, rdc);
            Assert.True(redaction.IsOeuvre);
            Assert.Equal(new[] { 2, 3 }, rdc.GetChangeSet().Deletes.OfType<Enregistrement_RedactionTitre>().Select(t => t.Id).OrderBy(id => id));

            redaction = new Enregistrement_Redaction { IdEnregistrement = 9, IsOeuvre = true };
            redaction.Enregistrement_RedactionTitre.Add(new Enregistrement_RedactionTitre { Id = 1, IdEnregistrement = 9, Rang = 1, IdOeuvre = 10, Titre = TitreCalipseUtils.TitreDetailsToXml(new TitreDetails("Œuvre")) });
            // The set title linked to work 11 survives conversion to a periodical, so nothing is
            // queued for deletion.
            redaction.Enregistrement_RedactionTitre.Add(new Enregistrement_RedactionTitre { Id = 2, IdEnregistrement = 9, Rang = 1, IsOpp = true, IdOeuvre = 11, Titre = TitreCalipseUtils.TitreDetailsToXml(new TitreDetails("Ensemble")) });
            rdc = Context();
            rdc.Enregistrement_Redaction.Attach(redaction);
            EnregistrementDomainService.ConvertTitres(redaction, true, false, rdc);
            Assert.True(redaction.IsRevue);
            Assert.Empty(rdc.GetChangeSet().Deletes);
        }

        /// <summary>A marketing holder with one marketing link of its own and one inheritance exception naming it.</summary>
        private static Commercialisation_Commercialisable Commercialise(byte idTypeEntite)
        {
            var commercialisable = new Commercialisation_Commercialisable { Id = 5, IdTypeEntite = idTypeEntite };
            // One marketing link of its own, which the series impact text counts as "(1)"; the
            // inheritance row is what the deletions below remove besides the entity.
            commercialisable.Commercialisation_LienHierarchie.Add(new Commercialisation_LienHierarchie { Id = 1, IdLien = 3 });
            commercialisable.Commercialisation_LienHierarchieHeritage.Add(new Commercialisation_LienHierarchieHeritage { IdLienHierarchie = 2 });
            return commercialisable;
        }

        [Fact]
        public void AMarketedSeriesCannotBeDeletedAndTheInheritanceExceptionsNamingItGoWithIt()
        {
            var serie = new Serie_Serie { Id = 7, Commercialisation_Commercialisable = Commercialise(TypeEntite.IdSerie) };
            Assert.Contains("commercialisation (1)", SerieDataService.GetSerieDeletionImpact(serie));
            var rdc = Context();
            rdc.Serie_Serie.Attach(serie);
            SerieDomainService.Delete(serie, rdc);
            // Type names are sorted ordinally so the check ignores change-set order; the marketing
            // link row itself is not among the deletions.
            Assert.Equal(new[] { "Commercialisation_LienHierarchieHeritage", "Serie_Serie" }, rdc.GetChangeSet().Deletes.Select(d => d.GetType().Name).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void AMarketedRecordCannotBeDeletedAndTheInheritanceExceptionsNamingItGoWithIt()
        {
            // The five counts are passed as they stand; with them the impact text is expected to
            // contain "impossible".
            Assert.Contains("impossible", EnregistrementDomainService.DeletionImpact(1, 1, 0, 0, 1));
            var fiche = new Enregistrement_Fiche { IdEnregistrement = 9, Commercialisation_Commercialisable = Commercialise(TypeEntite.IdEnregistrement) };
            var rdc = Context();
            rdc.Enregistrement_Fiche.Attach(fiche);
            EnregistrementDomainService.DeleteLignesFiche(fiche, rdc);
            // The card row itself is not queued here; the inheritance row is the single deletion.
            Assert.IsType<Commercialisation_LienHierarchieHeritage>(rdc.GetChangeSet().Deletes.Single());
        }
    }
}
