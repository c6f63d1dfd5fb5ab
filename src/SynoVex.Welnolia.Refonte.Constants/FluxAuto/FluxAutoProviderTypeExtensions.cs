/*
 * Gives the byte id of a provider type and an id-to-name dictionary for the five listed provider
 * types.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public static class FluxAutoProviderTypeExtensions
    {

        public static byte GetId(this FluxAutoProviderType FluxAutoProviderType)
        {
            return (byte)FluxAutoProviderType;
        }

        /// <summary>
        /// Keys come from `GetId` and values from `ToString()`. The initializer uses `Add`, so two
        /// members with the same numeric value would throw `ArgumentException`.
        /// </summary>
        public static Dictionary<byte, string> GetDictionnary()
        {
            return new()
            {
                {GetId(FluxAutoProviderType.General), FluxAutoProviderType.General.ToString() },
                {GetId(FluxAutoProviderType.Auto), FluxAutoProviderType.Auto.ToString() },
                {GetId(FluxAutoProviderType.Manuel), FluxAutoProviderType.Manuel.ToString() },
                {GetId(FluxAutoProviderType.Societe), FluxAutoProviderType.Societe.ToString() },
                {GetId(FluxAutoProviderType.Conversion), FluxAutoProviderType.Conversion.ToString() },
            };
        }
    }
}
