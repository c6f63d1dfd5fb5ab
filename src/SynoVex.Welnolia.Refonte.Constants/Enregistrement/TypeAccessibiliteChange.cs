/*
 * Byte-backed kinds of accessibility change, numbered 0 to 4, with publisher out of scope at 0.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum TypeAccessibiliteChange : byte
    {
        EditeurHorsPerimetre = 0,
        Empecher = 1,
        Embargo = 2,
        Accessible = 3,
        DateLeveeEmbargoDiffusion = 4
    }
}
