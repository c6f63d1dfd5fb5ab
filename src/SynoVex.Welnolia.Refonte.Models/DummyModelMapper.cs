/*
 * Builds a model from data by calling the supplied newModel delegate on every call, without
 * remembering earlier results, so nothing links one call's model to the next; Put always throws
 * NotSupportedException.
 */
using System;


namespace SynoVex.Welnolia.Refonte.Models
{
  public class DummyModelMapper :
    IModelMapper
  {
    private DummyModelMapper()
    {
    }


    public TModel Get<TData, TModel>(TData data, Func<TData, TModel> newModel = null)
      where TData : class
      where TModel : class
    {
      // Null data returns null before newModel is checked, so a null delegate is allowed here.
      if (data == null)
        return null;
      
      if (newModel == null)
        throw new ArgumentNullException(nameof(newModel));
      
      return newModel(data);
    }


    public TModel Put<TData, TModel>(TData data, TModel model)
      where TData : class
      where TModel : class
    {
      throw new NotSupportedException();
    }


    public static DummyModelMapper Instance = new DummyModelMapper();
  }
}
