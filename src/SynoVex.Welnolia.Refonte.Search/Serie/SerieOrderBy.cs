/*
 * Sort keys for série searches: titles, category, periodicity, language, source and ids, marque,
 * ISSN, dates, status and numbering type.
 */
namespace SynoVex.Welnolia.Refonte.Search.Serie
{
    public enum SerieOrderBy
    {
        Titre,
        Categorie,
        Periodicite,
        Langue,
        Source,
        IdObvoLio,
        NoSerie,
        Marque,
        ISSN,
        DateDebut,
        DateFin,
        TitreCle,
        Statut,
        Rapprochement,
        TypeNumerotation
    }
}
