namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    /// <summary>
    /// Illustration ids; 0 means none.
    /// </summary>
    public static class Illustration
    {
        public const byte IdNone = 0;
        public const byte IdNoirEtBlanc = 1;
        public const byte IdCouleur = 2;
        public const byte IdNoirEtBlancCouleur = 3;

        // Testé à partir de ce seuil pour le moment
        // Pour éviter d'avoir à parcourir la table, on fait un test sur cette valeur
        public const byte IdAutresTypes = 4;
    }
}
