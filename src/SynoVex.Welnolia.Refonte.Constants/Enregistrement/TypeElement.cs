namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    /// <summary>
    /// There is no value 2, so values are not contiguous.
    /// </summary>
    public enum TypeElement : byte
    {
        Enregistrement = 1,
        // MaterielAccompagnement sur un enregistrement de type produit
        MaterielAccompagnement = 3,
        // Matériel promotionnel d'une oeuvre ou d'une collection
        MaterielPromotionnel = 4,
        // authors named in a record's contents: values are guesses
        AuteurDuTexte = 5,
        AuteurDeLaPreface = 6,
        // content kinds the record's content list offers (013): values are guesses
        FichierNumerique = 7,
        AnalyseCritique = 8,
        // components written after " + " in the ISBD physical description (013): values are guesses
        Composant1 = 9,
        Composant2 = 10
    }
}
