namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    /// <summary>
    /// Status; 0 means unknown.
    /// </summary>
    public enum Statut : byte
    {
        Inconnu = 0,
        Actif = 1,
        Inactif = 2,
        Saisie = 3 // value guessed: a record still being entered
    }
}
