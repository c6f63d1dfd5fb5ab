/*
 * Byte codes for problems found when merging two records, named as errors or warnings, with
 * GetLibelle turning a code into the French message shown for it.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public static class MergeConflict
    {
        /// <summary>
        /// Codes run from 1 to 9 with no gaps; zero has no constant, so GetLibelle returns "?" for
        /// it.
        /// </summary>
        public const byte CategorieDifférenteError = 1;
        public const byte DoubleObvolioError = 2;
        public const byte DoubleFormeAutoritéWarning = 3;
        public const byte DoubleMatièreWarning = 4;
        public const byte SimpleMatièreWarning = 5;
        public const byte TropDeweyWarning = 6;
        public const byte TropThèmeWarning = 7;
        public const byte DoubleOeuvreWarning = 8;
        public const byte Identique = 9;

        /// <summary>
        /// A switch on the byte returns the fixed message of the matching constant. Any other
        /// value, such as 0 or 10, falls to the default branch and yields "?", so the result is
        /// never null.
        /// </summary>
        public static string GetLibelle(byte id)
        {
            switch (id)
            {
                case CategorieDifférenteError:
                    return "Les catégories en correspondent pas";
                case DoubleObvolioError:
                    return "Impossible de fussionner 2 fiches ObvoLio";
                case DoubleFormeAutoritéWarning:
                    return "2 formes autorités Welnolia détectées. L'autorité cible sera conservée";
                case DoubleMatièreWarning:
                    return "Cette fusion provoque la fusion de fiches matières";
                case SimpleMatièreWarning:
                    return "La fusion aura une incidence sur une fiche matière";
                case TropDeweyWarning:
                    return "La fusion sera limitée à 3 Dewey";
                case TropThèmeWarning:
                    return "La fusion sera limitée à 3 thèmes";
                case DoubleOeuvreWarning:
                    return "Impact sur des oeuvres et des enregistrements";
                case Identique:
                    return "Impossible de fussionner une fiche avec elle-même";
                default:
                    return "?";
            }
        }
    }
}
