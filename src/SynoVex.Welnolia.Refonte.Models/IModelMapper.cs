/*
 * Maps between data objects and models, and Get may take a factory that builds the model from the
 * data.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Models
{
    public interface IModelMapper
    {
        TModel Get<TData, TModel>(TData data, Func<TData, TModel> newModel = null) where TData : class where TModel : class;
        TModel Put<TData, TModel>(TData data, TModel model) where TData : class where TModel : class;
    }
}
