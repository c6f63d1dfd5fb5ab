/*
 * Sort keys for lot searches; IdLot through NbCommunication take 0 to 18 and the four trailing
 * members 19 to 22, so a member inserted before them renumbers them.
 */
namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    public enum LotOrderBy
    {
        IdLot,
        Categorie,
        Type,
        IdPanier,
        Carton,
        Etat,
        CreationQuand,
        CreationQui,
        Emetteur,
        NbNotice,
        PoleRedacteur,
        PoleScan,
        PoleSaisie,
        DateLivraison,
        DateLivraisonPrevue,
        IdFlux,
        NbTDM,
        NbCouverture,
        NbCommunication,
        // in-memory sorts of the data layer's lot search
        CategorieList,
        VentilationType,
        VentilationEtat,
        VentilationPanier
    }
}
