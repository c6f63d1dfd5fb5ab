/*
 * Implements IModelMapper with a dictionary keyed through ReferenceEqualityComparer: Get returns
 * the stored model for a data object or builds one with newModel and stores it through Put. Put
 * rejects null arguments and data objects that are already mapped.
 */
using System;
using System.Collections.Generic;

using SynoVex.Utility;
using JetBrains.Annotations;


namespace SynoVex.Welnolia.Refonte.Models
{
  public class StrongReferenceModelMapper :
    IModelMapper
  {
    private Dictionary<object, object> m_DataToModelDict;


    public StrongReferenceModelMapper() : base()
    {
      m_DataToModelDict = new Dictionary<object, object>(ReferenceEqualityComparer<object>.Instance);
    }


    public TModel Get<TData, TModel>(TData data, [NotNull] Func<TData, TModel> newModel)
      where TData : class
      where TModel : class
    {
      if (data == null)
        return null;

      {
        object uncheckedResult;

        // A model stored under another type than the requested TModel makes this cast throw.
        if (m_DataToModelDict.TryGetValue(data, out uncheckedResult))
          return (TModel)uncheckedResult;
      }

      // newModel is checked only when nothing is stored, so a null delegate still works for data
      // that already has a model.
      if (newModel == null)
        throw new ArgumentNullException(nameof(newModel));

      return Put(data, newModel(data));
    }


    public TModel Put<TData, TModel>(TData data, TModel model)
      where TData : class
      where TModel : class
    {
      if (data == null)
        throw new ArgumentNullException(nameof(data));
      
      if (model == null)
        throw new ArgumentNullException(nameof(model));
      
      // Add throws when data is already mapped, so a second Put for the same data object fails.
      m_DataToModelDict.Add(data, model);
      return model;
    }
  }
}
