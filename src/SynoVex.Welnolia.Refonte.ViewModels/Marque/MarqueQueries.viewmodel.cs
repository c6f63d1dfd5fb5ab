/*
 * Specialises the société search for brands. Every reset of the query restricts its entity-type
 * filter to the brand type and requests focus on the label field. MarqueSummaryViewModel wraps one
 * société list row for brand display.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueQueryViewModel : SocieteQueryViewModel
    {
        /// <summary>
        /// A fresh query is reset immediately; the constructor that takes a model leaves the given
        /// query's filters as they are.
        /// </summary>
        public MarqueQueryViewModel()
            : this(new SocieteQuery())
        {
            Reinit();
        }
        public MarqueQueryViewModel(SocieteQuery model)
            : base(model)
        {
        }

		#region Bindable properties

		bool m_IsLibelleFocused;
		public bool IsLibelleFocused { get { return m_IsLibelleFocused; } set { if (value != m_IsLibelleFocused) { m_IsLibelleFocused = value; OnPropertyChanged("IsLibelleFocused"); } } }

		#endregion

		#region Implementation of base class

		protected override void ReinitInternal()
		{
			base.ReinitInternal();

			// The list is cleared before adding, so the filter holds only the brand type whatever
			// the base reset put in it.
			Model.IdTypeEntite.Clear();
			Model.IdTypeEntite.Add(Constants.Global.TypeEntite.IdMarque);

			// Give focus to first control
			IsLibelleFocused = true;
		}

		#endregion
    }
    
    public class MarqueSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        /// <summary>
        /// Passes -1 and null to the base line constructor together with the row data.
        /// </summary>
        public MarqueSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }
	}
}
