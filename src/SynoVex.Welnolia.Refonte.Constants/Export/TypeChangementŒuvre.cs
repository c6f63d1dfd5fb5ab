/*
 * Kinds of work change: the shared three, plus master or identical work changes.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Export
{
    public enum TypeChangementŒuvre : byte
    {
        Ajouté = 1,
        Supprimé = 2,
        Modifié = 3,
        OeuvreMaitreChanged = 4,
        OeuvreIdentiqueChanged = 5
    }
}
