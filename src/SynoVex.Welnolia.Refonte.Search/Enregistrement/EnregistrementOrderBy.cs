/*
 * Sort keys for enregistrement searches, mixing oeuvre, auteur, marque and série fields with
 * identifiers such as EAN, ISBN13 and Dewey codes. Values are implicit in declaration order, so
 * inserting a member mid-list shifts every later number, IdUtilisateurSuiviPar now being 28.
 */
namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    public enum EnregistrementOrderBy
    {
        OeuvreTitre,
        OeuvreCategorie,
        OeuvreType,
        OeuvreGenre,
        OeuvreIdOeuvre,
        AuteurFormeNormee,
        MarqueLibelle,
        SerieTitre,
        EAN,
        ISBN,
        ISBN13,
        Genre,
        Public,
        Theme,
        DeweyCode,
        DeweyLHCode,
        DateParution,
        Disponibilite,
        Distributeur,
        PrixDeVente,
        Etat,
        IdEnregistrement,
        LivresHebdo,
        RaisonInaccessibilité,
        DeweyIndiceNgCode,
        DeweyIndiceNgOcPaysCode,
        DeweyIndiceNgLibelle,
        CodesDistributeur,
        IdUtilisateurSuiviPar
    }
}
