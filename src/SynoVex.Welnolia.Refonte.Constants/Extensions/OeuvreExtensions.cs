/*
 * Casts the work category and type enums to byte ids and maps each member to a short uppercase
 * code. The maps are keyed by the enum, not by the byte.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Oeuvre;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class OeuvreExtensions
    {
        public static byte GetId(this CatégorieEnum catégorieEnum)
        {
            return (byte) catégorieEnum;
        }

        public static byte GetId(this TypeEnum typeEnum)
        {
            return (byte) typeEnum;
        }

        /// <summary>
        /// Codes are abbreviations rather than member names: Simple maps to O and Inconnu to INC.
        /// All four codes are distinct.
        /// </summary>
        public static readonly IDictionary<CatégorieEnum, string> CatégorieEnumDict =
            new Dictionary<CatégorieEnum, string>
                {
                    {CatégorieEnum.Inconnu, "INC"},
                    {CatégorieEnum.Simple, "O"},
                    {CatégorieEnum.OCT, "OCT"},
                    {CatégorieEnum.OPP, "OPP"}
                };

        /// <summary>
        /// Codes are distinct single letters, so the map can be inverted to parse a code back: D
        /// gives TypeEnum.Dérivée.
        /// </summary>
        public static readonly IDictionary<TypeEnum, string> TypeEnumDict =
            new Dictionary<TypeEnum, string>
                {
                    {TypeEnum.Inconnu, "I"},
                    {TypeEnum.Princeps, "P"},
                    {TypeEnum.Dérivée, "D"},
                    {TypeEnum.Secondaire, "S"}
                };
    }
}
