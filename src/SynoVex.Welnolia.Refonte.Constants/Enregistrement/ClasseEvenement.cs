/*
 * Byte-backed event classes, with 0 meaning none.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum ClasseEvenement : byte
    {
        Aucun = 0,
        Disp = 1,
        Dat = 2
    }
}
