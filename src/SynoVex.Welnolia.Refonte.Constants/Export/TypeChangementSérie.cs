/*
 * Kinds of series change: added, deleted and modified, plus external title, external descriptor
 * and collection link.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Export
{
    public enum TypeChangementSérie : byte
    {
        Ajouté = 1,
        Supprimé = 2,
        Modifié = 3,
        TitreExterne = 4,
        SignalétiqueExterne = 5,
        LienCollection = 6

    }
}
