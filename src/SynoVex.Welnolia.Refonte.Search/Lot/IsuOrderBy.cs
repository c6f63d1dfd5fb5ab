/*
 * Sort keys for the ISUs of a lot, numbered from EanNatif 0 to IsScanDirect 27; besides display
 * fields it holds flags such as HasTDM and IsScanDirect and the planned delivery time.
 */
namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    public enum IsuOrderBy
    {
        EanNatif,
        IdIsu,
        EANs,
        Image,
        Disponibilite,
        DatesParution,
        Argumentaire,
        TDM,
        Titre,
        Auteurs,
        Prix,
        HasTDM,
        HasCouverture,
        HasCommunication,
        Marques,
        IdUtilisateurCreation,
        IdUtilisateurSuiviPar,
        Flux,
        Distributeurs,
        Series,
        ISSN,
        NoCalipse,
        NoLot,
        DateScan,
        Format,
        RaisonInaccessibilité,
        QuandLivraisonPrevu,
        IsScanDirect
    }
}
