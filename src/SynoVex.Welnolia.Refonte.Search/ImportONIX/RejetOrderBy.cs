/*
 * Sort keys for ONIX rejects; the members follow ImportONIX.MouvementOrderBy, but IdEnregistrement
 * comes first, so equal names are one number higher here.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    public enum RejetOrderBy
    {
        IdEnregistrement,
        IdMouvement,
        IdFichier,
        NomFichier,
        Fournisseur,
        QuandImport,
        Titre,
        Auteurs,
        Marque,
        EANNumerique,
        EANPapier,
        IdEtat,
        Format,
        HorsPerimetre,
        PNB,
        IdLot,
        IdTypeRejet
    }
}
