/*
 * Declares the states of a client-file import movement, 0 to 7, and their display labels.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierClientEtatMouvement
    {
        public const byte NonTraité = 0;
        public const byte Traité = 1;
        public const byte Abandonné = 2;
        public const byte Erreur = 3;
        public const byte EanErroné = 4;
        public const byte EANNonUnique = 5;
        public const byte AucuneCorrespondance = 6;
        public const byte EnregistrementNonAccessible = 7;

        /// <summary>
        /// The labels contain spaces, for example "Ean Erroné" for 4 and "EAN Non Unique" for 5, so
        /// they are meant for display rather than as identifiers. Each call builds a new
        /// dictionary.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[NonTraité] = "Non Traité";
            dict[Traité] = "Traité";
            dict[Abandonné] = "Abandonné";
            dict[Erreur] = "Erreur";
            dict[EanErroné] = "Ean Erroné";
            dict[EANNonUnique] = "EAN Non Unique";
            dict[AucuneCorrespondance] = "Aucune Correspondance";
            dict[EnregistrementNonAccessible] = "Enregistrement Non Accessible";
            return dict;
        }
    }
}
