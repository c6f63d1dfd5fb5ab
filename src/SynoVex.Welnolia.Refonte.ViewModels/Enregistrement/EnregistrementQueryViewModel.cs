/*
 * Wraps an EnregistrementQuery for editing its first parameter set, and keeps the query object
 * given to the constructor as the Model.
 */
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public abstract class EnregistrementQueryViewModel : CommonQueryViewModel<EnregistrementQuery.QueryParameters>, ICommonQueryViewModelBase<EnregistrementQuery>
    {
        protected readonly EnregistrementQuery m_EnregistrementQuery;

        /// <summary>
        /// The query must have at least one parameter set, because only index 0 is read, both here
        /// and in Reinit.
        /// </summary>
        public EnregistrementQueryViewModel(EnregistrementQuery query) : base(query.Parameters[0], true)
        {
            m_EnregistrementQuery = query;
        }

        public void Reinit(EnregistrementQuery model)
        {
            // Reinit reads the parameters from the model that is passed in, but it clears the
            // ventilation on the query held since construction, and Model keeps returning that
            // held query.
            Reinit(model.Parameters[0]);
            m_EnregistrementQuery.ClearVentilation();
        }

        public EnregistrementQuery Model
        {
            get
            {
                return m_EnregistrementQuery;
            }
        }
    }
}
