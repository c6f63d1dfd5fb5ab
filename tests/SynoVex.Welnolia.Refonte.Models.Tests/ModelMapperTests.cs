/*
 * Checks the model mappers. StrongReferenceModelMapper caches one model per data object by
 * reference, while DummyModelMapper builds a new one on every call and refuses Put.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Models;
using Xunit;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;

namespace SynoVex.Welnolia.Refonte.Models.Tests
{
    public class ModelMapperTests
    {
        [Fact]
        public void Strong_reference_mapper_gives_one_model_per_record_object()
        {
            var mapper = new StrongReferenceModelMapper();
            var record = new SingleTitre { Libelle = "Petit prince" };
            var built = 0;
            // built counts builder calls, showing that a cache hit builds nothing.
            Func<SingleTitre, SingleTitreModel> newModel = d => { built++; return new SingleTitreModel(d); };

            var model = mapper.Get(record, newModel);
            Assert.Same(model, mapper.Get(record, newModel));
            Assert.Same(model, mapper.Get<SingleTitre, SingleTitreModel>(record, null));
            // The copy is a different object, so it gets its own model despite equal content; that
            // is the second build.
            Assert.NotSame(model, mapper.Get(new SingleTitre(record), newModel));
            Assert.Equal(2, built);
            Assert.Null(mapper.Get<SingleTitre, SingleTitreModel>(null, newModel));
            Assert.NotSame(DummyModelMapper.Instance.Get(record, newModel), DummyModelMapper.Instance.Get(record, newModel));
        }

        [Fact]
        public void Strong_reference_mapper_refuses_a_second_model_and_a_miss_without_builder()
        {
            var mapper = new StrongReferenceModelMapper();
            var record = new SingleTitre();
            // Put registers a model made by the caller. A second Put for the same record throws,
            // and a miss with no builder throws ArgumentNullException rather than returning null.
            var model = mapper.Put(record, new SingleTitreModel(record));

            Assert.Same(model, mapper.Get<SingleTitre, SingleTitreModel>(record, null));
            Assert.Throws<ArgumentException>(() => mapper.Put(record, new SingleTitreModel(record)));
            Assert.Throws<ArgumentNullException>(() => mapper.Get<SingleTitre, SingleTitreModel>(new SingleTitre(), null));
            Assert.Throws<NotSupportedException>(() => DummyModelMapper.Instance.Put(record, model));
        }
    }
}
