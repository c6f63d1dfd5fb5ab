/*
 * Turns each export change-type enum into its byte value and into the text code written for it.
 * The GetId overloads only cast, while the dictionaries are keyed by the enum itself. A byte read
 * back from storage must therefore be cast to the matching enum before lookup. Every type shares
 * the ajouté, supprimé and modifié codes, which keep their accents; œuvre, série and marque add
 * their own kinds of change. The maps are static readonly fields of a static class, so they are
 * built once, when the class is initialised.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Export;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class ExportExtensions
    {
        /// <summary>
        /// Returns the enum's numeric value as a byte. Each overload below does the same for its
        /// own type, and the compiler picks one by the static type of the argument.
        /// </summary>
        public static byte GetId(this TypeChangementDépartementEditorial typeChangementDépartementEditorial)
        {
            return (byte) typeChangementDépartementEditorial;
        }

        /// <summary>
        /// An enum value that has no entry in its dictionary still gets an id from these overloads.
        /// The dictionary indexer throws KeyNotFoundException for such a value, so TryGetValue is
        /// needed wherever one can occur.
        /// </summary>
        public static byte GetId(this TypeChangementActeurJuridique typeChangementActeurJuridique)
        {
            return (byte) typeChangementActeurJuridique;
        }

        public static byte GetId(this TypeChangementDépartementCommercial typeChangementDépartementCommercial)
        {
            return (byte) typeChangementDépartementCommercial;
        }

        public static byte GetId(this TypeChangementEnregistrement typeChangementEnregistrement)
        {
            return (byte) typeChangementEnregistrement;
        }

        public static byte GetId(this TypeChangementŒuvre typeChangementŒuvre)
        {
            return (byte) typeChangementŒuvre;
        }

        public static byte GetId(this TypeChangementMatière typeChangementMatiere)
        {
            return (byte) typeChangementMatiere;
        }

        public static byte GetId(this TypeChangementSérie typeChangementSerie)
        {
            return (byte) typeChangementSerie;
        }

        public static byte GetId(this TypeChangementMarque typeChangementMarque)
        {
            return (byte) typeChangementMarque;
        }

        public static byte GetId(this TypeChangementAuteur typeChangementAuteur)
        {
            return (byte) typeChangementAuteur;
        }

        /// <summary>
        /// Maps each change to its export code, with three changes listed. Keys are enum values, so
        /// two enum names sharing one underlying number would collide. Add would then throw
        /// ArgumentException during class initialisation, which surfaces as
        /// TypeInitializationException on any use of ExportExtensions.
        /// </summary>
        public static readonly IDictionary<TypeChangementDépartementEditorial, string> TypeChangementDépartementEditorialDict =
            new Dictionary<TypeChangementDépartementEditorial, string>
                {
                    {TypeChangementDépartementEditorial.Ajouté, "ajouté"},
                    {TypeChangementDépartementEditorial.Supprimé, "supprimé"},
                    {TypeChangementDépartementEditorial.Modifié, "modifié"}
                };
        public static readonly IDictionary<TypeChangementActeurJuridique, string> TypeChangementActeurJuridiqueDict =
            new Dictionary<TypeChangementActeurJuridique, string>
                {
                    {TypeChangementActeurJuridique.Ajouté, "ajouté"},
                    {TypeChangementActeurJuridique.Supprimé, "supprimé"},
                    {TypeChangementActeurJuridique.Modifié, "modifié"}
                };
        public static readonly IDictionary<TypeChangementDépartementCommercial, string> TypeChangementDépartementCommercialDict =
            new Dictionary<TypeChangementDépartementCommercial, string>
                {
                    {TypeChangementDépartementCommercial.Ajouté, "ajouté"},
                    {TypeChangementDépartementCommercial.Supprimé, "supprimé"},
                    {TypeChangementDépartementCommercial.Modifié, "modifié"}
                };
        public static readonly IDictionary<TypeChangementEnregistrement, string> TypeChangementEnregistrementDict =
            new Dictionary<TypeChangementEnregistrement, string>
                {
                    {TypeChangementEnregistrement.Ajouté, "ajouté"},
                    {TypeChangementEnregistrement.Supprimé, "supprimé"},
                    {TypeChangementEnregistrement.Modifié, "modifié"}
                };
        /// <summary>
        /// Besides the three shared changes, œuvre records carry two link changes. Their codes,
        /// oeuvreMaitreChanged and oeuvreIdentiqueChanged, are written without the ligature or
        /// accents, unlike ajouté.
        /// </summary>
        public static readonly IDictionary<TypeChangementŒuvre, string> TypeChangementŒuvreDict =
            new Dictionary<TypeChangementŒuvre, string>
                {
                    {TypeChangementŒuvre.Ajouté, "ajouté"},
                    {TypeChangementŒuvre.Supprimé, "supprimé"},
                    {TypeChangementŒuvre.Modifié, "modifié"},
                    {TypeChangementŒuvre.OeuvreMaitreChanged, "oeuvreMaitreChanged"},
                    {TypeChangementŒuvre.OeuvreIdentiqueChanged, "oeuvreIdentiqueChanged"}
                };
        public static readonly IDictionary<TypeChangementMatière, string> TypeChangementMatièreDict =
            new Dictionary<TypeChangementMatière, string>
                {
                    {TypeChangementMatière.Ajouté, "ajouté"},
                    {TypeChangementMatière.Supprimé, "supprimé"},
                    {TypeChangementMatière.Modifié, "modifié"}
                };
        /// <summary>
        /// Série adds three kinds of change. signalétiqueExterne keeps its accent, so any
        /// byte-for-byte comparison of codes must use that same form.
        /// </summary>
        public static readonly IDictionary<TypeChangementSérie, string> TypeChangementSérieDict =
            new Dictionary<TypeChangementSérie, string>
                {
                    {TypeChangementSérie.Ajouté, "ajouté"},
                    {TypeChangementSérie.Supprimé, "supprimé"},
                    {TypeChangementSérie.Modifié, "modifié"},
                    {TypeChangementSérie.TitreExterne, "titreExterne"},
                    {TypeChangementSérie.SignalétiqueExterne, "signalétiqueExterne"},
                    {TypeChangementSérie.LienCollection, "lienCollection"}
                };
        /// <summary>
        /// Marque has the widest set, seven entries. Modifié being listed last has no effect on
        /// lookups by key.
        /// </summary>
        public static readonly IDictionary<TypeChangementMarque, string> TypeChangementMarqueDict =
            new Dictionary<TypeChangementMarque, string>
                {
                    {TypeChangementMarque.Ajouté, "ajouté"},
                    {TypeChangementMarque.Supprimé, "supprimé"},
                    {TypeChangementMarque.SignalétiqueExterne, "signalétiqueExterne"},
                    {TypeChangementMarque.SegmentISBN, "segmentISBN"},
                    {TypeChangementMarque.MoyenDeLiaison, "moyenDeLiaison"},
                    {TypeChangementMarque.Commercialisation, "commercialisation"},
                    {TypeChangementMarque.Modifié, "modifié"}
                };
        /// <summary>
        /// The author map uses the accented modifié code. The Lucene author map instead splits
        /// modification into two unaccented codes.
        /// </summary>
        public static readonly IDictionary<TypeChangementAuteur, string> TypeChangementAuteurDict =
            new Dictionary<TypeChangementAuteur, string>
                {
                    {TypeChangementAuteur.Ajouté, "ajouté"},
                    {TypeChangementAuteur.Supprimé, "supprimé"},
                    {TypeChangementAuteur.Modifié, "modifié"}
                };
    }
}
