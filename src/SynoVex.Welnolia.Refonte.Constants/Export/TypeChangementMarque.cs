/*
 * Byte-backed kinds of change to a Marque; Modifié is 7 here, not 3 as in the simpler change
 * enums.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Export
{
    public enum TypeChangementMarque : byte
    {
        Ajouté = 1,
        Supprimé = 2,
        SignalétiqueExterne = 3,
        SegmentISBN = 4,
        MoyenDeLiaison = 5,
        Commercialisation = 6,
        Modifié = 7
    }
}
