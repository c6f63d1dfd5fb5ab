namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    /// <summary>Natures of a redaction title (Enregistrement.RedactionTitre.IdRedactionTitreNature); the value is a guess.</summary>
    public static class RedactionTitreNature
    {
        public const byte TitleRevue = 3;
    }
}
