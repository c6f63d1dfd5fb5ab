using System;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>
    /// Assists in deferring the expense of loading an item (of type TLoad) until it is actually needed.
    /// </summary>
    public interface ILazyLoadItemLoader<TKey, TLoad>
    {
        /// <summary>
        /// Results arrive through the callback rather than a return value, allowing deferred
        /// completion.
        /// </summary>
        void Load(TKey key, Action<Exception, bool, TLoad> setResultAction);
    }
}
