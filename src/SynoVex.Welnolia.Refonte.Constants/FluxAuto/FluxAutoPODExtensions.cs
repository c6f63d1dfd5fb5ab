/*
 * Gives the byte id of the POD choice and an id-to-name dictionary for `Oui`, `Non` and `All`.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{

    public static class FluxAutoPODExtensions
    {

        public static byte GetId(this FluxAutoPOD fluxAutoPOD)
        {
            return (byte)fluxAutoPOD;
        }

        /// <summary>
        /// Fresh dictionary per call, keyed by the cast id with `ToString()` names.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoPOD.Oui), FluxAutoPOD.Oui.ToString() },
                {GetId(FluxAutoPOD.Non), FluxAutoPOD.Non.ToString() },
                {GetId(FluxAutoPOD.All), FluxAutoPOD.All.ToString() },
            };
        }
    }
}
