namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>Stored page-preview levels of a record behind the search's "Erroné" and "OK" statuses.</summary>
    public enum LevelEnregistrementCode : byte
    {
        // values are guesses
        LModif = 1,
        LMaisnative = 2,
        LAVerifie = 3,
        LAControler = 4
    }
}
