namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    /// <summary>
    /// Shares its name with ObvoLio.ImportOrderBy; the namespace tells them apart.
    /// </summary>
    public enum ImportOrderBy
    {
        IdFichier,
        Fournisseur,
        NomFichier,
        NbEAN,
        NbEANNouveau,
        NbEANExistant,
        NbEANNouveauRejet,
        NbEANExistantRejet,
        NbEANEnAttente,
        NbNonVisible,
        NbFeuilletageTéléchargé,
        NbFeuilletageMAJ,
        NbFeuilletageSupprimé,
        QuandLivraison,
        QuandImport
    }
}
