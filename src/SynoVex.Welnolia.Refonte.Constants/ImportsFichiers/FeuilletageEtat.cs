/*
 * Declares the processing states of a page-flip import, 0 to 5, with their codes.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FeuilletageEtat
    {
        public const byte NonTraité = 0;
        public const byte Echec = 1;
        public const byte Téléchargé = 2;
        public const byte MisAJour = 3;
        public const byte Inchangé = 4;
        public const byte Suppression = 5;

        /// <summary>
        /// State 0 (`NonTraité`) has the code "ATraiter", not its own name. Several codes contain
        /// accented letters, for example "Téléchargé".
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[NonTraité] = "ATraiter";
            dict[Echec] = "Echec";
            dict[Téléchargé] = "Téléchargé";
            dict[MisAJour] = "MisAJour";
            dict[Inchangé] = "Inchangé";
            dict[Suppression] = "Suppression";
            return dict;
        }
    }
}
