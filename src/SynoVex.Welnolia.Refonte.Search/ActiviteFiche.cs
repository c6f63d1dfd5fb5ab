using System;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Filtre d'activité portant sur une fiche
    /// </summary>
    [Flags]
    public enum ActiviteFiche {
        Inactive = 1,
        Active = 2,
        /// <summary>
        /// Equals 3, which selects both inactive and active records.
        /// </summary>
        Tous = Inactive | Active
    }
}
