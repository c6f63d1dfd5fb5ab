using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Blob;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    /// <summary>
    /// The type ids are keyed by byte, but the category map below is keyed by the enum itself, so
    /// lookups for each need a different key type.
    /// </summary>
    public static class BlobExtensions
    {
        public static byte GetId(this TypeBlob typeBlob)
            => (byte)typeBlob;

        /// <summary>
        /// Truncates without error if a value is over 255 under the default unchecked conversion.
        /// </summary>
        public static byte GetId(this CategorieBlob categorieBlob)
            => (byte)categorieBlob;


        /// <summary>
        /// Permet de lier l'identifiant en base de chaque type de blob avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeBlobDict = new Dictionary<byte, string>
        {
            {
                TypeBlob.Couverture.GetId(), "couverture"
            },
            {
                TypeBlob.CopieNumériqueArgumentaire.GetId(),
                "copieNumériqueArgumentaire"
            },
            {
                TypeBlob.CopieNumériqueTableDesMatières.GetId(),
                "copieNumériqueTableDesMatières"
            },
            {
                TypeBlob.Argumentaire.GetId(), "argumentaire"
            },
            {
                TypeBlob.TableDesMatières.GetId(),
                "tableDesMatières"
            }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque catégorie de blob avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<CategorieBlob, string> CategorieBlobDict = new Dictionary<CategorieBlob, string>
        {
            { CategorieBlob.Décroché, "décroché" },
            { CategorieBlob.Détaché, "détaché" },
            { CategorieBlob.Orphelin, "orphelin" },
            { CategorieBlob.HorsPérimètre, "horsPérimètre" },
            { CategorieBlob.Doublon, "doublon" },
            { CategorieBlob.Site, "site" }
        };
    }
}
