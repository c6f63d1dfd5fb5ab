/*
 * Holds only 0, the id of an unknown literary prize.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class PrixLitteraire
    {
        /// <summary>
        /// "inconnu"
        /// </summary>
        public const byte IdInconnu = 0x00;
    }
}
