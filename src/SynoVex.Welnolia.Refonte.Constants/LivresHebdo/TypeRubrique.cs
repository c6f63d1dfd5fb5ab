/*
 * Byte-backed enum starting at 1, so default(TypeRubrique) matches no member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.LivresHebdo
{
    public enum TypeRubrique : byte
    {
        Biblio = 1,
        Vitrine = 2
    }
}
