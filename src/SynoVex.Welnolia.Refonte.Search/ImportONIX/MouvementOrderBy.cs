namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    /// <summary>
    /// Shares its name with ObvoLio.MouvementOrderBy; the namespace tells them apart.
    /// </summary>
    public enum MouvementOrderBy
    {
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
        PNB
    }
}
