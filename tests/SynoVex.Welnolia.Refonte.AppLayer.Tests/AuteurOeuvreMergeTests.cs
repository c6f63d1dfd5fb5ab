/*
 * Checks what the author and work merge steps move onto the kept author or work. The steps run
 * against a LINQ to SQL data context whose connection the tests never open. Entities are built in
 * memory and linked through their association properties. The first test reads the reassigned key
 * properties directly. The other two attach the graphs and read the context's change set, where
 * moved rows appear as inserts. No test calls SubmitChanges, so nothing is written.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>What a full author merge and a work merge carry to the kept author or work, queued with no database.</summary>
    public class AuteurOeuvreMergeTests
    {
        /// <summary>
        /// Deferred loading is off, so an association holds only what the test built and reading it
        /// doesn't query. Each call returns a new context with an empty change tracker, so one
        /// merge's changes can't show up in another's change set.
        /// </summary>
        private static RefonteDataContext Rdc() => new RefonteDataContext(new SqlConnection("Data Source=(none)")) { DeferredLoadingEnabled = false };

        /// <summary>The redaction rows' foreign keys to the merged person, body or congress are NO ACTION: Delete would fail on them.</summary>
        [Fact]
        public void TheRecordsRedactionRowsNamingAMergedAuthorGoToTheKeptOne()
        {
            var personne = new Personne_Personne { Id = 1 };
            // Assigning the association sets the row's key from the person, so IdPersonne reads 1
            // until the move rewrites it.
            var contributionPersonne = new Enregistrement_RedactionTitreLiaisonAuteur { Personne_Personne = personne };
            var titreFormePersonne = new Enregistrement_RedactionLiaisonTitreForme { Personne_Personne = personne };
            // These rows are never attached to the context, so the assertion below reads their key
            // properties rather than a change set.
            AuteurDomainService.MoveUsages(personne, new Personne_Personne { Id = 2 }, Rdc());

            var collectivite = new Collectivite_Collectivite { Id = 3 };
            var contributionCollectivite = new Enregistrement_RedactionTitreLiaisonAuteur { Collectivite_Collectivite = collectivite };
            // On the title-form row this body association is backed by IdCollectiviteAccueil,
            // which is the key checked for it below.
            var accueil = new Enregistrement_RedactionLiaisonTitreForme { Collectivite_Collectivite = collectivite };
            var organisatrice = new Enregistrement_RedactionLiaisonCollectiviteOrganisatrice { Collectivite_Collectivite = collectivite };
            AuteurDomainService.MoveUsages(collectivite, new Collectivite_Collectivite { Id = 4 }, Rdc());

            var congres = new Congres_Congres { Id = 5 };
            var contributionCongres = new Enregistrement_RedactionTitreLiaisonAuteur { Congres_Congres = congres };
            AuteurDomainService.MoveUsages(congres, new Congres_Congres { Id = 6 }, Rdc());

            // The expected values follow the row order: the two person rows end on 2, the three
            // body rows on 4 and the congress row on 6.
            Assert.Equal(new int?[] { 2, 2, 4, 4, 4, 6 }, new[] { contributionPersonne.IdPersonne, titreFormePersonne.IdPersonne,
                contributionCollectivite.IdCollectivite, accueil.IdCollectiviteAccueil, organisatrice.IdCollectivite, contributionCongres.IdCongres });
        }

        /// <summary>"L'autorité cible sera conservée": the absorbed authority form becomes a rejected one, each form after the kept one's of its type.</summary>
        [Fact]
        public void AMergedPersonsFormsGoToTheKeptOneWhichKeepsItsAuthorityForm()
        {
            var from = new Personne_Personne { Id = 1 };
            var to = new Personne_Personne { Id = 2 };
            // The absorbed person has one form of each type, all at rank 1. The rejected form
            // leaves its name type and name form unset, which is why it reads back as 0:0 below.
            from.Personne_Forme.Add(new Personne_Forme { Id = 11, IdTypeForme = TypeForme.IdRejetee, RangForme = 1, Forme = new XElement("f", "Hugo, V."), IdLangueForme = 1 });
            from.Personne_Forme.Add(new Personne_Forme { Id = 12, IdTypeForme = TypeForme.IdAutorite, RangForme = 1, Forme = new XElement("f", "Hugo, Victor"), IdTypeNom = 2, IdFormeNom = 3, IdLangueForme = 40 });
            from.Personne_Forme.Add(new Personne_Forme { Id = 13, IdTypeForme = TypeForme.IdParallele, RangForme = 1, Forme = new XElement("f", "Гюго, Виктор"), IdLangueForme = 90 });
            // The kept person already holds an authority form and a rejected form at rank 1, so
            // absorbed rejected forms must rank from 2.
            to.Personne_Forme.Add(new Personne_Forme { Id = 21, IdTypeForme = TypeForme.IdAutorite, RangForme = 1, Forme = new XElement("f", "Hugo, Victor (1802-1885)") });
            to.Personne_Forme.Add(new Personne_Forme { Id = 22, IdTypeForme = TypeForme.IdRejetee, RangForme = 1, Forme = new XElement("f", "Hugo, Victor-Marie") });
            var rdc = Rdc();
            rdc.Personne_Personne.Attach(from);
            rdc.Personne_Personne.Attach(to);

            AuteurDomainService.MoveUsages(from, to, rdc);

            var changes = rdc.GetChangeSet();
            // Each string is person:type:rank:text:name type:name form:language. Traced: form 12,
            // the absorbed authority form, becomes rejected (type 2) at rank 2 and keeps its name
            // ids and language. Form 11 follows it at rank 3. Form 13 stays parallel (type 3) at
            // rank 1, as the kept person has no parallel form. Sorting the strings makes the check
            // independent of insert order.
            Assert.Equal(new[] { "2:2:2:Hugo, Victor:2:3:40", "2:2:3:Hugo, V.:0:0:1", "2:3:1:Гюго, Виктор:0:0:90" },
                changes.Inserts.Cast<Personne_Forme>().Select(f => f.IdPersonne + ":" + f.IdTypeForme + ":" + f.RangForme + ":" + f.Forme.Value + ":" + f.IdTypeNom + ":" + f.IdFormeNom + ":" + f.IdLangueForme).OrderBy(x => x));
            // The absorbed person's forms reach the kept one only as new rows; no existing form of
            // either person is updated or deleted.
            Assert.Empty(changes.Updates);
            Assert.Empty(changes.Deletes);
        }

        /// <summary>The record title reader finds a work's OPP only through Oeuvre_LiaisonRegroupe by IdOeuvreLie.</summary>
        [Fact]
        public void TheWorksAMergedOppGroupsAreGroupedByTheTargetAfterItsLast()
        {
            var source = new Oeuvre_Oeuvre { Id = 1, IdCategorie = Constants.Oeuvre.Categorie.IdOPP };
            var cible = new Oeuvre_Oeuvre { Id = 2, IdCategorie = Constants.Oeuvre.Categorie.IdOPP };
            // The link objects are not kept in variables: setting Oeuvre_Oeuvre adds each one to
            // that work's Oeuvre_LiaisonRegroupe set, which is how they belong to the source.
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = source, IdOeuvreLieOeuvre_Oeuvre = new Oeuvre_Oeuvre { Id = 30 }, RangOeuvreLie = 2, TitreDependant = true };
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = source, IdOeuvreLieOeuvre_Oeuvre = new Oeuvre_Oeuvre { Id = 31 }, RangOeuvreLie = 1 };
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = source, IdOeuvreLieOeuvre_Oeuvre = new Oeuvre_Oeuvre { Id = 32 }, RangOeuvreLie = 3 };
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = cible, IdOeuvreLieOeuvre_Oeuvre = new Oeuvre_Oeuvre { Id = 33 }, RangOeuvreLie = 4 };
            // The target already groups work 31, given here by id alone, so the source's link to
            // 31 is not copied.
            new Oeuvre_LiaisonRegroupe { Oeuvre_Oeuvre = cible, IdOeuvreLie = 31, RangOeuvreLie = 1 };
            var rdc = Rdc();
            rdc.Oeuvre_Oeuvre.Attach(source);
            rdc.Oeuvre_Oeuvre.Attach(cible);

            OeuvreDomainService.MoveRegroupements(source, cible, rdc);

            var changes = rdc.GetChangeSet();
            // Traced: the target's highest rank is 4, so the source's remaining links follow in
            // their own rank order. Work 30 (rank 2) becomes 5 and work 32 (rank 3) becomes 6,
            // each keeping its TitreDependant flag.
            Assert.Equal(new[] { "2:30:5:True", "2:32:6:False" },
                changes.Inserts.Cast<Oeuvre_LiaisonRegroupe>().Select(l => l.IdOeuvre + ":" + l.IdOeuvreLie + ":" + l.RangOeuvreLie + ":" + l.TitreDependant).OrderBy(x => x));
            // The source's links are left in place rather than deleted.
            Assert.Empty(changes.Deletes);
        }
    }
}
