/*
 * Gives the byte id of each heading type and maps that id to its text code, so a stored byte can
 * be decoded without casting back to the enum.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.LivresHebdo;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class LivresHebdoExtensions
    {
        public static byte GetId(this TypeRubrique typeRubrique)
        {
            return (byte) typeRubrique;
        }

        /// <summary>
        /// Only Biblio and Vitrine are listed; any other id is absent from the map.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeRubriqueDict =
            new Dictionary<byte, string>
                {
                    {TypeRubrique.Biblio.GetId(), "biblio"},
                    {TypeRubrique.Vitrine.GetId(), "vitrine"}
                };
    }
}
