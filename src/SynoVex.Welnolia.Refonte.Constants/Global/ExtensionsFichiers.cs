/*
 * Declares byte ids for image and document file extensions, 0 to 5, and their upper-case codes.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class ExtensionsFichiers
    {
        public const byte IdAucun = 0;
        public const byte IdJpeg = 1;
        public const byte IdTiff = 2;
        public const byte IdEps = 3;
        public const byte IdPng = 4;
        public const byte IdPdf = 5;

        /// <summary>
        /// `IdAucun` (0) is included, so a lookup for "no extension" succeeds. The indexer
        /// overwrites rather than throws if a key repeats.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();

            dict[IdAucun] = "AUCUN";
            dict[IdJpeg] = "JPEG";
            dict[IdTiff] = "TIFF";
            dict[IdEps] = "EPS";
            dict[IdPng] = "PNG";
            dict[IdPdf] = "PDF";
            return dict;
        }
    }
}
