namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    /// <summary>
    /// Whether a subject code may be used; 0xFF means not yet decided.
    /// </summary>
    public static class EmploiMatiere
    {
        /// <summary>
        /// ?Describes whether this code can be elected to describe an
        /// enrollment or
        /// a work?
        /// </summary>
        public const byte IdPeut = 0x00;
        /// <summary>
        /// ?Describes whether this code can be elected to describe an
        /// enrollment or
        /// a work?
        /// </summary>
        public const byte IdNePeutPas = 0x01;
        /// <summary>
        /// ?Describes whether this code can be elected to describe an
        /// enrollment or
        /// a work?
        /// </summary>
        public const byte IdPeutUniquement = 0x02;
        /// <summary>
        /// <Describes whether this code can be elected to describe an enrollment or
        /// a work.
        /// undefined>
        /// </summary>
        public const byte IdIndéterminé = 0xFF;
    }
}
