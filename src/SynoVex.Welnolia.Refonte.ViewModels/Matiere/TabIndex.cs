namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    /// <summary>Tabs of the subject search screen, in SetTab order.</summary>
    public enum TabIndex
    {
        Liste,
        Fiche
    }
}
