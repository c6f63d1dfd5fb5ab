/*
 * Byte-backed file kinds Couverture, Argumentaire and TableDesMatières, numbered 1 to 3.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum TypeFichier : byte
    {
        Couverture = 1,
        Argumentaire = 2,
        TableDesMatières = 3
    }
}
