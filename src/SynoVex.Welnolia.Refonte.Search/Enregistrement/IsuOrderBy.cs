/*
 * Sort keys for ISU searches under the enregistrement namespace; Lot.IsuOrderBy has the same name
 * with different members, so the imported namespace decides which one a caller gets.
 */
namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    public enum IsuOrderBy
    {
        QuandLivraisonPrevu,
        IdIsu,
        IdLot,
        TypeLot,
        Carton,
        Emetteur,
        Pole,
        Titre,
        Marque,
        Etat,
        UtilisateurCreationLot,
        UtilisateurRedacteur,
        EanNatif,
        IdEnregistrement,
        TypeRejet,
        RaisonInaccessibilité,
        Distributeur,
        Plateforme,
        PNB
    }
}
