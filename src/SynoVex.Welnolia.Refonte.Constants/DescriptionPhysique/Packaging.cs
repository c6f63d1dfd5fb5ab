/*
 * Byte ids of the packaging a product can come in, from 0 for none to 13 for any other kind.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Packaging
    {
        public const byte IdNone = 0;
        public const byte IdBlister = 1;
        public const byte IdCoffret = 2;
        public const byte IdEtuiCarton = 3;
        public const byte IdEtuiPlastique = 4;
        public const byte IdPochette = 5;
        public const byte IdPortfolio = 6;
        public const byte IdClasseur = 7;
        public const byte IdBoite = 8;
        public const byte IdValisette = 9;
        public const byte IdBoitierCristal = 10;
        public const byte IdTubeCartonné = 11;
        public const byte IdEncarteDansLivre = 12;
        /// <summary>
        /// IdAutre, 13, is the highest packaging id in this class.
        /// </summary>
        public const byte IdAutre = 13;
    }
}
