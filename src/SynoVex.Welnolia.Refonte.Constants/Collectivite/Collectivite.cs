/*
 * Holds the ids and string codes of the Collectivite genres and qualifier types, and builds
 * prefixed identifiers from a Collectivite id. The three builders join a fixed prefix to the id's
 * decimal text with no separator. Each GetKnownIdCodePairs call returns a new dictionary whose
 * codes are the constant names with "Id" removed and lowercased.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Collectivite
{
    // pub46-man-typeEntite
    public static class Collectivite
    {
        public const string NoCalipsePrefix = "CL";
        public const string NoCalipseAuteurPrefix = "AUCL";
        public const string NoCalipseMatierePrefix = "MACL";

        /// <summary>
        /// E.g. 42 gives "CL42"; the same id gives "AUCL42" from NoCalipseAuteur and "MACL42" from
        /// NoCalipseMatiere.
        /// </summary>
        public static string NoCalipse(int idCollectivite) => NoCalipsePrefix + idCollectivite;

        public static string NoCalipseAuteur(int idCollectivite) => NoCalipseAuteurPrefix + idCollectivite;

        public static string NoCalipseMatiere(int idCollectivite) => NoCalipseMatierePrefix + idCollectivite;
    }

    /*
     * pub149-man-Collectivite_GenreAppellation.pdf
     */

    // @Langue:Field(IdDalField = DalFieldGenreAppellationCollectivite.Column.IdGenre):LIBELLE
    public static class Genre
    {
        public const byte IdInconnu = 0;
        public const byte IdTerritoriale = 1;
        public const byte IdPublique = 2;
        public const byte IdInternationale = 3;
        public const byte IdPrivee = 4;
        public const byte IdReligieuse = 5;

        /// <summary>
        /// nameof yields the constant's name, Substring(2) drops "Id" and ToLower flattens the
        /// case, so IdTerritoriale becomes "territoriale" and IdPrivee becomes "privee". A fresh
        /// dictionary is built per call, so a caller that changes it affects no one else.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()},
            {IdTerritoriale, nameof(IdTerritoriale).Substring(2).ToLower()},
            {IdPublique, nameof(IdPublique).Substring(2).ToLower()},
            {IdInternationale, nameof(IdInternationale).Substring(2).ToLower()},
            {IdPrivee, nameof(IdPrivee).Substring(2).ToLower()},
            {IdReligieuse, nameof(IdReligieuse).Substring(2).ToLower()}
        };
    }

    /* 
     * pub159-man-Collectivite_TypeQualificatif.pdf
     */

    // @Langue:Field(IdDalField = DalFieldTypeQualificatifCollectivite.Column.IdTypeQualificatif):LIBELLE
    public static class TypeQualificatif
    {
        public const byte IdInconnu = 0;
        // NatureDActivite
        public const byte IdTypeActivite = 1;
        // Date
        public const byte IdDate = 2;
        // Localisation
        public const byte IdLocalisation = 3;
        // Numero
        public const byte IdNumero = 4;

        /// <summary>
        /// Only IdInconnu, mapped to "inconnu", is listed; ids 1 to 4 have no code here, so looking
        /// up IdDate finds no entry.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()}
        };
    }
}
