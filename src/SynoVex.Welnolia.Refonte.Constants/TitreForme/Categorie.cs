/*
 * Byte-backed categories 1 to 3; the default 0 names no member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.TitreForme
{
    public enum Categorie : byte
    {
        Exposition = 1,
        Traite = 2,
        Melanges = 3
    }
}
