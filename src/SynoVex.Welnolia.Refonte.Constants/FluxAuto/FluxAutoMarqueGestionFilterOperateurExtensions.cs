/*
 * Gives the byte id of a filter operator and an id-to-name dictionary for the `Et`, `Ou` and
 * `Sauf` operators.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{

    public static class FluxAutoMarqueGestionFilterOperateurExtensions
    {

        public static byte GetId(this FluxAutoMarqueGestionFilterOperateur fluxAutoMarqueGestionFilterOperateur)
        {
            return (byte)fluxAutoMarqueGestionFilterOperateur;
        }

        /// <summary>
        /// Each call builds a new dictionary keyed by the cast id. The initializer uses `Add`, so
        /// duplicate ids would throw rather than overwrite.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoMarqueGestionFilterOperateur.Et), FluxAutoMarqueGestionFilterOperateur.Et.ToString() },
                {GetId(FluxAutoMarqueGestionFilterOperateur.Ou), FluxAutoMarqueGestionFilterOperateur.Ou.ToString() },
                {GetId(FluxAutoMarqueGestionFilterOperateur.Sauf), FluxAutoMarqueGestionFilterOperateur.Sauf.ToString() }, 
            };
        }
    }
}
