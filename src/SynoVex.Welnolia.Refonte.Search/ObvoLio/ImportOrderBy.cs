/*
 * Sort keys for ObvoLio import files, 20 members in all: file id and name, the total notice count,
 * one count per authority type from personne to oeuvre, bibliographic and serial counts, the
 * counts per outcome, then delivery and import times.
 */
namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    /// <summary>
    /// Liste des entrées ordonnancables à la recherche
    /// </summary>
    public enum ImportOrderBy
    {
        IdFichier,
        NomFichier,
        NbNotice,
        NbNoticeAutoritePersonne,
        NbNoticeAutoritCollectivite,
        NbNoticeAutoriteCongres,
        NbNoticeAutoriteGeographique,
        NbNoticeAutoriteChronologique,
        NbNoticeAutoriteNomCommun,
        NbNoticeAutoriteGenreForme,
        NbNoticeAutoriteSerie,
        NbNoticeAutoriteOeuvre,
        NbNoticeBiblio,
        NbNoticePubliEnSerie,
        NbNoticeNouveau,
        NbNoticeExistant,
        NbNoticeEnAttente,
        NbNoticeSupprime,
        QuandLivraison,
        QuandImport
    }
}
