/*
 * Lists the three commercialisation type ids and maps each one to a camelCase code, with a new
 * dictionary per call.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Commercialisation
{
    /*
    * pub118-man-Commercialisation_Type.pdf
    */
    // @Langue:Field(IdDalField = DalFieldTypeCommercialisation.Column.IdType):Libelle
    public static class Type
    {
        public const byte IdDiffusion = 1;
        public const byte IdDistribution = 2;
        public const byte IdDiffusionDistribution = 3;

        /// <summary>
        /// The combined id is written out by hand because the Substring-and-ToLower pattern would
        /// give "diffusiondistribution" and lose the capital D.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdDiffusion, nameof(IdDiffusion).Substring(2).ToLower()},
            {IdDistribution, nameof(IdDistribution).Substring(2).ToLower()},
            {IdDiffusionDistribution, "diffusionDistribution"}
        };
    }
}
