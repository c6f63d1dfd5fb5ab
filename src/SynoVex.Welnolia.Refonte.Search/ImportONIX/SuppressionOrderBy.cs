/*
 * Sort keys for ONIX deletions: record, title data, supplier, deletion time and EANs.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    public enum SuppressionOrderBy
    {
        IdEnregistrement,
        Titre,
        Auteurs,
        Marque,
        Fournisseur,
        QuandSuppression,
        EANNumerique,
        EANPapier,
        Format
    }
}
