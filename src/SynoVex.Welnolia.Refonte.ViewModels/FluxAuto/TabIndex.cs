namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    /// <summary>Tabs of the feed report screens: the result list, then the selected file's form.</summary>
    public enum TabIndex
    {
        List,
        Fiche
    }
}
