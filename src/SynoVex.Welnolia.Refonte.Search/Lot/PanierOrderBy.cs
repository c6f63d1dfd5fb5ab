/*
 * Sort keys for paniers: id, creation, CCRE and SCAN validation times and users, and content
 * counts.
 */
namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    public enum PanierOrderBy
    {
        IdPanier,
        CreationQuand,
        CreationQui,
        ValidationCCREQuand,
        ValidationCCREQui,
        ValidationSCANQuand,
        ValidationSCANQui,
        NbEAN,
        NbTDM,
        NbCouverture,
        NbCommunication
    }
}
