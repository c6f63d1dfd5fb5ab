namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    /// <summary>
    /// Availability states stored as byte; there is no 0 member.
    /// </summary>
    public enum Disponibilite : byte
    {
        Disponible = 1,
        AParaitre = 2,
        Reimpression = 3,
        Manque = 4,
        Epuise = 5,
        Arret = 6,
        NeSeraPlusDistribue = 7,
        AReparaitre = 8,
        ParutionAnnulée = 9,
        Inconnu = 10 // value is a guess (record services exclude it from published availabilities)
    }
}
