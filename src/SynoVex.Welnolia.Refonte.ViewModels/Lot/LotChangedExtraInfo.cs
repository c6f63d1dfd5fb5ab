using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Sent with FicheChanged to say which part of a batch changed, its state, and whether it still
    /// has items.
    /// </summary>
    internal class LotChangedExtraInfo : EventArgs
    {
        public enum ChangeType
        {
            Nommage,
            Gestion,
            Description,
            Transfert // handled by LotEditViewModel; no sender in this part yet
        }

        public ChangeType Change;
        public byte IdEtat;
        public bool HasDescription;
    }
}
