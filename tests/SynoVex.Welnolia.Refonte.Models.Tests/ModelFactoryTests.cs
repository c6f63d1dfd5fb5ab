/*
 * Checks that StrongReferenceModelFactory keeps one model per data object. Models it creates are
 * registered at once, and adding a child model to an address list adds its data to the address. A
 * later lookup of that child data reuses the existing model.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models;
using Xunit;

namespace SynoVex.Welnolia.Refonte.Models.Tests
{
    public class ModelFactoryTests
    {
        [Fact]
        public void Factory_gives_one_model_per_record_and_registers_new_ones()
        {
            var factory = new StrongReferenceModelFactory();
            var adresse = factory.NewAdresseModel();
            Assert.Same(adresse, factory.GetModel(adresse.GetData()));

            var telecoordonnee = factory.NewTelecoordonneeModel();
            adresse.TelecoordonneeModelList.Add(telecoordonnee);
            Assert.Same(telecoordonnee.GetData(), adresse.GetData().TelecoordonneeList.Single());

            var autre = new Adresse { IdTypeAdresse = new List<short>(), TelecoordonneeList = new List<Telecoordonnee> { telecoordonnee.GetData() } };
            // The new Adresse gets a model on lookup, yet its list entry maps back to the
            // Telecoordonnee model made earlier. A null address gives null.
            Assert.Same(telecoordonnee, factory.GetModel(autre).TelecoordonneeModelList.Single());
            Assert.Null(factory.GetModel((Adresse)null));
        }
    }
}
