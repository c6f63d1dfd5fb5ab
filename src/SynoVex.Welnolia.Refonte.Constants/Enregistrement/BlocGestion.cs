namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    /// <summary>Record blocks a dialogue sheet (fiche dialogue) is filed under; values are guesses.</summary>
    public enum BlocGestion : short
    {
        Oeuvre = 1,
        Indexation = 2,
        Resumes = 3,
        InformationCommerciale = 4,
        DescriptionPhysique = 5
    }
}
