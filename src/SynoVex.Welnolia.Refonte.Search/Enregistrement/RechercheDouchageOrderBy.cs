/*
 * Sort keys for the douchage search grid, from Rang 0 to CRE 17; some member names keep accented
 * letters, which C# identifiers allow.
 */
namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    public enum RechercheDouchageOrderBy
    {
        Rang,
        EAN,
        Flux,
        Titre,
        Marque,
        Distributeur,
        Source,
        DateParution,
        Disponibilité,
        Collection,
        Prix,
        Complétude,
        LotOuvert,
        LivreEnMain,
        Couverture,
        QuatrièmeCouverture,
        TDM,
        CRE
    }
}
