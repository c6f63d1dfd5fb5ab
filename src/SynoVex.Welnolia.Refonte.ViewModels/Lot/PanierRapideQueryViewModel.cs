/*
 * Quick query view model for paniers. It builds or wraps a PanierQuery and overrides the base
 * hooks with no-ops: it adds no search expression text, reports no value, and its reinit steps do
 * nothing.
 */
using System.Text;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierRapideQueryViewModel : CommonQueryViewModel<PanierQuery>
    {
        /// <summary>
        /// Builds a fresh PanierQuery and then runs Reinit on it.
        /// </summary>
        public PanierRapideQueryViewModel()
            : this(new PanierQuery())
        {
            Reinit();
        }

        public PanierRapideQueryViewModel(PanierQuery query)
            : base(query, false)
        {
        }

        protected override void GetSearchExpressionText(StringBuilder sb)
        {
        }

        /// <summary>
        /// Always false, so this view model never reports that a criterion is set.
        /// </summary>
        protected override bool HasValueInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Public delegate field, null until a caller assigns a handler.
        /// </summary>
        public PanierRapideQueryViewModel.RequestSearchDelegate RequestSearch;

        protected override void ReinitInternal()
        {
        }

        protected override void ReinitInternal(PanierQuery query)
        {
        }

        public delegate void RequestSearchDelegate();
    }
}
