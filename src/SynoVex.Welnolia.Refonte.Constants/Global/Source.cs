namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    /// <summary>
    /// Record sources; 0 means none given.
    /// </summary>
    public enum Source : byte
    {
        @default = 0,
        Welnolia = 1,
        ObvoLio = 2,
        Mixte = 3,
        Velralor = 4,
        ImportEditeur = 5,
        ImportSaisie = 6,
        FluxAuto = 7,
        MacroBibliographique = 8 // value guessed: series links the collection checks leave aside
    }
}
