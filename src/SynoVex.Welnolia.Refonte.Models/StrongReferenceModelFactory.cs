/*
 * Implements ModelFactory with a dictionary keyed through ReferenceEqualityComparer that holds
 * every data object and its model for the factory's lifetime, so repeated GetModel calls on one
 * data object return the same model.
 */
using System;
using System.Collections.Generic;

using SynoVex.Utility;


namespace SynoVex.Welnolia.Refonte.Models
{
  public class StrongReferenceModelFactory :
    ModelFactory
  {
    private Dictionary<object, object> m_DataToModelDict;


    public StrongReferenceModelFactory() : base()
    {
      m_DataToModelDict = new Dictionary<object, object>(ReferenceEqualityComparer<object>.Instance);
    }


    protected override TModel Get<TModel, TData>(TData data, Func<TData, TModel> newModel)
    {
      if (data == null)
        return null;

      {
        object uncheckedResult;

        if (m_DataToModelDict.TryGetValue(data, out uncheckedResult))
          return (TModel)uncheckedResult;
      }

      return Put(data, newModel(data));
    }


    protected override TModel Put<TModel, TData>(TData data, TModel model)
    {
      // Add throws if data already has a model.
      m_DataToModelDict.Add(data, model);
      return model;
    }
  }
}
