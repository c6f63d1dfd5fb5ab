/*
 * Gives the byte id of a movement table and an id-to-name dictionary for the `Auto`, `Manuel` and
 * `Attente` tables.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{

    public static class FluxAutoMouvementTableExtensions
    {

        public static byte GetId(this FluxAutoMouvementTable fluxAutoMouvementTable)
        {
            return (byte)fluxAutoMouvementTable;
        }

        /// <summary>
        /// Each call returns a fresh dictionary, so callers may change it freely. Duplicate ids
        /// would throw from `Add`.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoMouvementTable.Auto), FluxAutoMouvementTable.Auto.ToString() },
                {GetId(FluxAutoMouvementTable.Manuel), FluxAutoMouvementTable.Manuel.ToString() },
                {GetId(FluxAutoMouvementTable.Attente), FluxAutoMouvementTable.Attente.ToString() },
            };
        }
    }
}
