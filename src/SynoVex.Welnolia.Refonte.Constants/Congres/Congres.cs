/*
 * Builds prefixed identifiers from a Congres id and lists the genre and qualifier-type ids with
 * their string codes. NoCalipse and NoCalipseAuteur join "CG" or "AUCG" to the id's decimal text.
 * Each GetKnownIdCodePairs call returns a fresh dictionary.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Congres
{
    // pub70_man_TypeEntite.folded.pdf
    public static class Congres
    {
        public const string NoCalipsePrefix = "CG";
        public const string NoCalipseAuteurPrefix = "AUCG";

        /// <summary>
        /// E.g. 7 gives "CG7", and NoCalipseAuteur(7) gives "AUCG7".
        /// </summary>
        public static string NoCalipse(int idCongres) => NoCalipsePrefix + idCongres;

        public static string NoCalipseAuteur(int idCongres) => NoCalipseAuteurPrefix + idCongres;
    }

    /*
     * pub149-man-Congres_GenreAppellation.pdf
     */

    // @Langue:Field(IdDalField = DalFieldGenreAppellationCongres.Column.IdGenre):LIBELLE
    public static class Genre
    {
        public const byte IdDeCollectivite = 1;
        public const byte IdPortantUnNom = 2;

        /// <summary>
        /// Codes are written out so they keep their camelCase: IdPortantUnNom maps to
        /// "portantUnNom", where lowercasing its name would give "portantunnom".
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdDeCollectivite, "deCollectivite"},
            {IdPortantUnNom, "portantUnNom"}
        };
    }

    /* 
     * pub159-man-Congres_TypeQualificatif.pdf
     */

    // @Langue:Field(IdDalField = DalFieldTypeQualificatifCongres.Column.IdTypeQualificatif):LIBELLE
    public static class TypeQualificatif
    {
        public const byte IdInconnu = 0;
        // Numéro
        public const byte IdNumero = 1;
        // DateDeRéunion
        public const byte IdDate = 2;
        // LieuGéographique
        public const byte IdLieu = 3;

        /// <summary>
        /// Only IdInconnu has a code; a lookup of IdNumero, IdDate or IdLieu finds no entry.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdInconnu, nameof(IdInconnu).Substring(2).ToLower()}
        };
    }
}
