/*
 * Gives the byte id of a filter mode and an id-to-name dictionary for the five listed modes.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{

    public static class FluxAutoMarqueGestionFilterModeExtensions
    {

        /// <summary>
        /// Plain cast to byte, so the id is whatever numeric value the enum member carries.
        /// </summary>
        public static byte GetId(this FluxAutoMarqueGestionFilterMode fluxAutoMarqueGestionFilterMode)
        {
            return (byte)fluxAutoMarqueGestionFilterMode;
        }

        /// <summary>
        /// Called as a static method, not as an extension. Each call builds a new dictionary keyed
        /// by id, with `ToString()` names as values. The collection initializer uses `Add`, so two
        /// listed members sharing one value would throw `ArgumentException`.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoMarqueGestionFilterMode.Auto), FluxAutoMarqueGestionFilterMode.Auto.ToString() },
                {GetId(FluxAutoMarqueGestionFilterMode.Natif), FluxAutoMarqueGestionFilterMode.Natif.ToString() },
                {GetId(FluxAutoMarqueGestionFilterMode.Inconnu), FluxAutoMarqueGestionFilterMode.Inconnu.ToString() },
                {GetId(FluxAutoMarqueGestionFilterMode.HorsFiltre), FluxAutoMarqueGestionFilterMode.HorsFiltre.ToString() },
                {GetId(FluxAutoMarqueGestionFilterMode.Erreur), FluxAutoMarqueGestionFilterMode.Erreur.ToString() },
            };
        }
    }
}
