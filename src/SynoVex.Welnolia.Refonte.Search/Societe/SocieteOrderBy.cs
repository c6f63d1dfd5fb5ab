namespace SynoVex.Welnolia.Refonte.Search.Societe
{
    /// <summary>
    /// Entrées ordonnancables pour la recherche sociétés
    /// </summary>
    public enum SocieteOrderBy
    {
        /// <summary>
        /// Values follow declaration order, so Libelle is 0.
        /// </summary>
        Libelle,
        SegmentsISBN,
        TypeEntite,
        NoCalipse,
        CategorieJuridique,
        IdUtilisateurSuiviPar
    }
}
