/*
 * Gathers the block ids that each subject family's Const enum gives to its signaletique, forms,
 * ObvoLio thesaurus and gestion blocks, as short constants named by block and then family. Each
 * value is a compile-time cast of the enum member, so an enum value outside the short range stops
 * compilation. Code in other assemblies keeps the value it was compiled with until it is rebuilt.
 * Not every family has every block: Géographique appears only under signaletique and Chronologique
 * only under forms.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>Block ids of the subject families, by block and family (VerifyDb checks each block has one id across families).</summary>
    public static class Matiere_BlockGestion
    {
        public const short Id_Signaletique_Géographique = (short)Matiere_GeographiqueBlockGestion.Const.IdSignaletique;
        public const short Id_Signaletique_NomCommun = (short)Matiere_NomCommunBlockGestion.Const.IdSignaletique;
        public const short Id_Signaletique_Oeuvre = (short)Matiere_OeuvreBlockGestion.Const.IdSignaletique;
        public const short Id_Signaletique_Série = (short)Matiere_SerieBlockGestion.Const.IdSignaletique;
        /// <summary>
        /// For Autorité, the signaletique slot is filled by its informations block id.
        /// </summary>
        public const short Id_Signaletique_Autorité = (short)Matiere_AutoriteBlockGestion.Const.IdInformations;

        /// <summary>
        /// GenreForme has forms, ObvoLio and gestion ids here, but no signaletique id.
        /// </summary>
        public const short Id_Forme_NomCommun = (short)Matiere_NomCommunBlockGestion.Const.IdFormes;
        public const short Id_Forme_GenreForme = (short)Matiere_GenreFormeBlockGestion.Const.IdFormes;
        public const short Id_Forme_Oeuvre = (short)Matiere_OeuvreBlockGestion.Const.IdFormes;
        public const short Id_Forme_Série = (short)Matiere_SerieBlockGestion.Const.IdFormes;
        public const short Id_Forme_Chronologique = (short)Matiere_ChronologiqueBlockGestion.Const.IdFormes;

        public const short Id_ObvoLioThesaurus_NomCommun = (short)Matiere_NomCommunBlockGestion.Const.IdObvoLio;
        public const short Id_ObvoLioThesaurus_GenreForme = (short)Matiere_GenreFormeBlockGestion.Const.IdObvoLio;
        public const short Id_ObvoLioThesaurus_Oeuvre = (short)Matiere_OeuvreBlockGestion.Const.IdObvoLio;
        public const short Id_ObvoLioThesaurus_Série = (short)Matiere_SerieBlockGestion.Const.IdObvoLio;
        // Matiere_AutoriteBlockGestion has no ObvoLio nor gestion block (informations, mixte, fusion): the shared ids stand for it.
        public const short Id_ObvoLioThesaurus_Autorité = Id_ObvoLioThesaurus_NomCommun;

        public const short Id_Gestion_NomCommun = (short)Matiere_NomCommunBlockGestion.Const.IdGestion;
        public const short Id_Gestion_GenreForme = (short)Matiere_GenreFormeBlockGestion.Const.IdGestion;
        public const short Id_Gestion_Oeuvre = (short)Matiere_OeuvreBlockGestion.Const.IdGestion;
        public const short Id_Gestion_Série = (short)Matiere_SerieBlockGestion.Const.IdGestion;
        public const short Id_Gestion_Autorité = Id_Gestion_NomCommun;
    }
}
