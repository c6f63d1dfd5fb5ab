/*
 * Casts the title-form category enum to a byte id and maps that id to its text code.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.TitreForme;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class TitreFormeExtensions
    {
        public static byte GetId(this Categorie  categorie)
        {
            return (byte)categorie;
        }
        
        /// <summary>
        /// Categorie here is the TitreForme enum, not the static class Auteur.Categorie, which
        /// cannot be an extension target. Melanges maps to the singular melange.
        /// </summary>
        public static readonly IDictionary<byte, string> CategorieDict =
            new Dictionary<byte, string>
                {
                    {Categorie.Exposition.GetId(), "exposition"},
                    {Categorie.Traite.GetId(), "traite"},
                    {Categorie.Melanges.GetId(), "melange"}
                };
    }
}
