/*
 * Byte-backed event types grouped by A, N, R and E prefixes, whose numeric values do not follow
 * the prefix order. Some members take explicit numbers, and others count on from the member before
 * them.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum TypeEvenement : byte
    {
        A010_RéimpressionChangementCouverture = 14,
        A020_ChangementCollection = 15,
        A030_ChangementTitre = 16,
        A040_ChangementPrix = 17,
        A050_ChangementEffectifDistributeur = 18,
        A060_ModificationEAN = 19,
        /// <summary>
        /// A070 is 28 and A080 is 21, so sorting by value does not reproduce the A010 to A210
        /// order.
        /// </summary>
        A070_DisponibilitéArrêtCommercialisation = 28,
        A080_ReportDateParution = 21,
        A090_ModificationDateParution = 29,
        A100_ParutionAnnulée = 30,
        A110_Scoop = 31,
        A120_Embargo = 32,
        A130_DisponibilitéEpuisé = 33,
        A140_DisponibilitéManqueProvisoirement = 34,
        A150_DisponibilitéMisEnParu = 35,
        A160_DisponibilitéNouveautéAP = 36,
        A170_DisponibilitéAReparaître = 37,
        A180_DisponibilitéChangementDistributeur = 38,
        A190_DisponibilitéRéimpressionEnCours = 39,
        A200_DisponibilitéRemisEnParu = 44,
        A210_CNL_MAJ = 53,

        /// <summary>
        /// N010 is fixed at 1, and the members without a value count on from it: N020 is 2, N040 is
        /// 4, then R010 is 5 through R060 at 10.
        /// </summary>
        N010_NouveautéPureSurAuteurPrincipalNouveau = 1,
        N020_NouveautéPureSurAuteurPrincipalExistant,
        N030_NouveautéPureCréationNouvelEditeur,
        N040_NouveautéPureCréationNouvelleCollection,

        /// <summary>
        /// R010 to R060 carry no explicit value either, so adding or moving a member in this run
        /// renumbers every implicit member after it.
        /// </summary>
        R010_EditionRéviséeCréationNouvelEditeur,
        R020_EditionRéviséeChangementEditeur,
        R030_EditionRéviséeCréationNouvelleCollection,
        R040_EditionRéviséeChangementCollection,
        R050_EditionRéviséeModificationContributeurs,
        R060_EditionRéviséeChangementSupport,
        /// <summary>
        /// Explicit numbers resume here at 40, well clear of the implicit run that ends at 10.
        /// </summary>
        R070_EditionPocheOuvrageGrandFormat = 40,
        R080_EditionGrandFormatOuvragePoche = 41,
        R090_EditionRéviséeTexteRévisé = 42,
        R100_EditionChangementCouverture = 43,
        R110_EditionNumériqueOuvrageHorsNumérique = 45,
        R120_EditionHorsNumériqueOuvrageNumérique = 46,
        R130_ANouvelleEdition = 48,
        R140_AAncienneEdition = 49,
        R150_EditionHorsNumériqueOuvrageNumériquePNB = 50,
        R160_EditionNumériquePNBOuvrageHorsNumérique = 51,

        /// <summary>
        /// E011 is 52, between R160 at 51 and A210 at 53.
        /// </summary>
        E010_PremierExportVersWelnoliaCom = 47,
        E011_PremierExportNouveautéVersWelnoliaCom = 52
    }
}
