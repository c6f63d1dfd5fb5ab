namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    /// <summary>
    /// Link level between Welnolia and ObvoLio records; the values are stored, so keep the numbers.
    /// </summary>
    public enum NiveauLiaisonObvoLio : byte
    {
        WelnoliaPur = 0, // Mixte OK - ObvoLio KO
        MixteDouteux = 1, // Mixte OK - Births infructueux : birth=2 (pour les fiches welnolia)
        MixteCalcule = 2, // Mixte OK - forte probabilité par calcul
        MixteConfirme = 3, // Mixte OK - forte probabilité confirmée
        /// <summary>
        /// Only a pure ObvoLio record; compare with value 0.
        /// </summary>
        ObvoLioPur = 4, // Mixte KO - ObvoLio OK
        WelnoliaUniquement = 5, // Welnolia uniquement : auteur non ObvoLio ou oeuvre non ObvoLio
        CandidatMixte = 6 // Forte chance de passer en mixte (soudure ressource ObvoLio, liaison forte, ...)
    }
}
