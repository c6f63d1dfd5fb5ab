/*
 * Sort keys for blob searches; values run from TypeBlob 0 to Marques 9.
 */
namespace SynoVex.Welnolia.Refonte.Search.Blob
{
    public enum BlobOrderBy
    {
        TypeBlob,
        CategorieBlob,
        Fournisseur,
        QuandEnvoi,
        Ean,
        NomValise,
        NomFichier,
        Lot,
        Isu,
        Marques
    }
}
