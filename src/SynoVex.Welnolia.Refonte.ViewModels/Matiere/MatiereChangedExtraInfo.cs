/*
 * Event arguments that carry a ChangeType value and an optional IdMatiere, both public fields set
 * by whoever raises the event; IdMatiere stays null unless assigned.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    internal class MatiereChangedExtraInfo : EventArgs
    {
        public enum ChangeType { ObvoLio, CompareMerge, CompareMergedFully, CompareMergedFullyToOther }
        public ChangeType Change;
        public int? IdMatiere;
    }
}
