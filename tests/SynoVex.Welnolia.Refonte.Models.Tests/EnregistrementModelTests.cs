/*
 * Checks the edit models of the record domain: the form title link, the ISU validation and the
 * contained elements list. LiaisonModel opens the protected Backup and Restore of
 * LiaisonTitreFormeModel so a test can take and roll back a snapshot. Each test wraps a data
 * object in a model. It then reads what the model reports through its column indexer, Error or
 * lists, or what the model writes back into the data.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using Xunit;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ElementsContenus;
using Categorie = SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie;

namespace SynoVex.Welnolia.Refonte.Models.Tests
{
    public class EnregistrementModelTests
    {
        class LiaisonModel : LiaisonTitreFormeModel
        {
            public LiaisonModel(LiaisonTitreForme data) : base(data, new StrongReferenceModelMapper()) { }
            public object Save() => Backup();
            public void Undo(object backup) => Restore(backup);
        }

        [Theory]
        [InlineData(Categorie.Exposition, "Ville", "Ville obligatoire")]
        [InlineData(Categorie.Exposition, "TitreExposition", "Titre exposition obligatoire")]
        [InlineData(Categorie.Exposition, "Date", null)]
        [InlineData(Categorie.Traite, "Ville", "Ville obligatoire")]
        [InlineData(Categorie.Traite, "Date", "Date obligatoire")]
        [InlineData(Categorie.Melanges, "Ville", null)]
        public void Form_title_link_required_fields_by_category(Categorie categorie, string column, string expected)
        {
            // The indexer gives one column's error or null. An exhibition needs a town and an
            // exhibition title but no date, a treatise needs a town and a date, and a Melanges
            // link needs no town.
            Assert.Equal(expected, new LiaisonModel(new LiaisonTitreForme { Categorie = categorie })[column]);
        }

        [Fact]
        public void Form_title_link_sent_for_update_keeps_only_its_category_fields()
        {
            var data = new LiaisonTitreForme
            {
                Categorie = Categorie.Melanges, IdTitreForme = null, IdPersonne = 7, _FormeNormeePersonne = "Dupont, Jean",
                IdCollectiviteAccueil = 3, Ville = "Paris", Date = "1998", IdExposition = 5,
            };
            var model = new LiaisonModel(data);

            // For Melanges the reply keeps IdPersonne 7 and clears host body, town, date,
            // exhibition and the person's display form, on the very object that was wrapped. A
            // second call throws, so callers must take the update data only once.
            var sent = model.GetDataForUpdate();
            Assert.Same(data, sent);
            Assert.Equal((7, null, null, null, null, null), (sent.IdPersonne, sent.IdCollectiviteAccueil, sent.Ville, sent.Date, sent.IdExposition, sent._FormeNormeePersonne));
            Assert.Throws<InvalidOperationException>(() => model.GetDataForUpdate());
        }

        [Fact]
        public void Form_title_link_cancel_restores_the_exhibition()
        {
            var data = new LiaisonTitreForme { Categorie = Categorie.Exposition, IdExposition = 5 };
            var model = new LiaisonModel(data);

            // The final check reads the data object, so the restore has to reach the wrapped data
            // and not only the model.
            var backup = model.Save();
            model.IdExposition = 8;
            model.Undo(backup);

            Assert.Equal(5, data.IdExposition);
        }

        [Fact]
        public void Isu_validation_lists_missing_conditions_and_refuses_validation()
        {
            var data = IsuValidation.ServerCreate(1);
            // The list comes out in the model's order, not the order added: the brand link before
            // the Dewey indexing.
            data._ConditionManquanteCollection = new List<IsuValidation.ConditionManquante>
                { IsuValidation.ConditionManquante.IndexationDewey, IsuValidation.ConditionManquante.LienVersMarque };
            var model = new IsuValidationModel(data);
            Assert.Equal(new[] { "Lien vers une marque", "Indexation Dewey" }, model.ConditionManquanteList);

            // Setting Valide while conditions are missing gives the refusal message as the model's
            // Error.
            model.Valide = true;
            Assert.Equal("Impossible de valider en cas de conditions manquantes", model.Error);

            // Once the conditions are cleared, a new model is built, and it shows Aucune and no
            // error.
            data._ConditionManquanteCollection.Clear();
            model = new IsuValidationModel(data);
            Assert.Equal(new[] { "Aucune" }, model.ConditionManquanteList);
            Assert.Null(model.Error);
        }

        [Fact]
        public void Contained_elements_need_a_description_except_records()
        {
            var data = ElementsContenus.ServerCreate();
            // A record element needs no description. The other element's description is only a
            // space, and that raises the list error.
            data.ElementList.Add(new ElementContenu { TypeElement = TypeElement.Enregistrement });
            data.ElementList.Add(new ElementContenu { TypeElement = TypeElement.MaterielAccompagnement, Description = " " });
            var model = new ElementContenuListModel(12, data);
            Assert.Equal("Description ne peut pas être vide", model["ElementContenuModelList"]);
            // Turning an existing element into a record is refused.
            Assert.Throws<InvalidOperationException>(() => model.ElementContenuModelList[1].TypeElement = TypeElement.Enregistrement);

            // Removing the element from the model list also removes it from the data, leaving one
            // element.
            model.ElementContenuModelList.RemoveAt(1);
            Assert.Null(model["ElementContenuModelList"]);
            Assert.Single(model.GetData().ElementList);
        }
    }
}
