/*
 * Maps the OC enum to and from the codes stored in the database: "o" for Oeuvre, "c" for Critique
 * and an empty string for NonSpecifie. Reading never throws, while writing rejects values outside
 * the three named members.
 */
using System;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.LienDewey;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.LienDeweyHelpers
{
    public static class LienDeweyUtils
    {
        private const string Oeuvre = "o";
        private const string Critique = "c";

        /// <summary>
        /// Any other value, including null and the empty string, maps to OC.NonSpecifie. This matches
        /// OCToDb writing an empty string for None.
        /// </summary>
        public static OC OCFromDb(string oeuvreOuCritique)
        {
            switch (oeuvreOuCritique)
            {
                case Oeuvre:
                    return OC.Oeuvre;

                case Critique:
                    return OC.Critique;

                default:
                    return OC.NonSpecifie;
            }
        }

        /// <summary>
        /// For each of the three named members, OCFromDb(OCToDb(x)) returns x.
        /// </summary>
        public static string OCToDb(OC oc)
        {
            switch (oc)
            {
                case OC.NonSpecifie:
                    return string.Empty;

                case OC.Critique:
                    return Critique;

                case OC.Oeuvre:
                    return Oeuvre;

                // Reached only for a value outside the named members, such as an integer cast to
                // OC.
                default:
                    throw new ArgumentException($"Unknown parameter value {oc}", nameof(oc));
            }
        }
    }
}
