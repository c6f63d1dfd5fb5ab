using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Event arguments for a panier change: which area changed, plus whether it is closed and has a
    /// description.
    /// </summary>
    internal class PanierChangedExtraInfo : EventArgs
    {
        public enum ChangeType
        {
            Signaletique,
            Description,
            Envois,
            Gestion
        }
        public ChangeType Change;
        public bool Closed;
        public bool HasDescription;
    }

}
