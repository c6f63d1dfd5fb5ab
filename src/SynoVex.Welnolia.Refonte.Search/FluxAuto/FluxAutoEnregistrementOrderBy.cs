/*
 * Sort keys for enregistrements arriving by automatic flux, starting at EanNatif 0; the members up
 * to Prix match Lot.IsuOrderBy, but that enum has HasTDM, HasCouverture and HasCommunication here,
 * so from Marques onward equal names hold different numbers.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    public enum FluxAutoEnregistrementOrderBy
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
        RaisonInaccessibilité
    }
}
