/*
 * Delegate for fiche change events; the event arguments may be omitted.
 */
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public delegate void FicheChangedEventHandler(object sender, EventArgs args = null);
}
