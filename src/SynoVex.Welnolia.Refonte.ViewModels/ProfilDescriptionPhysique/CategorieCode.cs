namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>Physical-description category ids the digital search shortcut names.</summary>
    public enum CategorieCode : short
    {
        Exe = 58 // Progiciel: value is a guess (the free id among the digital categories 55-60)
    }
}
