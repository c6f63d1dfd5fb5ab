namespace SynoVex.Welnolia.Refonte.ViewModels
{
    // NB : interface couvrant uniquement les besoins de TabItemHeaderExpressionComboBox
    public interface ICommonQueryViewModelBase<T>
    {
        /// <summary>
        /// Resets the query to its empty state.
        /// </summary>
        void Reinit();
        /// <summary>
        /// Resets the query from the given model.
        /// </summary>
        void Reinit(T model);

        string QueryName { get; set; }
        void ReEvaluateStatusProperties();

        /// <summary>
        /// IMPORTANT : ne pas modifier cette propriété sans respecter la règle suivante :
        /// The caller must make sure that this is not a shared object and that no other threads are accessing the object while it is being temporarily frozen.
        /// </summary>
        T Model { get; }
        /// <summary>
        /// Expression text actually used for the search.
        /// </summary>
        string RealSearchExpressionText { get; }
        /// <summary>
        /// True when the query holds a search value.
        /// </summary>
        bool HasValue { get; }
        bool Changed { get; set; }
        bool IsMainFieldFocused { get; set; }
    }
}
