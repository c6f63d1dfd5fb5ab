namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>Transient states of an ONIX movement while its file loads; values are guesses, after FichierONIXEtatMouvement's.</summary>
    public enum EtatMouvementONIX : byte
    {
        Chargement = 0x12,
        Calcul = 0x13,
        Calcule = 0x14,
        Maj = 0x15
    }
}
