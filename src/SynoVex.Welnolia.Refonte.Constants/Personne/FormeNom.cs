/*
 * Byte codes running without gaps from 0 to 8, with MaxId marking the top one.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
    public static class FormeNom
    {
        public const byte IdInconnu = 0;
        public const byte IdFormeDeveloppee = 1;
        public const byte IdFormeHierarchique = 2;
        public const byte IdSigle = 3;
        public const byte IdAcronyme = 4;
        public const byte IdFormeAutreOrdre = 5;
        public const byte IdFormeErronee = 6;
        public const byte IdFormeAutreLangue = 7;
        public const byte IdFormeTranslitteration = 8;
        /// <summary>
        /// Equals the highest Id, 8; keep it in step when a code is added.
        /// </summary>
        public const byte MaxId = 8;
    }
}
