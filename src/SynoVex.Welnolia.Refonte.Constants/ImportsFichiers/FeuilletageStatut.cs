/*
 * Byte statuses of a page-preview item: 0 new, 1 deleted, and 105 to 110 for error and processed
 * states.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FeuilletageStatut
    {
        public const byte Nouveau = 0x00;
        public const byte Supprimé = 0x01;
        public const byte EnErreur2 = 0x69; //105
        public const byte EnErreur = 0x6C; //108
        public const byte Traité = 0x6D; //109
        public const byte TraitéEtLive = 0x6E; //110
    }
}
