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
        // content kinds the ViewModels' record content list offers: values are guesses
        FichierNumerique = 7,
        AnalyseCritique = 8,
        // components the ViewModels write after " + " in the ISBD physical description: values are guesses
        Composant1 = 9,
        Composant2 = 10
    }
}
