using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Contact
{
    public static class Role
    {
        // ! ne pas changer les valeurs numériques !
        public const short IdInconnu = 0;
        /// <summary>
        /// Legacy ids stay declared so stored values keep their meaning, but only 0 and 12 have a
        /// text key below.
        /// </summary>
        public const short IdPointGeneral = 1; // legacy
        public const short IdBiblioLH = 12;
        public const short IdEspaceEditeurs = 13; // legacy

        /// <summary>
        /// A new dictionary is built on every call, so callers may change it without touching the
        /// shared values. nameof(IdInconnu).Substring(2).ToLower() drops the "Id" prefix to give
        /// "inconnu"; renaming the constant therefore changes the key.
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs() => new Dictionary<short, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()},
            {IdBiblioLH, "biblioLH"}
        };
    }

    /// <summary>
    /// Only the unknown value 0 is defined here, so every other stored id has no text key.
    /// </summary>
    public static class Fonction
    {
        // ! ne pas changer les valeurs numériques !
        public const short IdInconnu = 0;

        /// <summary>
        /// Yields only {0, "inconnu"}; any other id is absent from the map.
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs() => new Dictionary<short, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()}
        };
    }

    /* 
     * type de lien Role
     * Contact --[role]--> TypeLienContact <--[role]-- Role
     * pub128 (id + CNIL + libelle)
     */

    public static class TypeLienContact
    {
        // ! ne pas changer les valeurs numériques ! cf. pub28
        public const short IdInconnu = 0;
        /// <summary>
        /// The values are fixed by the linked table; 1 to 4 are not declared here.
        /// </summary>
        public const short IdAssistant = 5;

        /// <summary>
        /// Keys come from the constant names with "Id" removed and lowercased: "inconnu" and
        /// "assistant". Renaming a constant changes what templates receive.
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs() => new Dictionary<short, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()},
            {IdAssistant, nameof(IdAssistant).Substring(2).ToLower()}
        };
    }
}
