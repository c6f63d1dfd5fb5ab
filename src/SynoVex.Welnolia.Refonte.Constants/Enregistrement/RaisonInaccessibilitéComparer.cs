using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    /// <summary>
    /// Orders inaccessibility reasons by severity. Accessible sorts first. Among the remaining flag
    /// values, whichever holds the earliest bit of Ordered sorts before the other.
    /// </summary>
    public class RaisonInaccessibilitéComparer : IComparer<RaisonInaccessibilité>
    {
        public static readonly RaisonInaccessibilitéComparer Instance = new RaisonInaccessibilitéComparer();
        /// <summary>
        /// The order of this list is the priority: earlier flags weigh more.
        /// </summary>
        public static readonly IList<RaisonInaccessibilité> Ordered = new ReadOnlyCollection<RaisonInaccessibilité>(new[]
        {
            RaisonInaccessibilité.ParutionAnnulée,
            RaisonInaccessibilité.Empêchée,
            RaisonInaccessibilité.EditeurHorsPérimètre,
            RaisonInaccessibilité.DateEmbargoEnVigueur,
            RaisonInaccessibilité.NonValidé,
            RaisonInaccessibilité.ContenuCoffret,
        });

        private RaisonInaccessibilitéComparer() { }

        /// <summary>
        /// Returns -1 when x should come first.
        /// </summary>
        public int Compare(RaisonInaccessibilité x, RaisonInaccessibilité y)
        {
            if (x == y) { return 0; } // Égalité
            if (x == RaisonInaccessibilité.None) { return -1; } // Priorité de l'accessibilité sur l'inaccessibilité
            if (y == RaisonInaccessibilité.None) { return +1; } // idem

            // Ici, on est certains que x != y, que x != ACCESIBLE && y != ACCESSIBLE
            // Donc le XOR a un autre bit que ACCESSBILE
            var diff = x ^ y;
            // Each pass checks one flag, from most to least significant. The first flag on which
            // the two values differ decides the result.
            foreach (var bit in Ordered)
            {
                if ((diff & bit) == bit) // ça diffère dans un de ses biots les plus significatifs
                {
                    // si x != y, alors soit x soit y a le bit, et c'est l'inaccessible qui l'emporte
                    return (x & bit) == bit ? -1 : 1;
                }

                // Clearing the flag once it matches on both sides lets a value reduced to
                // Accessible win the next test.
                x = x & ~bit;
                y = y & ~bit;

                if (x == RaisonInaccessibilité.None) { return -1; } // Priorité de l'accessibilité sur l'inaccessibilité
                if (y == RaisonInaccessibilité.None) { return +1; } // idem
            }
            // The two values differ only in flags that are not in Ordered, so they are treated as
            // equal.
            return 0; // on n'a pas trouvé
        }
    }
}
