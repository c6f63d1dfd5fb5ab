/*
 * Ventilator panel for panier searches. It is built on the shared ventilator base with
 * LotVentilationType, and its overrides stay minimal: Apply returns a new query made from the
 * given one, and Reload ignores the ventilator it receives.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Utility.ViewModels.Commands;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierVentilateurViewModel : VentilateurViewModel<
        LotVentilationType,
        PanierQuery, PanierVentilator>
    {
        public PanierVentilateurViewModel(PanierQuery query)
            : base(query)
        { }

        /// <summary>
        /// Returns a new PanierQuery built from the given one, so the caller gets a different
        /// instance from the one it passed in.
        /// </summary>
        public override PanierQuery Apply(PanierQuery panierQuery)
        {
            return new PanierQuery(panierQuery);
        }

        /// <summary>
        /// Returns the children it receives without adding any path.
        /// </summary>
        private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
        {
            return rootChildren;
        }

        /// <summary>
        /// Does nothing, so the ventilator's content does not change the panel state.
        /// </summary>
        public override void Reload(PanierVentilator ventilator)
        {
        }
    }
}
