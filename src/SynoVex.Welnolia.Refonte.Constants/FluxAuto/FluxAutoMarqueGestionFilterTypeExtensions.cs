/*
 * Gives the byte id of a filter type and an id-to-name dictionary for its two listed members.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{

    public static class FluxAutoMarqueGestionFilterTypeExtensions
    {

        public static byte GetId(this FluxAutoMarqueGestionFilterType fluxAutoMarqueGestionFilterType)
        {
            return (byte)fluxAutoMarqueGestionFilterType;
        }

        /// <summary>
        /// New dictionary per call, keyed by the cast id with the member name as value. Duplicate
        /// ids would throw from `Add`.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoMarqueGestionFilterType.Pod), FluxAutoMarqueGestionFilterType.Pod.ToString() },
                {GetId(FluxAutoMarqueGestionFilterType.ColoPapet), FluxAutoMarqueGestionFilterType.ColoPapet.ToString() },
            };
        }
    }
}
