/*
 * Casts the index change types to byte ids and maps each change to an unaccented text code. The
 * maps are keyed by the enum, so a byte must be cast back to the enum before lookup.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Lucene;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class LuceneExtensions
    {
        public static byte GetId(this TypeChangement typeChangement)
        {
            return (byte) typeChangement;
        }
        public static byte GetId(this TypeChangementAuteur typeChangementAuteur)
        {
            return (byte) typeChangementAuteur;
        }

        public static readonly IDictionary<TypeChangement, string> TypeChangementDict =
            new Dictionary<TypeChangement, string>
                {
                    {TypeChangement.Ajouté, "ajoute"},
                    {TypeChangement.Modifié, "modifie"},
                    {TypeChangement.Supprimé, "supprime"}
                };
        /// <summary>
        /// Author changes are split by whether the form changed, giving four codes where the export
        /// author map has three. ModifiéForme maps to modifieForme.
        /// </summary>
        public static readonly IDictionary<TypeChangementAuteur, string> TypeChangementAuteurDict =
            new Dictionary<TypeChangementAuteur, string>
                {
                    {TypeChangementAuteur.Ajouté, "ajoute"},
                    {TypeChangementAuteur.ModifiéSansForme, "modifieSansForme"},
                    {TypeChangementAuteur.ModifiéForme, "modifieForme"},
                    {TypeChangementAuteur.Supprimé, "supprime"}
                };
    }
}
