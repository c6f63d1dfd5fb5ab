/*
 * Casts the série link type to a short id and maps that id to its code, so this key type is short
 * rather than byte.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Serie;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class SerieExtensions
    {
        public static short GetId(this TypeLiaison typeLiaison)
        {
            return (short) typeLiaison;
        }

        /// <summary>
        /// An int value must be cast to short before lookup, whereas a byte converts to short
        /// implicitly.
        /// </summary>
        public static readonly IDictionary<short, string> TypeLiaisonDict =
            new Dictionary<short, string>
                {
                    {TypeLiaison.Collection.GetId(), "collection"},
                    {TypeLiaison.SousCollection.GetId(), "sousCollection"}
                };
    }
}
